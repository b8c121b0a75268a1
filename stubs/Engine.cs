// Stand-in for the part of the Unity engine that runs a scene: not Unity's API, called by example/.
// A frame is 0.02 s: Start, FixedUpdate, the physics step, Update, due coroutines, OnGUI once per GUI
// event (Layout, MouseUp when there is a click, Repaint), then destroys and a pending LoadLevel take effect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static bool loadPending;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Action build;

        /// <summary>Builds a new scene in place of the old one.</summary>
        public static void Load(Action buildScene)
        {
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            touching.Clear();
            build = buildScene;
            build();
        }

        public static void Frame()
        {
            var scripts = Scripts();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (var script in scripts) Send(script, "FixedUpdate");
            Physics();
            foreach (var script in scripts) Send(script, "Update");
            var due = routines.FindAll(r => r.due <= Time.time + 0.001f);
            routines.RemoveAll(due.Contains);
            foreach (var r in due.Where(r => objects.Contains(r.owner.gameObject))) Resume(r.owner, r.routine);
            foreach (var type in new[] { EventType.Layout, EventType.MouseUp, EventType.Repaint })
            {
                if (type == EventType.MouseUp && GUI.click == null) continue;
                Event.current.type = type;
                foreach (var script in scripts) Send(script, "OnGUI");
            }

            foreach (var obj in destroyed)
            {
                if (obj is GameObject gameObject) objects.Remove(gameObject);
                if (obj is Component component) component.gameObject.components.Remove(component);
            }
            destroyed.Clear();
            if (loadPending)
            {
                loadPending = false;
                Load(build);
                foreach (var script in Scripts()) Send(script, "OnLevelWasLoaded");
            }
            Input.button = null;
            Input.key = KeyCode.None;
            GUI.click = null;
            Time.time += Time.deltaTime;
        }

        static List<MonoBehaviour> Scripts() => objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Calls a script message whatever its access, as Unity does.</summary>
        internal static object Send(MonoBehaviour script, string message, params object[] args) =>
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
        }

        /// <summary>
        /// Falling bodies come to rest on top of a solid collider whose top they cross with their centre
        /// inside its x extent; a trigger gets OnTriggerEnter when a body's collider first overlaps it.
        /// </summary>
        static void Physics()
        {
            var colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
            var bodies = objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null && b.useGravity && !b.isKinematic);
            foreach (var body in bodies.ToList())
            {
                var t = body.transform;
                float half = t.localScale.y / 2, bottom = t.position.y - half;
                body.velocity.y -= 9.81f * Time.fixedDeltaTime;
                t.position.y += body.velocity.y * Time.fixedDeltaTime;
                var own = body.GetComponent<Collider>();
                if (own == null) continue;
                foreach (var other in colliders.Where(c => c.gameObject != body.gameObject))
                {
                    var o = other.transform;
                    float top = o.position.y + o.localScale.y / 2;
                    if (other.isTrigger)
                    {
                        if (Overlap(t, o) && touching.Add((own, other)))
                            foreach (var script in other.gameObject.GetComponents<MonoBehaviour>()) Send(script, "OnTriggerEnter", own);
                    }
                    else if (bottom >= top - 0.01f && t.position.y - half < top && Math.Abs(t.position.x - o.position.x) <= o.localScale.x / 2)
                    {
                        t.position.y = top + half;
                        body.velocity = default;
                    }
                }
            }
        }

        static bool Overlap(Transform a, Transform b) =>
            Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x &&
            Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y &&
            Math.Abs(a.position.z - b.position.z) * 2 < a.localScale.z + b.localScale.z;
    }
}
