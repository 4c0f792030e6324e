/*
 * Re-broadcasts the plugin's four promo callbacks as static C# events, passing each string
 * argument through unchanged to whatever listeners are subscribed.
 */
using UnityEngine;
using System;

public class AlvaraPromoManager : MonoBehaviour {
	public static event System.Action<string> AlvaraPromoImageVideoLoadSuccessEvent;
    public static event System.Action<string> AlvaraPromoWindowVideoLoadSuccessEvent;
    public static event System.Action<string> AlvaraPromoIconAndTitleLoadSuccessEvent;
    public static event System.Action<string> AlvaraPromoFailedEvent;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Awake() {
		// Renames the GameObject to the class name, AlvaraPromoManager, so code that looks it up
		// by that name finds it whatever it was called in the scene.
		name=GetType().ToString();
	}

	public void AlvaraPromoImageVideoLoadSuccess(string type)
	{
		// The null check skips the call when no listener is subscribed, since invoking an empty
		// event would throw.
		if (AlvaraPromoImageVideoLoadSuccessEvent != null) 
		{
			AlvaraPromoImageVideoLoadSuccessEvent(type);
		}
	}

    public void AlvaraPromoWindowVideoLoadSuccess(string type)
    {
        if (AlvaraPromoWindowVideoLoadSuccessEvent != null)
        {
            AlvaraPromoWindowVideoLoadSuccessEvent(type);
        }
    }

    //有数据　　存数据　　拿值
    public void AlvaraPromoIconAndTitleLoadSuccess(string adContent)
    {
        if (AlvaraPromoIconAndTitleLoadSuccessEvent != null)
        {
            AlvaraPromoIconAndTitleLoadSuccessEvent(adContent);
        }
    }

	public void AlvaraPromoFailed(string error)
	{
		if (AlvaraPromoFailedEvent != null) 
		{
			AlvaraPromoFailedEvent (error);
		}
	}

}
