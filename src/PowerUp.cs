/*
 * Unity component holding a public TextMeshPro UI text reference, settable in the Inspector.
 */
using TMPro;
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public TextMeshProUGUI text;
}
