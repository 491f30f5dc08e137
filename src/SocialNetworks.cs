/*
 * Shares a title and URL by calling a ShareURL Java method on the current Android activity; both
 * static fields are replaced on every call.
 */
using UnityEngine;

public class SocialNetworks  {
    public static AndroidJavaClass pluginClass;
    public static AndroidJavaObject jObject;
    public static void ShareURL(string title, string url)
    {
        pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity");
        jObject.Call("ShareURL", new object[] { title, url });
    }
}
