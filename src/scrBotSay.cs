/*
 * Shows random speech bubbles for three bar characters. Start fills every bubble and label with
 * localized text from managerGame.langM, and GuardS, EinshteinguyS and TruckguyS each display one
 * random bubble from their character's set.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrBotSay : MonoBehaviour
{
    public GameObject[] Guard_say;
    public GameObject[] Einshteinguy_say;
    public GameObject[] Truckguy_say;

    public Text[] Guard_say_t;
    public Text[] Einshteinguy_say_t;
    public Text[] Truckguy_say_t;
    public Text ENTRYREVARD;
    public Text[] containsarandom;
    public Text GREAT;
    // Start is called before the first frame update
    void Start()
    {
        ENTRYREVARD.text = managerGame.langM.GetText("ENTRYREVARD");
        GREAT.text = managerGame.langM.GetText("GREAT");
        // Keys are 1-based: element 0 gets "SayGuard_1", element 1 gets "SayGuard_2", and so on.
        for (int i = 0; i < Guard_say_t.Length; i++) 
        {
            Guard_say_t[i].text = managerGame.langM.GetText("SayGuard_" + (i + 1).ToString());
        }

        for (int i = 0; i < Einshteinguy_say_t.Length; i++)
        {
            Einshteinguy_say_t[i].text = managerGame.langM.GetText("SayEinshteinguy_" + (i + 1).ToString());
        }

        for (int i = 0; i < Truckguy_say_t.Length; i++)
        {
            Truckguy_say_t[i].text = managerGame.langM.GetText("SayTruckguy_" + (i + 1).ToString());
        }

        for (int i = 0; i < containsarandom.Length; i++)
        {
            containsarandom[i].text = managerGame.langM.GetText("containsarandom_" + (i + 1).ToString());
        }
    }

    /// <summary>
    /// Hides every bubble in the set, then shows one, so at most one bubble per character is
    /// visible after each call.
    /// </summary>
    void BotSay(GameObject[] botS)
    {
        foreach (GameObject item in botS)
        {
            item.SetActive(false);
        }
        // Random.Range with ints excludes the upper bound, so the index is 0, 1 or 2 and botS
        // needs at least three elements.
        int rndSay = Random.Range(0, 3);
        botS[rndSay].SetActive(true);
    }

    public void GuardS()
    {
        BotSay(Guard_say);
    }
    public void EinshteinguyS()
    {
        BotSay(Einshteinguy_say);
    }
    public void TruckguyS()
    {
        BotSay(Truckguy_say);
    }
}
