// A plain stand-in for the Unity engine, which does not run here: only the members that the game's
// scripts, the start and the tests call. It draws nothing, plays no sound and loads no scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();
        public readonly RectTransform transform;

        public GameObject(GameObject parent = null)
        {
            transform = AddComponent<RectTransform>();
            parent?.transform.children.Add(transform);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public RectTransform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class RectTransform : Component
    {
        /// <summary>
        /// Rotating a parent here leaves its children's eulerAngles unchanged, unlike Unity, where
        /// a child's world angles follow its parent.
        /// </summary>
        public Vector3 eulerAngles;
        internal readonly List<RectTransform> children = new List<RectTransform>();

        public RectTransform GetChild(int index)
        {
            return children[index];
        }
    }

    public class MonoBehaviour : Component
    {
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        bool started;

        public MonoBehaviour()
        {
            behaviours.Add(this);
        }

        // One engine frame: each script's Start runs once, before its first Update.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
        }

        void Call(string name)
        {
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// isPlaying here changes only through Play and Stop, while in Unity it also turns false
        /// once a non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class SphereCollider : Component
    {
        public bool enabled = true;
    }

    public static class Time
    {
        public static float time, deltaTime;
    }

    public static class Mathf
    {
        // Eases a share of the shorter way round each frame, settling in about smoothTime seconds.
        public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float difference = (float)Math.IEEERemainder(target - current, 360);
            float step = difference * Math.Min(1f, 4 * Time.deltaTime / smoothTime);
            currentVelocity = step / Time.deltaTime;
            return current + step;
        }

        // Value noise: pseudo-random heights at whole steps along x + 57y, blended smoothly.
        public static float PerlinNoise(float x, float y)
        {
            float t = x + 57 * y;
            int step = (int)Math.Floor(t);
            float f = t - step;
            f *= f * (3 - 2 * f);
            return Height(step) + (Height(step + 1) - Height(step)) * f;
        }

        static float Height(int step)
        {
            uint hash = (uint)step * 2654435761;
            return (hash ^ (hash >> 15)) / (float)uint.MaxValue;
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("The device vibrates.");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static int activeBuildIndex;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = activeBuildIndex };
        }

        /// <summary>
        /// The index changes at once and nothing is loaded or unloaded, while Unity finishes
        /// LoadScene in the next frame.
        /// </summary>
        public static void LoadScene(int buildIndex)
        {
            activeBuildIndex = buildIndex;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
