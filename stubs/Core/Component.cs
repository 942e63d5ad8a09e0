// Stand-in for the engine's Component, Behaviour and MonoBehaviour: plain versions written from what src/ calls.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        /// <summary>
        /// An undefined tag simply compares unequal here, while Unity reports that the tag is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);

        // Hooks for the other stand-in components, run by the frame loop.
        internal virtual void EngineFixedUpdate(float dt) { }
        internal virtual void EngineUpdate(float dt, float unscaledDt) { }
        internal virtual void EngineOnAdded() { }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && !destroyed && this is MonoBehaviour && gameObject.activeInHierarchy) EngineHost.Message(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            EngineHost.invokes.Add(new EngineHost.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => CancelInvoke(null);
        public void CancelInvoke(string methodName)
        {
            foreach (var i in EngineHost.invokes.ToArray())
                if (ReferenceEquals(i.target, this) && (methodName == null || i.method == methodName)) EngineHost.Cancel(i);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!"); return null; }
            var c = new Coroutine { owner = this };
            c.stack.Push(routine);
            EngineHost.coroutines.Add(c);
            EngineHost.Step(c);
            return c;
        }
        public void StopAllCoroutines() { foreach (Coroutine c in EngineHost.coroutines.ToArray()) if (ReferenceEquals(c.owner, this)) EngineHost.Stop(c); }
    }
}
