// Stand-in for the Unity engine: the player loop that Unity runs and has no public class for.
// It holds the scenes by build index, runs frames of fixed game time and never waits for the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Scene builders by build index; the start fills it, Application.LoadLevel uses it.</summary>
        public static readonly List<Action> Scenes = new List<Action>();

        /// <summary>Set by Application.Quit; the loop's owner stops when it sees it.</summary>
        public static bool QuitRequested;

        /// <summary>How many scene loads have taken effect.</summary>
        public static int ScenesLoaded { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Repeat> repeats = new List<Repeat>();
        static readonly List<Routine> nextFrame = new List<Routine>();
        static readonly List<Routine> endOfFrame = new List<Routine>();
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool loading;
        static int pendingLevel = -1;
        static int frameCount;

        class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; }

        /// <summary>The active scene objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> ActiveObjects
        {
            get { return objects.Where(o => o.InScene && o.activeInHierarchy).ToList(); }
        }

        /// <summary>Marks an object the builder made as a prefab: an asset kept out of the scene.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        /// <summary>Destroys every object at once; a scene load and a test start from here.</summary>
        public static void Clear()
        {
            foreach (var o in objects)
                o.destroyed = true;
            objects.Clear();
            toDestroy.Clear();
            repeats.Clear();
            nextFrame.Clear();
            endOfFrame.Clear();
            touching.Clear();
            pendingLevel = -1;
        }

        /// <summary>Loads a scene now: the old one goes, the builder runs, then Awake.</summary>
        public static void Load(int index)
        {
            Clear();
            ScenesLoaded++;
            Application.loadedLevel = index;
            loading = true;
            try { Scenes[index](); }
            finally { loading = false; }
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList())
                Wake(root);
        }

        internal static void RequestLoad(int index)
        {
            pendingLevel = index;
        }

        /// <summary>Runs Awake on the behaviours of an active scene object and its children that have not had it.</summary>
        internal static void Wake(GameObject go)
        {
            if (loading || !go.InScene || !go.activeInHierarchy)
                return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken)
                    continue;
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var child in go.transform.children.ToList())
                Wake(child.gameObject);
        }

        internal static void Destroy(GameObject go)
        {
            toDestroy.Add(go);
        }

        static void DestroyNow(GameObject go)
        {
            go.transform.parent?.children.Remove(go.transform);
            foreach (var child in go.transform.children.ToList())
                DestroyNow(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float time, float rate)
        {
            repeats.Add(new Repeat { owner = owner, method = method, next = Time.now + time, rate = rate });
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Step(new Routine { owner = owner, body = body });
        }

        static void Step(Routine r)
        {
            if (r.owner.gameObject.destroyed || !r.body.MoveNext())
                return;
            r.frame = frameCount;
            (r.body.Current is WaitForEndOfFrame ? endOfFrame : nextFrame).Add(r);
        }

        static List<T> Active<T>() where T : Component
        {
            return ActiveObjects.SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>Runs game time for the given number of seconds, a frame at a time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !QuitRequested; i--)
                Frame();
        }

        /// <summary>One frame of Time.deltaTime.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.now = frameCount * (double)Time.deltaTime;

            foreach (var b in Active<MonoBehaviour>())
            {
                if (b.started || !b.awoken)
                    continue;
                b.started = true;
                b.Call("Start");
            }

            foreach (var body in Active<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            Triggers();

            foreach (var b in Active<MonoBehaviour>().Where(b => b.started))
                b.Call("Update");

            foreach (var r in repeats.ToList())
            {
                while (!r.owner.gameObject.destroyed && r.next <= Time.now + 1e-6)
                {
                    r.owner.Call(r.method);
                    r.next += r.rate;
                }
            }
            repeats.RemoveAll(r => r.owner.gameObject.destroyed);

            var resumed = nextFrame.Where(r => r.frame < frameCount).ToList();
            nextFrame.RemoveAll(resumed.Contains);
            resumed.ForEach(Step);

            // The end of the frame.
            resumed = endOfFrame.ToList();
            endOfFrame.Clear();
            resumed.ForEach(Step);

            foreach (var go in toDestroy.ToList())
                DestroyNow(go);
            toDestroy.Clear();

            if (pendingLevel >= 0)
                Load(pendingLevel);
        }

        /// <summary>Sends OnTriggerEnter to both sides when a trigger pair begins to overlap.</summary>
        static void Triggers()
        {
            var colliders = Active<Collider>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!(a.isTrigger || b.isTrigger) || (a.attachedRigidbody == null && b.attachedRigidbody == null))
                        continue;
                    if (!a.Overlaps(b))
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        a.gameObject.Broadcast("OnTriggerEnter", b);
                        b.gameObject.Broadcast("OnTriggerEnter", a);
                    }
                }
            }
            touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
        }
    }
}
