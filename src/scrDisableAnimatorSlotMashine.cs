/*
 * Plays a sound and stops the slot machine Animator, or refreshes the game panel's last card and
 * hides this object.
 */
using UnityEngine;

public class scrDisableAnimatorSlotMashine : MonoBehaviour
{
    public AudioSource auSr;
    public AudioClip clp;
    public void DisableAnim() 
    {
        auSr.PlayOneShot(clp);
        GetComponent<Animator>().enabled = false;
    }

    public void DisableGo()
    {
        // Looks up the game panel by its instantiated name and asks it to rewrite the last card
        // before this object is deactivated.
        GameObject.Find("GamePanel(Clone)").GetComponent<scrGamePlay>().ReWriteLastCard();
        gameObject.SetActive(false);
    }
}
