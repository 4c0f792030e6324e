/*
 * A badge whose Enabled setter recolours the background, the text and the ad icon between two
 * fixed colour sets, one for enabled and one for disabled. The getter returns the last value
 * stored. Colours are applied only when Enabled is assigned, so the initial true flag paints
 * nothing by itself.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Free : MonoBehaviour
{
    public Image background;
    public Image adsIcon;
    public TextMeshProUGUI text;

    bool isEnabled = true;

    public bool Enabled
    {
        set
        {
            isEnabled = value;

            if (value)
            {
                background.color = Utilities.ToColor("#eb4900");
                text.color = Utilities.ToColor("#ffffff");
                adsIcon.color = Utilities.ToColor("#ffffff");
            }
            else
            {
                background.color = Utilities.ToColor("#39475c");
                text.color = Utilities.ToColor("#4d5a6d");
                adsIcon.color = Utilities.ToColor("#4d5a6d");
            }
        }

        get
        {
            return isEnabled;
        }
    }
}
