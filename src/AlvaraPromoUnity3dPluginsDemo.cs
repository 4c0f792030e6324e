/*
 * Draws a column of IMGUI test buttons, each wired to one AlvaraPromoUnity call: init, show and
 * remove the pop-up and windowed videos and the icon-title content, open the store, and send the
 * icon-title report.
 */
using UnityEngine;

public class AlvaraPromoUnity3dPluginsDemo : MonoBehaviour {

    public Texture Button0;
    public Texture Button1;
	
	void OnGUI(){
		
		// The style and font are rebuilt on every OnGUI pass, which Unity may run several times
		// per frame.
		GUIStyle buttonStyle=new GUIStyle(GUI.skin.button);
        //字体大小
		buttonStyle.fontSize=30;

        Font font = (Font)Resources.Load("Fonts/comic", typeof(Font));

        //字体样式
        buttonStyle.font = font;
        buttonStyle.normal.textColor = Color.white;
        buttonStyle.hover.textColor = Color.white;

        //点击启动

		if(GUI.Button(new Rect(40,60,400,60),"promo init",buttonStyle)){
			//初始化扬头广告
			AlvaraPromoUnity.initPromoWithDebug (true);
		}

        //加载主动弹出视频
        if (GUI.Button(new Rect(40, 150, 400, 60), "show image-video", buttonStyle))
        {
			//展示扬头广告
			AlvaraPromoUnity.presentPromoImageVideo ();
        }

        //点击展示某部分　　图文
        if (GUI.Button(new Rect(40, 240, 400, 60), "show icon-title", buttonStyle))
        {
			//展示图文广告
			AlvaraPromoUnity.showIconTitle ();
        }

        //点击消失　　退
		if(GUI.Button(new Rect(40,330,400,60),"remove icon-title",buttonStyle))
		{
			//移除图文广告
			AlvaraPromoUnity.removeIconTitle ();
		}


		

        //展示视频窗口
        if (GUI.Button(new Rect(40, 420, 400, 60), "show window-video", buttonStyle))
        {
			AlvaraPromoUnity.showWindowVideoViewWithOrigin_X (100, 100, 80, 120, 0.3488889f);
        }

        //移除窗口视频
        if (GUI.Button(new Rect(40, 510, 400, 60), "remove window-video", buttonStyle))
        {
			//移除扬头广告
			AlvaraPromoUnity.removeWindowVideo ();
        }

        //打开应用市场
        if (GUI.Button(new Rect(40, 600, 400, 60), "open App Url", buttonStyle))
        {
			AlvaraPromoUnity.openAppUrl ();
        }

		if(GUI.Button(new Rect(40,690,400,60),"icon-title report",buttonStyle))
        {
            AlvaraPromoUnity.iconTitleShowReport();
        }

	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
