/*
 * Receives the plugin's promo callbacks by subscribing to AlvaraPromoManager's static events
 * while enabled. It logs each result and saves icon-and-title content to PlayerPrefs. It also
 * exposes itself through the static Instances field, so AlvaraPromoUnity can spawn copies of the
 * Obj prefab for icon-title content and later destroy them all. objList is the state shared
 * between the show and remove calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlvaraPromoEventListener : MonoBehaviour {

	//图文广告场景的预置件
	public GameObject Obj;

	/// <summary>
	/// Assigned only in Start, so static callers that use it need a listener that has already
	/// started.
	/// </summary>
	public static AlvaraPromoEventListener Instances;

	//存放图文场景
	private List<GameObject> objList = new List<GameObject>();

	private void Start(){
		Instances = this;
	}


	/// <summary>
	/// Subscriptions are paired with OnDisable, so a disabled or destroyed listener is taken off
	/// the static events and not called again.
	/// </summary>
	private void OnEnable()
    {
        AlvaraPromoManager.AlvaraPromoImageVideoLoadSuccessEvent += AlvaraPromoImageVideoLoadSuccessEvent;
        AlvaraPromoManager.AlvaraPromoWindowVideoLoadSuccessEvent += AlvaraPromoWindowVideoLoadSuccessEvent;
        AlvaraPromoManager.AlvaraPromoIconAndTitleLoadSuccessEvent += AlvaraPromoIconAndTitleLoadSuccessEvent;
        AlvaraPromoManager.AlvaraPromoFailedEvent += AlvaraPromoFailedEvent;
    }

    private void OnDisable()
    {
        AlvaraPromoManager.AlvaraPromoImageVideoLoadSuccessEvent -= AlvaraPromoImageVideoLoadSuccessEvent;
        AlvaraPromoManager.AlvaraPromoWindowVideoLoadSuccessEvent -= AlvaraPromoWindowVideoLoadSuccessEvent;
        AlvaraPromoManager.AlvaraPromoIconAndTitleLoadSuccessEvent -= AlvaraPromoIconAndTitleLoadSuccessEvent;
        AlvaraPromoManager.AlvaraPromoFailedEvent -= AlvaraPromoFailedEvent;

    }

    public void AlvaraPromoImageVideoLoadSuccessEvent(string type)
    {
        Debug.Log("image video load success");
    }

    public void AlvaraPromoWindowVideoLoadSuccessEvent(string type)
    {
        Debug.Log("window video load success");
    }


    /// <summary>
    /// IconTitle上报之后，回调返回的数据
    /// </summary>
    /// <param name="adcontent">Adcontent.</param>
    public void AlvaraPromoIconAndTitleLoadSuccessEvent(string adcontent)
    {
        // The value saved under adcontentCellBack replaces any earlier one, so only the latest
        // content is kept.
        Debug.Log("icon and title load success :" + adcontent);
        //我自己拿数据存的一个值（在图文场景中，获取这个值）
        PlayerPrefs.SetString("adcontentCellBack",adcontent);
    }


    public void AlvaraPromoFailedEvent(string error)
    {
        Debug.Log("promo failed");
        Debug.Log(error);
    }


    /// <summary>
	/// Zplay图文广告配置,切换图文广告场景调用
	/// </summary>
	/// <param name="adcontent">Adcontent.</param>
	public void AlvaraPromoEventListenerBridgeHTManager(string adcontent)
	{

		if (Obj != null) 
		{
			if (adcontent != null && adcontent != string.Empty) 
			{
				// Each valid call adds another prefab copy, so two shows without a remove leave
				// two copies in objList.
				objList.Add (Instantiate (Obj));
				PromoteHTManager.Instances.ParsingCallback (adcontent);
			}
			else 
			{
				Debug.Log ("adcontent is null data");
			}
		}
		else 
		{
			Debug.Log ("Obj is null !!");
		}
	}


	/// <summary>
	/// Zplay图文广告退出，移除广告图文场景图文数据
	/// </summary>
	public void AlvaraPromoEventListenerBridgeHTManagerRemoveIconTitle()
	{
		if (objList.Count > 0) 
		{
			for (int i = 0; i < objList.Count; i++) 
			{
				Destroy (objList [i]);
			}

			// Destroy takes effect at the end of the frame; clearing the list right after drops
			// the references, so the next show starts from an empty list.
			objList.Clear ();
		}else if(objList.Count == 0)
		{
			Debug.Log ("objList is null!!!");
		}else
		{
			Debug.Log ("objList number is greater than 1 !!!");
		}
	}







}
