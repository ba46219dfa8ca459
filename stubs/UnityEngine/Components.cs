// Stand-in for Unity's built-in components (physics, rendering, animation, audio) and its
// static services (Input, Physics2D, Random, Application, AudioListener), written for this
// project: Unity itself cannot run here. Each component keeps the state that the game sets and
// reads, and says it in ToString() for the host's `show`.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezeAll = 7
    }

    // Velocity moves the transform each fixed step unless frozen; AddForce changes velocity;
    // gravity pulls the bodies that are not kinematic; no collisions (the host's floor stops the robot).
    public class Rigidbody2D : Component
    {
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        public Vector2 velocity;
        public float drag;
        public float gravityScale = 1f;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
        [NonSerialized] Vector2 force;

        public void AddForce(Vector2 f) => force += f;

        internal void Simulate(float dt)
        {
            if (!gameObject.activeInHierarchy) return;
            // Force is added at mass 1 and even to a kinematic body, unlike Unity, which divides
            // by mass and leaves a kinematic body unmoved by AddForce.
            velocity += force * dt;
            if (!isKinematic) velocity += gravity * (gravityScale * dt);
            force = Vector2.zero;
            velocity *= 1f / (1f + drag * dt);
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) velocity.y = 0;
            transform.position = transform.position + (Vector3)(velocity * dt);
        }

        public override string ToString() => $"Rigidbody2D v=({velocity.x:0.##}, {velocity.y:0.##}) {constraints}{(isKinematic ? " kinematic" : "")}";
    }

    public class Collider2D : Behaviour
    {
        public override string ToString() => $"{GetType().Name}{(enabled ? "" : " (disabled)")}";
    }

    public class CircleCollider2D : Collider2D { }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    /// <summary>
    /// OverlapCircle measures to each collider's transform position and ignores its shape and size,
    /// unlike Unity, which tests the collider's area.
    /// </summary>
    public static class Physics2D
    {
        // An active enabled collider on a layer in the mask within the radius, else null.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Engine.FindAll<Collider2D>().FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy
                && (layerMask & (1 << c.gameObject.layer)) != 0
                && ((Vector2)c.transform.position - point).magnitude <= radius);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
        public override string ToString() => name;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public override string ToString() => $"SpriteRenderer sprite={sprite?.name ?? "none"}{(enabled ? "" : " (disabled)")}";
    }

    public class LineRenderer : Renderer
    {
        public float startWidth, endWidth;
        [NonSerialized] Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get => positions.Length;
            set => Array.Resize(ref positions, value);
        }

        public void SetPosition(int index, Vector3 position) => positions[index] = position;

        // No renderer here: the colours are not drawn.
        public void SetColors(Color start, Color end) { }

        public override string ToString() => $"LineRenderer width={startWidth:0.##}{(enabled ? "" : " (disabled)")}";
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
        public bool enableEmission = true;
        public override string ToString() => $"ParticleSystem emissionRate={emissionRate}{(enableEmission ? "" : " (no emission)")}";
    }

    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly List<string> triggers = new List<string>();
        public string state = "";

        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>
        /// A trigger only joins a list and changes no state, unlike Unity, where a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name) => triggers.Add(name);

        public override string ToString() =>
            $"Animator state={state}{string.Concat(bools.Select(b => $" {b.Key}={b.Value}"))}{(triggers.Count > 0 ? " triggers=" + string.Join(",", triggers) : "")}{(enabled ? "" : " (disabled)")}";
    }

    public class Animation : Behaviour
    {
        public string clip = "";
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Play(string name) { clip = name; isPlaying = true; }
        public void Stop() => isPlaying = false;
        public void Stop(string name) { if (clip == name) isPlaying = false; }

        public override string ToString() => $"Animation clip={clip}{(isPlaying ? " playing" : "")}";
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying;
        public int timesPlayed;

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; timesPlayed++; }
        public void Stop() => isPlaying = false;

        public override string ToString() => $"AudioSource volume={volume:0.##}{(isPlaying ? " playing" : "")} played={timesPlayed}{(enabled ? "" : " (disabled)")}";
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();

        // True while the host holds that button.
        public static bool GetButton(string buttonName) => held.Contains(buttonName);

        /// <summary>The host presses or lets go of a button.</summary>
        public static void SetButton(string buttonName, bool down)
        {
            if (down) held.Add(buttonName); else held.Remove(buttonName);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        /// <summary>
        /// The float range never returns max, unlike Unity, whose float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Application
    {
        // No browser here: the page is named instead.
        public static void OpenURL(string url) => Console.WriteLine("open URL " + url);
    }
}
