using UnityEngine;
using TMPro;

/// <summary>
/// Text Mesh Pro UI와 Game Text를 묶어주는 컴포넌트
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class GameFontComponent : MonoBehaviour
{
    /// <summary>
    /// Text Mesh Pro
    /// </summary>
    TextMeshProUGUI text;

    /// <summary>
    /// 텍스트 세팅
    /// </summary>
    [Header("Data")]
    public GameFontData gameFontData;

    /// <summary>
    /// 컨트롤러 초기 세팅
    /// </summary>
    void Awake()
    {
        Messenger.AddListener("OnLanguageChanged", SetFont);
        
        text = GetComponent<TextMeshProUGUI>();
        if (text == null)
        {
            throw new MissingComponentException("There is no TextMeshProUGUI component.");
        }
    }

    /// <summary>
    /// 텍스트 초기 세팅
    /// </summary>
    void Start()
    {
        SetFont();
    }

    /// <summary>
    /// 텍스트 세팅
    /// </summary>
    void SetFont()
    {
        if (text == null)
        {
            return;
        }

        text.font = gameFontData.GetFont();
    }
}
