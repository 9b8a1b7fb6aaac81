/*
 * Plays looping background music for one of three modes (battle, bar, lesson) through a single
 * AudioSource. The Muson* methods set exactly one mode flag and start a track at once, and Update
 * starts a new track whenever the source stops, using whichever flags are set.
 */
using UnityEngine;

public class MusicBase : MonoBehaviour
{
    public AudioSource auSorce;
    public AudioClip Battle_1;
    public AudioClip Battle_2;
    public AudioClip Bar_1;
    public AudioClip Bar_2;
    public AudioClip Lesson;
    public bool isBattle;
    public bool isLesson;
    public bool isBar;

    // Update is called once per frame
    void Update()
    {
        // Runs only once the current clip has ended or was never started, so a finished battle or
        // bar track is replaced by a fresh random pick.
        if (!auSorce.isPlaying) 
        {
            if (isBattle)
            {
                auSorce.clip = Random.Range(0, 100) > 50 ? Battle_1 : Battle_2;
                auSorce.Play();
            }
            if (isBar)
            {
                auSorce.clip = Random.Range(0, 100) > 50 ? Bar_1 : Bar_2;
                auSorce.Play();
            }
            // If more than one flag is set, each block calls Play in turn and the lesson clip,
            // checked last, is the one left playing.
            if (isLesson)
            {
                auSorce.clip = Lesson;
                auSorce.Play();
            }
        }
    }

    public void MusonLesson()
    {
        isBattle = false;
        isLesson = true;
        isBar = false;
        auSorce.clip = Lesson;
        auSorce.Play();
    }
    public void MusonBattle()
    {
        isBattle = true;
        isLesson = false;
        isBar = false;
        // Random.Range(0, 100) returns 0 to 99, so values 51 to 99 (49 of 100) pick Battle_1 and 0
        // to 50 (51 of 100) pick Battle_2.
        auSorce.clip = Random.Range(0, 100) > 50 ? Battle_1 : Battle_2;
        auSorce.Play();
    }

    public void MusonBar()
    {
        isBattle = false;
        isLesson = false;
        isBar = true;
        auSorce.clip = Random.Range(0, 100) > 50 ? Bar_1 : Bar_2;
        auSorce.Play();
    }
}
