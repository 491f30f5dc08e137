using UnityEngine;

public class SocialNetworks  {
    public static AndroidJavaClass pluginClass;
    public static AndroidJavaObject jObject;
    /// <summary>
    /// The body is empty, so calls have no effect.
    /// </summary>
    public static void ShareURL(string title, string url)
    {
    }
}
