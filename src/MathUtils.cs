/*
 * Number helpers; ToInt rounds to the nearest integer like Mathf.RoundToInt.
 */
using UnityEngine;

public static class MathUtils
{
	public static int ToInt(this float value)
	{
		return Mathf.RoundToInt(value);
	}
}
