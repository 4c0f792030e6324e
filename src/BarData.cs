/*
 * Asset that pairs a bar sprite with a score, made from the Data menu.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BarData", menuName = "Data/BarData")]
public class BarData : ScriptableObject
{
    public Sprite sprite;
    public int score;
}
