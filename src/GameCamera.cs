/*
 * Sizes the orthographic camera every frame, in edit mode too, and shakes it. With forceRatio set,
 * Update grows the half-height to keep a 10.8-unit-wide view, never below 9.6; otherwise it holds
 * 9.6. Shake sets ShakeIntensity to 1 and tweens it linearly to 0 over 0.5 s. Each set of that
 * property moves the camera to a random offset from its starting local position along the chosen
 * axes, scaled by intensity and shakeMagnitude.
 */
using UnityEngine;
using DG.Tweening;

[ExecuteInEditMode]

[RequireComponent (typeof(Camera))]

public class GameCamera : MonoBehaviour
{
	public enum ShakeType
	{
		ALL,
		X,
		Y
	}

	[Header("Initialization Parameters")]
	public bool forceRatio;

	public ShakeType shakeType;

	Camera cameraComponent;

	/// <summary>
	/// Captured in Awake. Every shake offset is measured from it, so at intensity 0 the camera
	/// lands back here.
	/// </summary>
	Vector3 initialPosition;
	
	[Header("Shake Parameters")]
	public float shakeMagnitude = 1f;
	
	private float shakeIntensity;

	void Awake()
	{
		cameraComponent = GetComponent<Camera>();
		
		initialPosition = transform.localPosition;
	}
	
	void Update()
	{
		if (CameraComponent == null)
			return;

		float ratio = Screen.height / (float) Screen.width;

        // This is half the height of a view 10.8 units wide. A 1080×2340 screen gives ratio 2.1667
        // and size 11.7; a 1080×1920 screen gives 9.6.
        float wantedOrthoSize = 10.8f * ratio * 0.5f;

        if (wantedOrthoSize < 9.6f)
        {
            wantedOrthoSize = 9.6f;
        }

		if (forceRatio)
            cameraComponent.orthographicSize = wantedOrthoSize;
        else
            cameraComponent.orthographicSize = 9.6f;
    }

	public void Shake()
	{
		ShakeIntensity = 1;

		DOTween.To(()=> ShakeIntensity ,x => ShakeIntensity = x, 0f, 0.5f).SetEase(Ease.Linear);
	}

	void ForceRatio()
	{
		float ratio = Screen.height / (float) Screen.width;

		if (ratio > 1.8f)
		{            
			float height = 1 - (1.77f / ratio);

			cameraComponent.rect = new Rect(0f, height / 2, 1f, 1 - height);
		}
		else
			cameraComponent.rect = new Rect(0f, 0f, 1f, 1f);
	}

    public Camera CameraComponent
    {
		// Do not use Camera.main here, because it is heavy
        get
        {
            if (cameraComponent == null)
				cameraComponent = GetComponent<Camera>();
            
			return cameraComponent;
        }
    }

    public float ShakeIntensity
    {
        get { return shakeIntensity; }

        set
        {
            shakeIntensity = value;

            // Each offset is Random.Range(-1, 1) × intensity × shakeMagnitude, so with magnitude 1
            // the camera moves at most 1 unit at the start and 0 at the end.
            transform.localPosition = initialPosition + new Vector3(UnityEngine.Random.Range(-1f, 1f) * value * shakeMagnitude, 0f, 0f);

            switch (shakeType)
            {
                case ShakeType.ALL:
                    transform.localPosition = initialPosition + new Vector3(UnityEngine.Random.Range(-1f, 1f) * value * shakeMagnitude, UnityEngine.Random.Range(-1f, 1f) * value * shakeMagnitude, 0f);
                    break;

                case ShakeType.X:
                    transform.localPosition = initialPosition + new Vector3(UnityEngine.Random.Range(-1f, 1f) * value * shakeMagnitude, 0f, 0f);
                    break;

                case ShakeType.Y:
                    transform.localPosition = initialPosition + new Vector3(0f, UnityEngine.Random.Range(-1f, 1f) * value * shakeMagnitude, 0f);
                    break;
            }
        }
    }
}
