using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
    /// <summary>
    /// Only fields marked SerializeField survive a save or reload. The flags, resolver and cached
    /// proxy below are not serialized, so they start false or null after every load.
    /// </summary>
    [Serializable]
    public class MoonShort : IWelviNo<short>, IWelviNo
    {
        [SerializeField] private short m_staticValue;
        /// <summary>
        /// Saved alongside m_staticValue, so both survive a reload even when only one of them is in
        /// use.
        /// </summary>
        [SerializeField] private WelviNoData m_data;
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<short> m_cachedProxyType;
        
        public bool IsCrossSceneReference { get; }
        public CrossSceneReferenceId CrossSceneReferenceId { get; }
        public bool IsStaticValue { get; }
        /// <summary>
        /// Context carries the Optional attribute, so callers may leave it out.
        /// </summary>
        public short Resolve([Optional] IMoonResolverContext context) { return default; }
        public short SafeResolve([Optional] IMoonResolverContext context) { return default; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return default; }
        public bool TryResolve(out short value, [Optional] IMoonResolverContext context) { value = default; return default;}
        
        public void SetStaticValue(short newValue){}
        public void SetValueInResolver(short newValue, [Optional] IMoonResolverContext context){}
        public WelviNoData GetTypeData() { return default; }
    }
}
