using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
    /// <summary>
    /// The Vector2 static value is a struct, so this wrapper stores and returns copies of it, never
    /// a shared instance.
    /// </summary>
    [Serializable]
    public class MoonVector2 : IWelviNo<Vector2>, IWelviNo
    {
        [SerializeField] private Vector2 m_staticValue;
        [SerializeField] private WelviNoData m_data;
        /// <summary>
        /// Runtime-only state. Unity does not serialize these private fields or the interface-typed
        /// resolver, so they reset on load.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<Vector2> m_cachedProxyType;

        public bool IsCrossSceneReference { get; }
        public CrossSceneReferenceId CrossSceneReferenceId { get; }
        public bool IsStaticValue { get; }
        /// <summary>
        /// Context is optional. The result is a Vector2 copy, so changing it does not alter the
        /// stored value.
        /// </summary>
        public Vector2 Resolve([Optional] IMoonResolverContext context) { return default; }
        public Vector2 SafeResolve([Optional] IMoonResolverContext context) { return default; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return default; }
        public bool TryResolve(out Vector2 value, [Optional] IMoonResolverContext context) { value = default; return default;}
        
        public void SetStaticValue(Vector2 newValue){}
        public void SetValueInResolver(Vector2 newValue, [Optional] IMoonResolverContext context){}
        public WelviNoData GetTypeData() { return default; }
    }
}
