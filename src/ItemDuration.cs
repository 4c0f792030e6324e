/*
 * Holds the label that QuickItemButton fills with the item duration upgrade count.
 */
using TMPro;
using UnityEngine;

public class ItemDuration : MonoBehaviour
{
    public TextMeshProUGUI text;
}
