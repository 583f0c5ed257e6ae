// Stand-in for the Unity engine: the animation, sound and UI components and the Java bridge, with only
// the members that the game's scripts call. Nothing is drawn or played, and there is no Android device.
namespace UnityEngine
{
    public class Animator : Component
    {
        public void SetBool(string name, bool value) { }

        public void SetTrigger(string name) { }
    }

    public class AudioSource : Component
    {
        public void Play() { }
    }

    public class AndroidJavaObject
    {
        internal readonly string path;

        internal AndroidJavaObject(string path)
        {
            this.path = path;
        }

        // The call is logged by the method's name; that line is how a run sees that Java was asked.
        public void Call(string methodName, params object[] args)
        {
            Debug.Log(path + "." + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(path + "." + fieldName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = string.Empty;
    }

    public class Button : Component { }
}
