using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using TypeReferences;

/// <summary>
/// Data manager.
/// </summary>
public class DataManager : MonoBehaviour {

	/// <summary>
	/// The type of the player data.
	/// </summary>
	[ClassExtends (typeof(PlayerDataBase))]
	public ClassTypeReference playerDataType;

	/// <summary>
	/// The player data.
	/// </summary>
	private object playerData;

	private void Awake ()
	{
		playerData =  Activator.CreateInstance(playerDataType);
		LoadPlayerData ();
	}

	public PlayerDataBase Data
	{
		get { return playerData as PlayerDataBase;  }
	}

	/// <summary>
	/// Gets the player data.
	/// </summary>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public T GetPlayerData<T> () where T : PlayerDataBase
	{
		return (T)playerData;
	}

	/// <summary>
	/// Loads the player data.
	/// </summary>
	public void LoadPlayerData ()
	{		
		if (ObscuredPrefs.HasKey ("PlayerData")) {
			try {
				Debug.Log ("[Data Manager] Loading Player Data");
				string saveData = ObscuredPrefs.GetString ("PlayerData");
				playerData = JsonUtility.FromJson (saveData, playerDataType);
				Debug.Log ("[Data Manager] Player Data Loaded.");

			} catch (Exception e) {
				Debug.LogError ("[Data Manager] Player Data Load Failed ," + e);
			}
		} else {
			Debug.Log ("[Data Manager] Player Data Load Failed , There is none saved playerdata.");
		}
	}
	
	/// <summary>
	/// Saves the player data.
	/// </summary>
	public void SavePlayerData ()
	{
		Debug.Log ("[DataManager] Saving Player Data.");
		string saveData = JsonUtility.ToJson (playerData);
		ObscuredPrefs.SetString ("PlayerData", saveData);
		Debug.Log ("[DataManager] Player Data Saved.");
	}	
	
	/// <summary>
	/// Resets the player data.
	/// </summary>
	public void ResetPlayerData ()
	{
		Debug.Log ("[DataManager] Reset playerdata.");
		ObscuredPrefs.DeleteAll ();
		playerData = Activator.CreateInstance(playerDataType);
		SavePlayerData ();
	}
	
}
