/*
 * Draws the camera image through the CameraOverlay shader's material with a chosen texture.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("DraronexFramework/PostEffects/CameraOverlay")]
public class CameraOverlay : PostEffectBase
{
    public Texture2D overlayTexture = null;

    void OnEnable()
    {
        this.shader = Shader.Find("PostEffects/CameraOverlay");
        // The texture is bound only here, so a new overlayTexture takes effect only after the
        // component is enabled again.
        material.SetTexture("_OverlayTex", this.overlayTexture);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination, this.material);
    }
}
