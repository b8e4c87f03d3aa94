// A stand-in for the Unity engine API: only the members that the scripts and example/Host.cs call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the Unity calls that the scripts use, around one static scene list that Host drives
    /// frame by frame.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Removes the object at once, unlike Unity, which destroys it after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            GameObject.scene.Remove(obj as GameObject);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject { tag = original.tag };
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            var copies = new Dictionary<object, object> { [original] = clone, [original.transform] = clone.transform };
            foreach (var c in original.components)
            {
                clone.components.Add((Component)(copies[c] = c.MemberwiseClone()));
            }
            foreach (var c in clone.components)
            {
                foreach (var field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.GetValue(c) is object value && copies.TryGetValue(value, out var copy))
                    {
                        field.SetValue(c, copy);
                    }
                }
            }
            GameObject.scene.Add(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> scene = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList().Where(c => activeSelf))
            {
                // A method that no component has is skipped silently here, while Unity logs an
                // error by default.
                c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        /// <summary>
        /// Adds the offset along world axes and ignores rotation, unlike Unity, which by default
        /// moves in the object's own space.
        /// </summary>
        public void Translate(Vector3 v) => position = new Vector3(position.x + v.x, position.y + v.y, position.z + v.z);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) => (this.x, this.y) = (x, y);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion
    {
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(10, 10);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool anyKey => held.Count > 0;

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => pressed.Contains(name);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static float GetAxisRaw(string axisName) => axes.GetValueOrDefault(axisName);
    }

    public static class Application
    {
        public static bool quitting;

        public static void Quit() => quitting = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loading;

        public static void LoadScene(string sceneName) => loading = sceneName;
    }
}
