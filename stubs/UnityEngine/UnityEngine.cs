// Plain stand-in for the Unity engine: only the members that the game's scripts call, and the few,
// under Unity's own names, that the host's part needs. It renders nothing and runs no frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine to its first yield; no frame ever resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            routine.MoveNext();
        }
    }

    /// <summary>
    /// A UI object: its transform is the RectTransform among its components.
    /// </summary>
    public class GameObject
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<RectTransform>();
        }

        public Transform transform { get; private set; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.Find(component => component is T) as T;
        }

        /// <summary>
        /// Calls the named method, private ones too, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) method.Invoke(component, null);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
    }

    public class Texture2D
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }
        public string name { get; set; }
    }

    public class TextAsset
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads the text asset Assets/Resources/path.extension under the working directory; null when
        /// there is none.
        /// </summary>
        public static T Load<T>(string path) where T : class
        {
            string folder = "Assets/Resources";
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*") : new string[0];
            return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0])) as T;
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            if (quitting != null) quitting();
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Component
    {
        public Texture2D texture { get; set; }

        /// <summary>
        /// Sizes the object's RectTransform to the texture's pixel size.
        /// </summary>
        public void SetNativeSize()
        {
            if (texture != null) ((RectTransform)transform).sizeDelta = new Vector2(texture.width, texture.height);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// Loading a scene only makes it the active one: the host builds its objects.
    /// </summary>
    public static class SceneManager
    {
        private static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
        }
    }
}
