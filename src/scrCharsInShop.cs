using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry for a character; only the Buy label is filled here.
/// </summary>
public class scrCharsInShop : MonoBehaviour
{
    public Text Name;
    public Text Level;
    public Text Authority;
    public Text Impudence;
    public Text Luck;
    public Image IcoChar;
    public Image btButton;
    public Text Buy;
    // Start is called before the first frame update
    void Start()
    {
        // Needs managerGame.langM ready before this Start.
        Buy.text = managerGame.langM.GetText("Buy");
    }
}
