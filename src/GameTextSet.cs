/*
 * Holds one editable string per supported language in an asset and returns the entry for the game
 * controller's current language, falling back to the English entry when that one is empty. Text
 * looks up GameControllerBase.Instance.Language on every read, so nothing is cached and a language
 * change shows up on the next read. GetTextByFontData wraps that string in a TextMesh Pro font
 * tag. GameTextUtils steps through the languages in a fixed cycle and maps Unity's system language
 * onto the game's enum.
 */
using UnityEngine;

/// <summary>
/// 언어별 텍스트 스크립터블 오브젝트
/// </summary>
[System.Serializable]
[CreateAssetMenu(fileName = "GameTextSet", menuName = "Data/GameTextSet")]
public class GameTextSet : ScriptableObject
{
    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string English = "English";

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Korean = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string ChineseSimplified = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string ChineseTraditional = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Japanese = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string French = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string German = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Spanish = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Portugues = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Italian = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Russian = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    [Multiline]
    public string Arabic = string.Empty;

    /// <summary>
    /// Internal
    /// </summary>
    public string GetTextByLanguage(GameLanguage language)
    {
        // Starts empty so that any enum value with no case below also reaches the English
        // fallback.
        string text = string.Empty;
        switch (language)
        {
            case GameLanguage.English:
                text = this.English;
                break;
            case GameLanguage.Korean:
                text = this.Korean;
                break;
            case GameLanguage.ChineseSimplified:
                text = this.ChineseSimplified;
                break;
            case GameLanguage.ChineseTraditional:
                text = this.ChineseTraditional;
                break;
            case GameLanguage.Japanese:
                text = this.Japanese;
                break;
            case GameLanguage.French:
                text = this.French;
                break;
            case GameLanguage.German:
                text = this.German;
                break;
            case GameLanguage.Spanish:
                text = this.Spanish;
                break;
            case GameLanguage.Portugues:
                text = this.Portugues;
                break;
            case GameLanguage.Italian:
                text = this.Italian;
                break;
            case GameLanguage.Russian:
                text = this.Russian;
                break;
            case GameLanguage.Arabic:
                text = this.Arabic;
                break;
        }

        // Example: with French selected and French left at its default string.Empty, the English
        // entry is returned instead. Whitespace-only text is not empty and is returned as it is,
        // and a null entry does not equal string.Empty, so it is returned as null.
        if (text == string.Empty)
        {
            // English itself is never checked, so an empty English entry makes the result empty.
            return this.English;
        }

        return text;
    }

    /// <summary>
    /// 현재 언어에 대응되는 문자열 반환
    /// </summary>
    public string Text
    {
        // Reads the singleton's language on each access, so GameControllerBase.Instance must
        // already exist when this runs.
        get
        {
            return this.GetTextByLanguage(GameControllerBase.Instance.Language);
        }
    }

    /// <summary>
    /// 폰트 문자열 반환
    /// </summary>
    public string GetTextByFontData(GameFontData gameFontData)
    {
        // Example: if GetFontName returns "MyFont" and Text is "Play", the result is
        // <font="MyFont">Play</font>. When no font asset is set for the language, the tag becomes
        // <font="">. A null gameFontData throws here.
        return "<font=\"" + gameFontData.GetFontName() + "\">" + this.Text + "</font>";
    }
}

/// <summary>
/// Static helpers that choose a GameLanguage from the current language or from the device language.
/// </summary>
public static class GameTextUtils
{
    /// <summary>
    /// 다른 언어 반환
    /// </summary>
    public static GameLanguage GetNextLanguage()
    {
        // Each language maps to the next in the chain English, Korean, ChineseSimplified,
        // ChineseTraditional, Japanese, French, German, Spanish, Portugues, Italian, Russian,
        // Arabic.
        if (GameControllerBase.Instance.Language == GameLanguage.English)
        {
            return GameLanguage.Korean;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.Korean)
        {
            return GameLanguage.ChineseSimplified;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.ChineseSimplified)
        {
            return GameLanguage.ChineseTraditional;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.ChineseTraditional)
        {
            return GameLanguage.Japanese;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.Japanese)
        {
            return GameLanguage.French;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.French)
        {
            return GameLanguage.German;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.German)
        {
            return GameLanguage.Spanish;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.Spanish)
        {
            return GameLanguage.Portugues;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.Portugues)
        {
            return GameLanguage.Italian;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.Italian)
        {
            return GameLanguage.Russian;
        }
        else if (GameControllerBase.Instance.Language == GameLanguage.Russian)
        {
            return GameLanguage.Arabic;
        }

        // Reached from Arabic and from any unmatched value, which closes the twelve-language cycle
        // back at English.
        return GameLanguage.English;
    }

    /// <summary>
    /// 시스템 언어 반환
    /// </summary>
    public static GameLanguage GetSystemLanguage()
    {
        // English covers every system language not listed, e.g. Dutch. The checks are separate
        // ifs, but systemLanguage holds one value, so at most one matches.
        GameLanguage gameLanguage = GameLanguage.English;

        if (Application.systemLanguage == SystemLanguage.English)
        {
            gameLanguage = GameLanguage.English;
        }

        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            gameLanguage = GameLanguage.Korean;
        }

        if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            gameLanguage = GameLanguage.ChineseSimplified;
        }

        if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            gameLanguage = GameLanguage.ChineseTraditional;
        }

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            gameLanguage = GameLanguage.Japanese;
        }

        if (Application.systemLanguage == SystemLanguage.French)
        {
            gameLanguage = GameLanguage.French;
        }

        if (Application.systemLanguage == SystemLanguage.German)
        {
            gameLanguage = GameLanguage.German;
        }

        if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            gameLanguage = GameLanguage.Spanish;
        }

        // Unity's enum spells Portuguese in full, while the game's enum uses Portugues.
        if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            gameLanguage = GameLanguage.Portugues;
        }

        if (Application.systemLanguage == SystemLanguage.Italian)
        {
            gameLanguage = GameLanguage.Italian;
        }

        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            gameLanguage = GameLanguage.Russian;
        }

        if (Application.systemLanguage == SystemLanguage.Arabic)
        {
            gameLanguage = GameLanguage.Arabic;
        }

        return gameLanguage;
    }
}
