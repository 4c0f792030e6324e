/*
 * Spawns particle effect prefabs by name at a position. Awake indexes the inspector prefabs by
 * GameObject name, and every play method looks the name up in that index. PlayEffectInstance
 * creates one persistent instance per name and replays it each call. The PlayEffect overloads
 * create a fresh instance per call, optionally tinted or rotated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Effect manager.
/// </summary>
public class EffectManager : MonoBehaviour {

	#region Method
	/// <summary>
	/// Source prefabs, keyed by their GameObject name in Awake; two prefabs with the same name
	/// leave only the later one.
	/// </summary>
	public GameObject[] effectPrefabs;

	//Effects container
	private Dictionary<string, GameObject> effects = new Dictionary<string, GameObject>();
	/// <summary>
	/// One reused instance per effect name, created on first use by PlayEffectInstance.
	/// </summary>
	private Dictionary<string, GameObject> instances = new Dictionary<string,GameObject> ();

	private void Awake ()
	{
		foreach (GameObject prefab in effectPrefabs) {
			// Indexer assignment overwrites duplicates instead of throwing as Add would.
			effects[prefab.name] = prefab;
		}
	}
	
	/// <summary>
	/// Plaies the effect instance.
	/// </summary>
	/// <param name="effectName">Effect name.</param>
	/// <param name="position">Position.</param>
	public void PlayEffectInstance(string effectName,Vector3 position)
	{
		if (!instances.ContainsKey(effectName)) {
			// An unknown name throws from the dictionary lookup here, since this method has no
			// catch.
			instances [effectName] = Instantiate (effects [effectName]);
			// Stop action None keeps the instance in the scene after it finishes playing, so later
			// calls can replay it.
			instances [effectName].GetComponent<ParticleSystem> ().SetStopAction (ParticleSystemStopAction.None);
		}

		instances [effectName].transform.position = position;
		// Play(true) also restarts child particle systems.
		instances [effectName].GetComponent<ParticleSystem> ().Play (true);
	}

	/// <summary>
	/// Plaies the effect.
	/// </summary>
	/// <param name="effectName">Effect name.</param>
	/// <param name="position">Position.</param>
	public void PlayEffect(string effectName,Vector3 position)
	{
		try {
			GameObject effect = effects [effectName];
			GameObject effectObject = Instantiate (effect);
			effectObject.transform.position = position;
		}
		catch{
			// Any exception raised in the block is replaced by this one.
			throw new Exception ("[EffectManager] There is no effect named '" + effectName + "' in EffectManager.");
		}
	}
	
			
	/// <summary>
	/// Plaies the effect.
	/// </summary>
	/// <param name="effectName">Effect name.</param>
	/// <param name="position">Position.</param>
	/// <param name="color">Color.</param>
	public void PlayEffect(string effectName,Vector3 position,Color color)
	{
		try {
			GameObject effect = effects [effectName];
			GameObject effectObject = Instantiate (effect);
			effectObject.transform.position = position;
			// MainModule is a struct that forwards to the system, so setting startColor on this
			// copy still tints the particles.
			ParticleSystem.MainModule main = effectObject.GetComponent<ParticleSystem> ().main;
			main.startColor = color;
		}
		catch{
			throw new Exception ("[EffectManager] There is no effect named '" + effectName + "' in EffectManager.");
		}
	}
	
	/// <summary>
	/// Plaies the effect.
	/// </summary>
	/// <param name="effectName">Effect name.</param>
	/// <param name="position">Position.</param>
	/// <param name="rotation">Rotation.</param>
	public void PlayEffect(string effectName,Vector3 position,Vector3 rotation)
	{
		try {
			GameObject effect = effects [effectName];
			Transform effectTransform = Instantiate (effect).GetComponent<Transform> ();
			effectTransform.position = position;
			effectTransform.eulerAngles = rotation;
		}
		catch{
			throw new Exception ("[EffectManager] There is no effect named '" + effectName + "' in EffectManager.");
		}
	}
	#endregion

}
