// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only the members this project's
// code calls. There is no frame loop, renderer or sound device; the host in example/ sends the
// messages Unity would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A part of a GameObject; it is given its object by GameObject.AddComponent.
    /// </summary>
    public class Component
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// A script; StartCoroutine runs the routine through at once, since there are no frames to wait for.
    /// </summary>
    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        bool active = true;
        List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>
        /// The same as activeSelf: this stand-in has no parent objects.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each component that has one.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components)
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(component, null);
                }
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// Saved settings, kept in memory; a missing key gives 0 or "".
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        static Dictionary<string, string> strings = new Dictionary<string, string>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static string GetString(string key)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    /// <summary>
    /// Records the scene that is asked for; the host loads it and sets loadedLevel.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Scene names in build order, as the host's build settings list them.
        /// </summary>
        public static string[] levels = new string[0];
        public static int loadedLevel;
        /// <summary>
        /// The scene last asked for, or null when none is.
        /// </summary>
        public static string levelAsked;

        public static void LoadLevel(string name)
        {
            levelAsked = name;
        }

        public static void LoadLevel(int index)
        {
            levelAsked = levels[index];
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        /// <summary>
        /// The key the host says is down this frame.
        /// </summary>
        public static KeyCode keyDown;

        public static bool GetKeyDown(KeyCode key)
        {
            return key == keyDown;
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName;
        public int sortingOrder;
    }

    public class TextAsset
    {
        public string text;

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public class AudioClip
    {
        public string name;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// Playing writes the clip's name to the console, unless muted.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            PlayOneShot(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip audioClip)
        {
            if (!mute)
            {
                Console.WriteLine("play " + audioClip.name);
            }
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Toggle : Component
    {
        public bool isOn;
    }

    public class Button : Component
    {
    }
}
