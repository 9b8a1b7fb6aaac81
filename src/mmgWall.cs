/*
 * Highlights one of four character portraits on a selection wall. Every portrait starts in its
 * black-and-white sprite, and setCharsWall switches the chosen one to colour and shows the
 * interface's menu button only when a portrait was matched.
 */
using UnityEngine;

public class mmgWall : MonoBehaviour
{
    public GameObject Corey;
    public GameObject Dexter;
    public GameObject Michele;
    public GameObject Mia;
    public Sprite Corey_bw;
    public Sprite Dexter_bw;
    public Sprite Michele_bw;
    public Sprite Mia_bw;

    public Sprite Corey_col;
    public Sprite Dexter_col;
    public Sprite Michele_col;
    public Sprite Mia_col;

    void Start()
    {
        // Starts with no character highlighted.
        deSelectChars();
    }

    void deSelectChars()
    {
        Corey.GetComponent<SpriteRenderer>().sprite = Corey_bw;
        Dexter.GetComponent<SpriteRenderer>().sprite = Dexter_bw;
        Michele.GetComponent<SpriteRenderer>().sprite = Michele_bw;
        Mia.GetComponent<SpriteRenderer>().sprite = Mia_bw;
    }

    /// <summary>
    /// Name is compared against each portrait's GameObject name. For example, if Name equals
    /// Dexter.name, only Dexter turns colour and btToMenu becomes active; if it matches none, all
    /// four stay black-and-white and the button stays hidden.
    /// </summary>
    public void setCharsWall(string Name, GameObject interfaceWall)
    {
        // Clears any earlier highlight first so only one portrait is coloured at a time.
        deSelectChars();
        // Hidden up front so the button shows only after a successful match below.
        interfaceWall.GetComponent<mngWallInterface>().btToMenu.SetActive(false);
        if (Name == Corey.name)
        {
            Corey.GetComponent<SpriteRenderer>().sprite = Corey_col;
            interfaceWall.GetComponent<mngWallInterface>().btToMenu.SetActive(true);
        }
        if (Name == Dexter.name)
        {
            Dexter.GetComponent<SpriteRenderer>().sprite = Dexter_col;
            interfaceWall.GetComponent<mngWallInterface>().btToMenu.SetActive(true);
        }
        if (Name == Michele.name)
        {
            Michele.GetComponent<SpriteRenderer>().sprite = Michele_col;
            interfaceWall.GetComponent<mngWallInterface>().btToMenu.SetActive(true);
        }
        if (Name == Mia.name)
        {
            Mia.GetComponent<SpriteRenderer>().sprite = Mia_col;
            interfaceWall.GetComponent<mngWallInterface>().btToMenu.SetActive(true);
        }

    } 
}
