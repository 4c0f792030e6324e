/*
 * Loads the main scene behind a splash and survives the switch. After 1 s it loads MainSceneName
 * asynchronously, holding activation until the load reaches 0.9. It then activates the scene and
 * tweens progress to 1 over coolingDown seconds. Finally it destroys itself and fires
 * OnLoaderComplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using DG.Tweening;

public class LoaderBase : MonoBehaviour
{
	public const string ON_LOADER_COMPLETE = "OnLoaderComplete";

	[Header("Properties")]
	public string MainSceneName = string.Empty;

	public float coolingDown = 3f;
	
	public bool autoDestroyLoader = true;

	private float progress;

	private bool loadingStarted;

	public System.Action OnLoaderComplete;

	protected virtual void Awake()
	{
		// WaitForSeconds and the scaled progress tween would stall at time scale 0.
		Time.timeScale = 1f;

		progress = 0f;

		DontDestroyOnLoad(this);
	}
	
	private void Start ()
	{
		StartLoading();
	}
	
	protected void StartLoading()
	{
		// The flag makes loading start once, even if Start and the permission callback both call
		// this.
		if (loadingStarted) 
			return;
		
		loadingStarted = true;
		
		StartCoroutine(StartLoadingCoroutine()); 
	}
	
	IEnumerator StartLoadingCoroutine()
	{
		yield return new WaitForSeconds(1f);
		
		AsyncOperation async = SceneManager.LoadSceneAsync(MainSceneName);
		
		async.allowSceneActivation = false;
		
		while (!async.isDone && async.progress < 0.9f)
		{
			// Loading fills only the first half of progress, so 0.9 shows as 0.45 and the tween
			// covers the rest.
			progress = async.progress / 2f;
			
			yield return new WaitForEndOfFrame();
		}

		Debug.Log("[Loader] Loading complete");

		async.allowSceneActivation = true;

		DOTween.To(()=> Progress ,x => progress = x, 1f, coolingDown).SetEase(Ease.Linear).OnComplete(OnLoadingCompleteHandler);
	}
	
	protected virtual void OnLoadingCompleteHandler()
	{
		if(autoDestroyLoader)
			DestroyLoader();
	}
	
	protected virtual void DestroyLoader()
	{
		Destroy(gameObject);

		if(OnLoaderComplete != null)
			OnLoaderComplete();
	}

	protected float Progress
	{
		get
		{
			return progress;
		}
	}

	private void RequestPermission()
	{
	}

	private void OnPermissionDenied()
	{
		Debug.Log("[Loader] OnPermissionDenied");
	}
	
	private void OnPermissionGranted()
	{
		Debug.Log("[Loader] OnPermissionGranted");

		StartLoading();
	}
}
