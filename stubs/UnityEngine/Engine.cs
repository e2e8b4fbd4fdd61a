// Stand-in for the Unity engine, not Unity itself: the host's frame loop, coroutines and Time.
// Each frame is of fixed length: Start for behaviours not yet started, Update on the active and
// enabled ones, then the coroutines that are due. Reset() is never called: in Unity it is an
// editor message, and the scripts use the name for their own methods.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;
        internal bool stopped;
    }

    public static class Time
    {
        /// <summary>
        /// Here deltaTime is always frameLength, 1/60 s unless changed, whereas Unity measures it
        /// from the last frame's real length; unscaledDeltaTime gives the same fixed value.
        /// </summary>
        public static float deltaTime { get { return Engine.frameLength; } }
        public static float unscaledDeltaTime { get { return Engine.frameLength; } }
    }

    public static class Engine
    {
        public static float frameLength = 1f / 60f;
        static readonly List<MonoBehaviour> listBehaviour = new List<MonoBehaviour>();
        static readonly List<Coroutine> listCoroutine = new List<Coroutine>();
        static int frameCount;
        static double time;

        /// <summary>
        /// Runs frames until that much game time has passed.
        /// </summary>
        public static void RunSeconds(float seconds)
        {
            int frames = (int)System.Math.Ceiling(seconds / frameLength - 0.0001);
            for (int i = 0; i < frames; i++)
                RunFrame();
        }

        static void RunFrame()
        {
            frameCount++;
            time += frameLength;
            MonoBehaviour[] behaviours = listBehaviour.ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && IsLive(behaviour))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && IsLive(behaviour))
                    Call(behaviour, "Update");
            foreach (Coroutine coroutine in listCoroutine.ToArray())
                if (!coroutine.stopped && frameCount >= coroutine.resumeFrame && time >= coroutine.resumeTime - 0.000001)
                    Step(coroutine);
        }

        static bool IsLive(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                listBehaviour.Add(behaviour);
                Call(behaviour, "Awake");
            }
            if (behaviour.enabled)
                Call(behaviour, "OnEnable");
        }

        internal static void Activate(GameObject obj)
        {
            foreach (Component component in obj.listComponent.ToArray())
                if (component is MonoBehaviour behaviour)
                    Wake(behaviour);
            for (int i = 0; i < obj.transform.childCount; i++)
                if (obj.transform.GetChild(i).gameObject.activeSelf)
                    Activate(obj.transform.GetChild(i).gameObject);
        }

        internal static void StopInactive()
        {
            foreach (Coroutine coroutine in listCoroutine.ToArray())
                if (!coroutine.owner.gameObject.activeInHierarchy)
                    Stop(coroutine);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            listCoroutine.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in listCoroutine.ToArray())
                if (coroutine.routine == routine)
                    Stop(coroutine);
        }

        static void Stop(Coroutine coroutine)
        {
            coroutine.stopped = true;
            listCoroutine.Remove(coroutine);
        }

        /// <summary>
        /// A null yield resumes next frame, WaitForSeconds once that much game time has passed.
        /// </summary>
        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                Stop(coroutine);
                return;
            }
            coroutine.resumeFrame = frameCount + 1;
            coroutine.resumeTime = 0;
            if (coroutine.routine.Current is WaitForSeconds wait)
                coroutine.resumeTime = time + wait.seconds;
        }

        internal static void Call(MonoBehaviour behaviour, string methodName)
        {
            for (System.Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                if (method == null)
                    continue;
                try
                {
                    method.Invoke(behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    // An exception thrown inside a message is rethrown and stops the frame loop,
                    // so the run ends; Unity instead logs it and goes on with the other behaviours
                    // and later frames.
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }
    }
}
