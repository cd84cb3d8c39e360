using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
    /// <summary>
    /// Vector3 variant. This is the only wrapper here that exposes SetResolver, so its resolver can
    /// be replaced after creation.
    /// </summary>
    [Serializable]
    public class MoonVector3 : IWelviNo<Vector3>, IWelviNo
    {
        [SerializeField] private Vector3 m_staticValue;
        [SerializeField] private WelviNoData m_data;
        /// <summary>
        /// These fields are not serialized, so a resolver set through SetResolver does not survive
        /// a reload.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<Vector3> m_cachedProxyType;

        public bool IsCrossSceneReference { get; }
        public CrossSceneReferenceId CrossSceneReferenceId { get; }
        public bool IsStaticValue { get; }
        public Vector3 Resolve([Optional] IMoonResolverContext context) { return default; }
        public Vector3 SafeResolve([Optional] IMoonResolverContext context) { return default; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return default; }
        public bool TryResolve(out Vector3 value, [Optional] IMoonResolverContext context) { value = default; return default;}
        
        public void SetStaticValue(Vector3 newValue){}
        public void SetValueInResolver(Vector3 newValue, [Optional] IMoonResolverContext context){}
        public WelviNoData GetTypeData() { return default; }
        /// <summary>
        /// The resolverObject and intExtraData arguments sit beside the resolver, which Unity
        /// cannot serialize itself because it is interface-typed.
        /// </summary>
        public void SetResolver(IWelviNoResolver newResolver, UnityEngine.Object resolverObject, int intExtraData){}
    }
}
