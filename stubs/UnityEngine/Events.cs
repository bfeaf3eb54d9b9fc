// Stand-in for Unity: UnityEngine.Events (UnityAction, UnityEvent).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        internal readonly List<Delegate> persistent = new List<Delegate>(); // 检视面板连的持久监听: 先于运行时的调用, RemoveAllListeners 不清, 实例化时随物体复制
        public void RemoveAllListeners() => calls.Clear();
        protected void Fire(params object[] args)
        {
            foreach (var d in persistent.Concat(calls).ToArray())
            {
                try { d.DynamicInvoke(args); }
                catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }
    }
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() => Fire();
    }
    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void Invoke(T0 arg0) => Fire(arg0);
    }
}
