using UnityEngine;
using TMPro;

/// <summary>
/// 폰트 에셋 스크립터블 오브젝트
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "GameFontData", menuName = "Data/GameFontData")]
public class GameFontData : ScriptableObject
{
    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset English;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Korean;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset ChineseSimplified;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset ChineseTraditional;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Japanese;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset French;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset German;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Spanish;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Portugues;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Italian;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Russian;

    /// <summary>
    /// Internal
    /// </summary>
    public TMP_FontAsset Arabic;

    /// <summary>
    /// Internal
    /// </summary>
    TMP_FontAsset GetFontAssetByLanguage(GameLanguage language)
    {
        if (language == GameLanguage.English)
        {
            return English;
        }
        else if (language == GameLanguage.Korean)
        {
            return Korean;
        }
        else if (language == GameLanguage.ChineseSimplified)
        {
            return ChineseSimplified;
        }
        else if (language == GameLanguage.ChineseTraditional)
        {
            return ChineseTraditional;
        }
        else if (language == GameLanguage.Japanese)
        {
            return Japanese;
        }
        else if (language == GameLanguage.French)
        {
            return French;
        }
        else if (language == GameLanguage.German)
        {
            return German;
        }
        else if (language == GameLanguage.Spanish)
        {
            return Spanish;
        }
        else if (language == GameLanguage.Portugues)
        {
            return Portugues;
        }
        else if (language == GameLanguage.Italian)
        {
            return Italian;
        }
        else if (language == GameLanguage.Russian)
        {
            return Russian;
        }
        else if (language == GameLanguage.Arabic)
        {
            return Arabic;
        }

        return null;
    }

    /// <summary>
    /// 현재 언어에 대응되는 폰트 에셋 반환
    /// </summary>
    public TMP_FontAsset GetFont()
    {
        return GetFontAssetByLanguage(GameControllerBase.Instance.Language);
    }

    /// <summary>
    /// 현재 언어에 대응되는 폰트 이름 반환
    /// </summary>
    public string GetFontName()
    {
        var fontAsset = GetFontAssetByLanguage(GameControllerBase.Instance.Language);
        if (fontAsset == null)
        {
            return string.Empty;
        }

        return fontAsset.name;
    }
}
