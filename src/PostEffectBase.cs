/*
 * Base of the camera post effects: subclasses pick a shader, and the material drawing with it is
 * created on first use.
 */
using UnityEngine;

public class PostEffectBase : MonoBehaviour
{
	protected Shader shader;

	private Material mat;

	protected Material material
	{
		get
		{
			if (mat == null)
				mat = new Material(shader);
			return mat;
		}
	}
}
