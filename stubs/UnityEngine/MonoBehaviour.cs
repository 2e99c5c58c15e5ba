// Stands in for Unity's script host: MonoBehaviour, coroutines and the engine's frame loop.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator _routine) => Engine.StartCoroutine(_routine);

        public void StopCoroutine(Coroutine _coroutine) => _coroutine.done = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal bool done;
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    public static class Engine
    {
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void Start(params MonoBehaviour[] _scripts)
        {
            foreach (string message in new[] { "Awake", "Start" })
            {
                foreach (MonoBehaviour script in _scripts)
                {
                    script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
                }
            }
        }

        public static void Frame()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                object awaited = coroutine.routine.Current;
                if (!coroutine.done && !(awaited is Coroutine { done: false } || awaited is AsyncOperation { isDone: false }))
                {
                    MoveOn(coroutine);
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.done);
        }

        public static void Run()
        {
            while (coroutines.Count > 0)
            {
                Frame();
            }
        }

        internal static Coroutine StartCoroutine(IEnumerator _routine)
        {
            Coroutine coroutine = new Coroutine { routine = _routine };
            coroutines.Add(coroutine);
            MoveOn(coroutine);
            return coroutine;
        }

        static void MoveOn(Coroutine _coroutine)
        {
            try
            {
                _coroutine.done = !_coroutine.routine.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.Log(exception);
                _coroutine.done = true;
            }
        }
    }
}
