/*
 * Switches the bar scene between its normal layout and a lesson layout by toggling paired objects
 * on and off.
 */
using UnityEngine;

public class scrBarItems : MonoBehaviour
{
    public GameObject Truckguy;
    public GameObject Slothmachine;
    public GameObject SlothmachineOff;
    public GameObject Rate;
    public GameObject mrNoth2;
    public GameObject mrNothLesson;

    public GameObject Library;
    public GameObject LibraryOff;
    public GameObject Guard;
    public GameObject Einshteinguy;
    public GameObject CharAmely;
    public GameObject Barman;

    /// <summary>
    /// With open true, the Off variants, mrNothLesson and CharAmely are shown and all other listed
    /// objects hidden; with open false the reverse holds.
    /// </summary>
    public void Tutor3Eneble(bool open) 
    {
        Truckguy.SetActive(!open);
        Slothmachine.SetActive(!open);
        SlothmachineOff.SetActive(open);
        Rate.SetActive(!open);
        mrNoth2.SetActive(!open);
        mrNothLesson.SetActive(open);
        Library.SetActive(!open);
        LibraryOff.SetActive(open);
        Guard.SetActive(!open);
        Einshteinguy.SetActive(!open);
        CharAmely.SetActive(open);
        Barman.SetActive(!open);
    }
}
