// Stands in for the Unity engine, which can't run here: time, input, the camera, the canvas, the
// sprite, bodies and colliders, with only the members that the scripts and the host call.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        // Each frame lasts 0.02 s, so that runs repeat.
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Input
    {
        // Set by the host for the next frame.
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;
        public static HashSet<string> keysDown = new HashSet<string>();

        public static bool GetKeyDown(string key) => keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        internal static void Clear()
        {
            mouseDown = mouseUp = false;
            keysDown.Clear();
        }
    }

    public static class Application
    {
        public static bool quitRequested;
        public static void Quit() { quitRequested = true; }
    }

    public class Camera : Component
    {
        public static Camera main => Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent(typeof(Camera)) != null)?.GetComponent(typeof(Camera)) as Camera;

        // Orthographic, size 5, over an 800x600 screen: 60 pixels a unit around the camera's x, y.
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x - 400) / 60, transform.position.y + (p.y - 300) / 60, transform.position.z + p.z);
    }

    public enum RenderMode { ScreenSpaceCamera }

    public class Canvas : Component
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public float planeDistance;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    // Mass 1, no gravity, no drag.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        Vector2 force;
        Vector2? target;

        public void AddForce(Vector2 f) { force.x += f.x; force.y += f.y; }
        public void MovePosition(Vector2 p) { target = p; }

        internal void Step(float dt)
        {
            velocity.x += force.x * dt;
            velocity.y += force.y * dt;
            force = new Vector2();
            Vector3 p = transform.position;
            Vector2 to = target ?? new Vector2(p.x + velocity.x * dt, p.y + velocity.y * dt);
            transform.position = new Vector3(to.x, to.y, p.z);
            target = null;
        }
    }

    // A circle of the given radius.
    public class Collider2D : Component
    {
        public float radius;
        public bool isTrigger;
    }
}
