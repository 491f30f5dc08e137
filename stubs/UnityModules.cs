// Stand-ins for Unity's UI, audio mixer and scene modules (UnityEngine.UI, UnityEngine.Audio,
// UnityEngine.SceneManagement), not Unity itself: they keep what the scripts write and show it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }

        public override string ToString()
        {
            return "Text \"" + text + "\"";
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }

        public override string ToString()
        {
            return "Image " + sprite;
        }
    }

    /// <summary>The button's image is the Image beside it on the same object.</summary>
    public class Button : Behaviour
    {
        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        public override string ToString()
        {
            return "Button " + (enabled ? "enabled" : "disabled");
        }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }

        public override string ToString()
        {
            return "Slider " + value.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            Console.WriteLine("[AudioMixer] " + name + " " + value.ToString(CultureInfo.InvariantCulture) + " dB");
            return true;
        }

        public override string ToString()
        {
            return name + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Carried out at the end of the current frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }
    }
}
