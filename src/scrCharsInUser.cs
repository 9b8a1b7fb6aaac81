/*
 * Holds the UI fields and character name for one owned character entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrCharsInUser : MonoBehaviour
{
    public Text Name;
    public string charName;
    public Text Level;
    public Text Authority;
    public Text Impudence;
    public Text Luck;
    public Image IcoChar;
}
