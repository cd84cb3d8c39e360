using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
    /// <summary>
    /// Vector4 variant. It has the same serialized pair as the other wrappers: a static value plus
    /// WelviNoData.
    /// </summary>
    [Serializable]
    public class MoonVector4 : IWelviNo<Vector4>, IWelviNo
    {
        [SerializeField] private Vector4 m_staticValue;
        [SerializeField] private WelviNoData m_data;
        /// <summary>
        /// Runtime-only state. Because these fields are not serialized, they return to false or
        /// null after deserialization.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<Vector4> m_cachedProxyType;

        public bool IsCrossSceneReference { get; }
        public CrossSceneReferenceId CrossSceneReferenceId { get; }
        public bool IsStaticValue { get; }
        /// <summary>
        /// Context may be omitted. The returned Vector4 is a copy.
        /// </summary>
        public Vector4 Resolve([Optional] IMoonResolverContext context) { return default; }
        public Vector4 SafeResolve([Optional] IMoonResolverContext context) { return default; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return default; }
        public bool TryResolve(out Vector4 value, [Optional] IMoonResolverContext context) { value = default; return default;}
        
        public void SetStaticValue(Vector4 newValue){}
        public void SetValueInResolver(Vector4 newValue, [Optional] IMoonResolverContext context){}
        public WelviNoData GetTypeData() { return default; }
    }
}
