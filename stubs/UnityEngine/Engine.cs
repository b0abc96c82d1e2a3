// Stand-in for the Unity engine (UnityEngine): its frame loop, coroutines, Invoke, Time, Debug and
// scene loading. Engine is the stand-in's own call for the host: one Frame() is one frame of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float wakeTime;
        }

        class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        static int frameCount;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();

        /// <summary>
        /// One frame: Start of behaviours not yet started, Update, coroutines, due Invokes, tweens,
        /// then LateUpdate. Only enabled behaviours on active objects take part.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = 1f / 60;
            Time.time = frameCount / 60f;
            List<MonoBehaviour> behaviours = GameObject.scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            Each(behaviours, "Update");
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy || routine.owner.destroyed)
                {
                    routines.Remove(routine);
                }
                else if (routine.frame < frameCount && Time.time >= routine.wakeTime)
                {
                    Resume(routine);
                }
            }
            foreach (Pending call in invokes.Where(c => Time.time >= c.time).ToList())
            {
                invokes.Remove(call);
                if (!call.owner.destroyed)
                {
                    Call(call.owner, call.method);
                }
            }
            DG.Tweening.DOTween.Update(Time.deltaTime);
            Each(behaviours, "LateUpdate");
        }

        // Takes a host-built object and all below it out of the scene: an asset such as a prefab.
        public static void MakeAsset(GameObject asset)
        {
            GameObject.scene.RemoveAll(g => asset.Tree().Contains(g));
        }

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.isActiveAndEnabled)
                {
                    Call(behaviour, method);
                }
            }
        }

        // A script's exception is logged and the frame goes on, as in the engine.
        internal static void Call(object target, string method, params object[] arguments)
        {
            MethodInfo info = target.GetType().GetMethod(method, Members);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, info.GetParameters().Length == 0 ? null : arguments, null);
            }
            catch (Exception e)
            {
                Debug.Log(e.GetType().Name + ": " + e.Message);
            }
        }

        // The routine runs to its first yield at once.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            routine.wakeTime = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Pending { owner = owner, method = method, time = Time.time + delay });
        }

        internal static void Unload()
        {
            foreach (GameObject gameObject in GameObject.scene.Where(g => g.transform.parent == null).ToList())
            {
                Object.Destroy(gameObject);
            }
            routines.Clear();
            invokes.Clear();
            DG.Tweening.DOTween.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The builder of each scene, registered by the host under the scene's name.
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            builders[sceneName]();
        }
    }
}
