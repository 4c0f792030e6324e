/*
 * Static wrappers over the native promo plugin. Most methods forward straight to functions
 * imported from the app's own binary, while the icon-title methods stay in C# and go through the
 * listener's Instances field instead.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class AlvaraPromoUnity {
	

    /// <summary>
    /// The __Internal library name binds these externs to native code linked into the app rather
    /// than to a separate library.
    /// </summary>
    [DllImport ("__Internal")]
	private static extern void _initPromoWithDebug(bool debug);

	/**
     *显示主动弹出视频广告
     */
    [DllImport ("__Internal")]
	private static extern void _presentPromoImageVideo();

	/**
     *显示窗口视频广告
     */
    [DllImport ("__Internal")]
    private static extern void _showWindowVideoViewWithOrigin_X(int x,int y,int width,int height,float angle);


    /**
     *移除窗口视频广告
     */
    [DllImport("__Internal")]
    private static extern void _removeWindowVideo();



    /**
     *打开应用市场
     */
    [DllImport ("__Internal")]
	private static extern void _openAppUrl();


	/**
     *图文移除之后点击广告移除相关广告条
     * 本接口不建议调用，上报iconTitle既可四分上报加上广告的回调数据
     */
    [DllImport ("__Internal")]
	private static extern void _iconTitleShowReport();



    public static void initPromoWithDebug(bool debug)
	{
		_initPromoWithDebug (debug);
	}

	public static void presentPromoImageVideo()
	{
		_presentPromoImageVideo ();
	}

	public static void showIconTitle()
	{
		// 测试数据
		string adcontentTest = "https://promo-img.example/2017/10/17/u217d305d0d7057fu.png&11111111111";
		// Sends a fixed content string to the listener, which spawns one prefab copy per call;
		// nothing here reaches the native plugin.
		AlvaraPromoEventListener.Instances.AlvaraPromoEventListenerBridgeHTManager (adcontentTest);
	}

	public static void showWindowVideoViewWithOrigin_X(int x,int y,int width,int height,float angle)
	{
		// All five values are forwarded unchanged, with no range check here.
		_showWindowVideoViewWithOrigin_X (x,y,width,height,angle);
	}

    public static void removeWindowVideo()
    {
        _removeWindowVideo();
    }

	public static void openAppUrl()
	{
		_openAppUrl ();
	}

	public static void removeIconTitle()
	{
		AlvaraPromoEventListener.Instances.AlvaraPromoEventListenerBridgeHTManagerRemoveIconTitle ();
	}

	public static void iconTitleShowReport()
	{
	    _iconTitleShowReport ();
	}
	
	void Start () {
	}
	
	void Update () {
	}
}
