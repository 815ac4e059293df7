// Stands in for the core of the Unity engine (UnityEngine): only the members that the game's
// scripts and the example call. No hierarchy, rendering or events.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public string name;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        // Not in Unity: records that Quit was asked, so the host can end.
        public static bool QuitRequested;

        public static void Quit()
        {
            QuitRequested = true;
        }
    }
}
