/*
 * Picks a quality level at startup from the processor clock speed and applies the matching
 * QualityDataBase entry. It can also lower the screen resolution to that entry's target height.
 * Start records the native screen size first, then GetProperQualityData maps the frequency to an
 * entry, and ChangeQuality applies it and scales the resolution from the recorded size. The
 * applied entry is kept so CurrentQuality and GetNextQuality can step through levels later.
 */
using UnityEngine;

/// <summary>
/// Quality levels refer to Project>Settings>Quality, and define a set of values and rules that are applied to the game during initialization according to the hardware used. The Quality Levels are used to balance gameplay and appearance against performance.
/// </summary>
public class QualityManager : MonoBehaviour
{
    public QualityDataBase[] qualityDatas;

    /// <summary>
    /// Captured before any resolution change, so every later change scales from the full native
    /// size rather than from an already reduced one.
    /// </summary>
    private int originWidth;
    private int originHeight;
    private QualityDataBase currentQualityData;

    private void Start()
    {
        originWidth = Screen.width;
        originHeight = Screen.height;
        ChangeQuality(GetProperQualityData());
    }

    public void LogSystemInfo()
    {
        Debug.Log("[QualityManager] Processor Type : " + SystemInfo.processorType);
        Debug.Log("[QualityManager] Procesor Count : " + SystemInfo.processorCount);
        Debug.Log("[QualityManager] Processor Frequency : " + SystemInfo.processorFrequency);
        Debug.Log("[QualityManager] Screen Resolution : " + Screen.width + " x " + Screen.height);
        Debug.Log("[QualityManager] Graphics Device Name : " + SystemInfo.graphicsDeviceName);
        Debug.Log("[QualityManager] Graphics Device Type : " + SystemInfo.graphicsDeviceType);
        Debug.Log("[QualityManager] Graphics Shader Level : " + SystemInfo.graphicsShaderLevel);
        Debug.Log("[QualityManager] Graphics Memory Size : " + SystemInfo.graphicsMemorySize);
    }

    /// <summary>
    /// Cycles Best, Medium, Low, Lowest and back to Best, and any other value also yields Best; it
    /// reads CurrentQuality, so a quality must be applied first.
    /// </summary>
    public GameQuality GetNextQuality()
    {
        if (CurrentQuality == GameQuality.Best)
        {
            return GameQuality.Medium;
        }
        else if (CurrentQuality == GameQuality.Medium)
        {
            return GameQuality.Low;
        }
        else if (CurrentQuality == GameQuality.Low)
        {
            return GameQuality.Lowest;
        }
        else if (CurrentQuality == GameQuality.Lowest)
        {
            return GameQuality.Best;
        }

        return GameQuality.Best;
    }

    public QualityDataBase GetQualityData(GameQuality quality)
    {
        foreach (QualityDataBase data in qualityDatas)
        {
            if (quality == data.quality)
            {
                return data;
            }
        }
        return null;

    }

    /// <summary>
    /// GetQualityData returns null when no entry matches, so the quality passed here needs an entry
    /// in qualityDatas.
    /// </summary>
    public void ChangeQuality(GameQuality quality)
    {
        ChangeQuality(GetQualityData(quality));
    }
    public void ChangeQuality(QualityDataBase qualityData)
    {
        Debug.Log("[QualityManager] Change quality to " + qualityData.quality);

        qualityData.SetQuality();
        currentQualityData = qualityData;

        if (qualityData.forceResolution)
        {
            // Screen Resolution이 Low인경우 Force
            float scale = qualityData.resolution / (float)originHeight;
            if (qualityData.resolution > originHeight)
            {
                Debug.Log("[QualityManager] Screen resolution changed to " + originWidth + "x" + originHeight);
                Screen.SetResolution(originWidth, originHeight, true, 60);
            }
            else
            {
                Debug.Log("[QualityManager] Screen resolution changed to " + MathUtils.ToInt(originWidth * scale) + "x" + qualityData.resolution);
                Screen.SetResolution(MathUtils.ToInt(originWidth * scale), qualityData.resolution, true, 60);
            }
        }
        else
        {
            // Restores the native size, undoing any reduction from a previously applied level.
            Screen.SetResolution(originWidth, originHeight, true, 60);
        }
    }

    /// <summary>
    /// An empty array throws, and a single entry is used whatever the detected quality; otherwise
    /// an unmatched quality falls back to the first entry.
    /// </summary>
    public QualityDataBase GetProperQualityData()
    {
        GameQuality quality = GetProperQuality();

        if (qualityDatas.Length == 0)
        {
            throw new System.Exception("[QualityManager] There is no quality data.");
        }
        else if (qualityDatas.Length == 1)
        {
            return qualityDatas[0];
        }
        else
        {
            foreach (QualityDataBase data in qualityDatas)
            {
                if (data.quality == quality)
                {
                    return data;
                }
            }
            return qualityDatas[0];
        }
    }

    public GameQuality CurrentQuality
    {
        get
        {
            return currentQualityData.quality;
        }
    }

    /// <summary>
    /// Thresholds are in MHz: 1600 or less gives Low, 1601 to 1999 gives Medium, and 2000 or more
    /// gives Best, so Lowest is never picked automatically.
    /// </summary>
    public GameQuality GetProperQuality()
    {
        if (SystemInfo.processorFrequency <= 1600)
        {
            return GameQuality.Low;
        }
        else if (SystemInfo.processorFrequency < 2000)
        {
            return GameQuality.Medium;
        }
        else
        {
            return GameQuality.Best;
        }

    }
}
