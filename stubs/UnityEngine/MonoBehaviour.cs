// Stand-in for UnityEngine.MonoBehaviour: the base of scripted components. Its messages (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable, OnDestroy, OnApplication*) are found by reflection and called by the player loop;
// coroutines and Invoke run on the loop's frames.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enableSent;

        public bool useGUILayout { get; set; } = true;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (ReferenceEquals(owner, null) || !owner.activeInHierarchy || destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return CoroutineRunner.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = MessageTable.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)method.Invoke(this, value == null ? null : new[] { value });
            if (ReferenceEquals(owner, null) || !owner.activeInHierarchy || destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return CoroutineRunner.Start(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            CoroutineRunner.Stop(this, c => c.root == routine);
        }

        public void StopCoroutine(string methodName)
        {
            CoroutineRunner.Stop(this, c => c.methodName == methodName);
        }

        public void StopCoroutine(Coroutine routine)
        {
            CoroutineRunner.Stop(this, c => ReferenceEquals(c, routine));
        }

        public void StopAllCoroutines()
        {
            CoroutineRunner.Stop(this, c => true);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.ScheduleInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.ScheduleInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            PlayerLoop.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
