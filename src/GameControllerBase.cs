/*
 * Game-wide singleton base: owns the DataManager, the sound and language settings, pause through
 * Time.timeScale, and turns engine events into messages (OnGameLaunched, OnGameFocusIn,
 * OnBackKeyPressed, OnLanguageChanged).
 */
using UnityEngine;

public class GameControllerBase : MonoBehaviour
{
	public static GameControllerBase Instance { get; private set; }

	public DataManager dataManager;

	public bool AutoPause { get; set; } = true;

	protected virtual void Awake()
	{
		Instance = this;
		PlayerDataBase data = dataManager.Data;
		if (data.firstPlayedDate == string.Empty)
		{
			data.firstPlayedDate = UnbiasedTime.Instance.Now().ToString();
			Language = GameTextUtils.GetSystemLanguage();
		}
	}

	protected virtual void Start()
	{
		PlayerDataBase data = dataManager.Data;
		data.lastPlayedDate = UnbiasedTime.Instance.Now().ToString();
		dataManager.SavePlayerData();

		Messenger.Broadcast("OnGameLaunched");
	}

	protected virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Messenger.Broadcast("OnBackKeyPressed");
	}

	protected virtual void OnApplicationFocus(bool focus)
	{
		if (focus && AutoPause)
			Messenger.Broadcast("OnGameFocusIn");
	}

	protected virtual void OnApplicationPause(bool pause)
	{
		if (!pause && AutoPause)
			Messenger.Broadcast("OnGameFocusIn");
	}

	public void Pause()
	{
		Time.timeScale = 0f;
	}

	public void Resume()
	{
		Time.timeScale = 1f;
	}

	public bool Sound
	{
		get { return dataManager.Data.sound; }
		set
		{
			dataManager.Data.sound = value;
			dataManager.SavePlayerData();
		}
	}

	public GameLanguage Language
	{
		get { return dataManager.Data.language; }
		set
		{
			dataManager.Data.language = value;
			dataManager.SavePlayerData();
			Messenger.Broadcast("OnLanguageChanged");
		}
	}
}
