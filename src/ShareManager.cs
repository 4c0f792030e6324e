/*
 * Shares plain text, or captures the current screen and shares it as a PNG file with a message
 * through the native share sheet.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShareManager : MonoBehaviour
{

    public void ShareMessage(string message)
    {
        MobileNative.ShareMessage(message);
    }

    public void ShareScreenShot(string message)
    {
        StartCoroutine(ShareScreenShotCoroutine(message));
    }

    IEnumerator ShareScreenShotCoroutine(string message)
    {
        // Waiting for the end of the frame makes ReadPixels copy a fully rendered frame.
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();
        ShareImage(texture, message);
        Destroy(texture);
    }

    public void ShareImage(Texture2D texture, string message)
    {
        byte[] pngBytes = texture.EncodeToPNG();
        // Every share writes the same file name, overwriting the previous capture.
        string path = Path.Combine(Application.persistentDataPath, "ScreenShot.png");
        File.WriteAllBytes(path, pngBytes);
        NativeShare share = new NativeShare();
        share.SetText(message);
        share.AddFile(path);
        share.Share();
    }
}
