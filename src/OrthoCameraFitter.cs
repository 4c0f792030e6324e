/*
 * Sets the orthographic size every frame, in edit mode too. The size is 9.6 normally, or half the
 * height of a 10.8-unit-wide view once height over width exceeds 1.8, e.g. 11.7 at ratio 2.1667.
 */
using UnityEngine;

[ExecuteInEditMode]

[RequireComponent (typeof(Camera))]

public class OrthoCameraFitter : MonoBehaviour
{
	Camera cameraComponent;
	
	void Update ()
	{
		if (cameraComponent == null)
		{
			cameraComponent = GetComponent<Camera>();
			
			if (cameraComponent == null)
				return;
		}
		
		float ratio = Screen.height / (float) Screen.width;
		
		if (ratio > 1.8f)
		{
            cameraComponent.orthographicSize = 10.8f * ratio * 0.5f;
        }
		else
		{
            cameraComponent.orthographicSize = 9.6f;
        }
	}
}
