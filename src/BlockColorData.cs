/*
 * Block colours by block number: each run of five numbers (1-5, 6-10, ...) takes the next colour,
 * and numbers past the end keep the last one.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BlockColorData", menuName = "Data/BlockColorData")]
public class BlockColorData : ScriptableObject
{
	public Color[] colors;

	public Color GetColor(int num)
	{
		if (colors == null || colors.Length == 0)
			return Color.white;
		return colors[Mathf.Clamp((num - 1) / 5, 0, colors.Length - 1)];
	}
}
