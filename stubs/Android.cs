// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject), not the bridge: the Android
// activity and its ad network are a host that is not rebuilt. A call prints its method and arguments
// and answers nothing, so no reply (AdsIDPaySuccess, GGSuccess ...) ever comes back by itself.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className)
        {
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("[Android] " + methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(fieldName);
        }
    }
}
