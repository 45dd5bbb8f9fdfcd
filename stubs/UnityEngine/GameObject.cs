// Stands in for the Unity engine, which can't run here: objects, their components, and the
// frame that runs their scripts, moves their bodies and sends trigger messages.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public void SetActive(bool value) { activeSelf = value; }

        // Active objects only.
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        // This object first, then the active ones under it.
        public Component GetComponentInChildren(Type type)
        {
            Component c;
            foreach (GameObject o in Engine.objects)
                for (Transform t = o.transform; t != null; t = t.parent)
                    if (t == transform && o.activeInHierarchy && (c = o.GetComponent(type)) != null) return c;
            return null;
        }

        // This object first, then those above it.
        public Component GetComponentInParent(Type type)
        {
            Component c;
            for (Transform t = transform; t != null; t = t.parent)
                if ((c = t.GetComponent(type)) != null) return c;
            return null;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    // The host's side: the loaded scene's objects, and one frame of play.
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame()
        {
            SceneManager.LoadPending();
            Each(b => { if (!b.started) { b.started = true; Call(b, "Start"); } });
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject o in objects)
            {
                if (!o.activeInHierarchy) continue;
                (o.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)?.Step(Time.deltaTime);
                if (o.GetComponent(typeof(Collider2D)) is Collider2D c) colliders.Add(c);
            }
            // Bodies move before the scripts' Update, as in Unity; a body's circle collider that
            // first overlaps a trigger sends OnTriggerEnter2D to the trigger's scripts.
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            foreach (Collider2D a in colliders)
                foreach (Collider2D t in colliders)
                    if (t.isTrigger && a != t && a.GetComponent(typeof(Rigidbody2D)) != null && Apart(a, t) < a.radius + t.radius && now.Add((a, t)) && !touching.Contains((a, t)))
                        foreach (Component c in t.gameObject.components.ToArray())
                            if (c is MonoBehaviour b) Call(b, "OnTriggerEnter2D", a);
            touching = now;
            Each(b => Call(b, "Update"));
            Input.Clear();
        }

        static float Apart(Component a, Component b) => MathF.Sqrt(MathF.Pow(a.transform.position.x - b.transform.position.x, 2) + MathF.Pow(a.transform.position.y - b.transform.position.y, 2));

        // Runs act on each script of the active objects, as they stand at the time of the call.
        static void Each(Action<MonoBehaviour> act)
        {
            foreach (GameObject o in objects.ToArray())
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour b && o.activeInHierarchy) act(b);
        }

        // Unity calls the scripts' messages by name, private ones too.
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
        }
    }
}
