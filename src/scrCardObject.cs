/*
 * Holds a card's suit, face image and name for game logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class scrCardObject : MonoBehaviour
{
    public managerGame.CardMast Mast;
    public Image Figura;
    public string NameCard;
}
