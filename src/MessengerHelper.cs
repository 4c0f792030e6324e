/*
 * Keeps its GameObject alive across scene loads; the level-loaded handler does nothing.
 */
using UnityEngine;

public sealed class MessengerHelper : MonoBehaviour
{
    #region boot
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    #endregion

    #region listen
    public void OnLevelWasLoaded(int unused)
    {
    }
    #endregion
}
