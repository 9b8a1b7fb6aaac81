using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the wall's back-to-menu button that mmgWall toggles.
/// </summary>
public class mngWallInterface : MonoBehaviour
{
    public GameObject btToMenu;
    public Text Play;
    // Start is called before the first frame update
    void Start()
    {
        // Relies on managerGame.langM being set before this Start runs.
        Play.text = managerGame.langM.GetText("Play");
    }

}
