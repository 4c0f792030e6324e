/*
 * Applies the CameraFader shader with a colour and intensity every frame, and uses DOTween to
 * animate that intensity.
 */
using UnityEngine;
using DG.Tweening;

[ExecuteInEditMode]
[AddComponentMenu("DraronexFramework/PostEffects/CameraFader")]
public class CameraFader : PostEffectBase
{
    [Range(0.0f, 1.0f)]
    public float intensity = 0.0f;
    public Color32 color = Color.white;
    public float Alpha { get { return intensity; } set { intensity = value; } }

    void OnEnable()
    {
        this.shader = Shader.Find("PostEffects/CameraFader");
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetColor("_Color", this.color);
        material.SetFloat("_Intensity", this.intensity);
        Graphics.Blit(source, destination, this.material);
    }

    /// <summary>
    /// Tweens intensity from its current value to 0 over time seconds, while FadeOut goes the same
    /// way toward 1, the top of the inspector range.
    /// </summary>
    public void FadeIn(float time)
    {
        DOTween.To(() =>
        {
            return intensity;
        }, (x) =>
        {
            intensity = x;
        }, 0.0f, time);
    }

    public void FadeOut(float time)
    {
        DOTween.To(() =>
        {
            return intensity;
        }, (x) =>
        {
            intensity = x;
        }, 1.0f, time);
    }
}
