// Stand-in for the Unity engine's objects and components: only the members Flip It's scripts call, written from those callers.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // A component passed here fails the cast and throws, whereas Unity's Destroy removes
            // just that component.
            EngineHost.Destroy((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in components)
            {
                if (component is T found) { return found; }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            EngineHost.Added(component);
            return component;
        }

        // Finds an active object of the scene by its name.
        public static GameObject Find(string name)
        {
            // Only whole names match; Unity's Find also takes slash-separated paths.
            return EngineHost.objects.Find(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }

    // No parenting: local values are the world's.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Inactive objects count too, where Unity's Camera.main needs an enabled camera.
            get { return EngineHost.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>(); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The position is ignored: the ray starts at the camera and points along +z, unlike
            // Unity.
            return new Ray { origin = transform.position, direction = new Vector3(0f, 0f, 1f) };
        }
    }
}
