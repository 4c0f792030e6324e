/*
 * Runs the CameraBlur shader's material over the frame one or more times, passing the image
 * between temporary render textures.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("DraronexFramework/PostEffects/CameraBlur")]
public class CameraBlur : PostEffectBase
{
    [Range(0.0f, 4.0f)]
    public float intensity = 0.0f;

    [Range(1, 10)]
    public int iterations = 1;


    void OnEnable()
    {
        this.shader = Shader.Find("PostEffects/CameraBlur");
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetFloat("_Intensity", this.intensity);

        RenderTexture rt = RenderTexture.GetTemporary(source.width, source.height);
        Graphics.Blit(source, rt, this.material);

        // Each extra iteration processes the previous result and then releases it: iterations 3
        // gives three material passes, while 1 skips the loop and gives one.
        for (int i = 1; i < iterations; i++)
        {
            RenderTexture rt2 = RenderTexture.GetTemporary(source.width, source.height);
            Graphics.Blit(rt, rt2, this.material);
            RenderTexture.ReleaseTemporary(rt);
            rt = rt2;
        }

        Graphics.Blit(rt, destination);
        RenderTexture.ReleaseTemporary(rt);
    }
}
