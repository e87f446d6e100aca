// Stand-in for Unity: only what src/ calls. Adding a component sends it Awake, destroying it OnDestroy.
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { HideAndDontSave = 61 }

    public class Object
    {
        public HideFlags hideFlags;
        public static void DontDestroyOnLoad(Object target) { }
        /// <summary>
        /// OnDestroy runs at once here, whereas Unity defers destruction until after the current
        /// frame's Update loop.
        /// </summary>
        public static void Destroy(Object target) => Send(target, "OnDestroy");

        internal static void Send(Object target, string message) =>
            target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, null);
    }

    public class GameObject : Object
    {
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            Send(component, "Awake");
            return component;
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
    }
}
