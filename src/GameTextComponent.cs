using UnityEngine;
using TMPro;

/// <summary>
/// Text Mesh Pro UI와 Game Text를 묶어주는 컴포넌트
/// </summary>
[RequireComponent(typeof(TextMeshProUGUI))]
public class GameTextComponent : MonoBehaviour
{
    /// <summary>
    /// Text Mesh Pro
    /// </summary>
    TextMeshProUGUI text;

    /// <summary>
    /// 텍스트 세팅
    /// </summary>
    [Header("Data")]
    public GameTextSet gameTextSet;
    public GameFontData gameFontData;

    /// <summary>
    /// 속성
    /// </summary>
    [Header("Properties")]
    public bool upperCase;
    public string formatString = string.Empty;


    /// <summary>
    /// 텍스트 초기 세팅
    /// </summary>
    void Start()
    {
        this.SetText();
    }

    /// <summary>
    /// 컨트롤러 초기 세팅
    /// </summary>
    public void Awake()
    {
        Messenger.AddListener("OnLanguageChanged", SetText);

        this.text = GetComponent<TextMeshProUGUI>();
        if (text == null)
        {
            throw new MissingComponentException("There is no TextMeshProUGUI component.");
        }

        this.text.fontSizeMax = this.text.fontSize;
        this.text.enableAutoSizing = true;
    }

    /// <summary>
    /// 텍스트 세팅
    /// </summary>
    void SetText()
    {
        if (text == null)
        {
            return;
        }

        string value = this.gameTextSet.Text;

        if (this.formatString != string.Empty)
        {
            value = this.formatString.Replace("<text>", value);
        }

        if (this.upperCase)
        {
            value = value.ToUpper();
        }

        if (this.gameFontData != null)
        {
            value = "<font=\"" + this.gameFontData.GetFontName() + "\">" + value + "</font>";
        }

        text.SetText(value);
    }
}
