/*
 * Passes a colour and intensity to the DepthFog shader every frame, and has the camera render
 * depth for it to read.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("DraronexFramework/PostEffects/DepthFog")]
public class DepthFog : PostEffectBase
{
    [Range(0.0f, 4.0f)]
    public float intensity = 0.0f;
    public Color32 color = Color.white;
    void OnEnable()
    {
        // Needs a Camera on this GameObject, and the assignment replaces any other depth texture
        // mode it had.
        GetComponent<Camera>().depthTextureMode = DepthTextureMode.Depth;
        this.shader = Shader.Find("PostEffects/DepthFog");
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetColor("_Color", this.color);
        material.SetFloat("_Intensity", this.intensity);

        Graphics.Blit(source, destination, this.material);
    }
}
