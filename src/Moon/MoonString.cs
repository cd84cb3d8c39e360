using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
    /// <summary>
    /// Same layout as MoonShort. m_staticValue is a reference type and can be null, including when
    /// it is deserialized.
    /// </summary>
    [Serializable]
    public class MoonString : IWelviNo<string>, IWelviNo
    {
        [SerializeField] private string m_staticValue;
        [SerializeField] private WelviNoData m_data;
        /// <summary>
        /// Not serialized, so this is false again after each load. The resolver and proxy fields
        /// below are likewise null after a reload.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<string> m_cachedProxyType;

        public bool IsCrossSceneReference { get; }
        public CrossSceneReferenceId CrossSceneReferenceId { get; }
        public bool IsStaticValue { get; }
        /// <summary>
        /// The string result may be null, unlike the struct-typed wrappers, which always return a
        /// value.
        /// </summary>
        public string Resolve([Optional] IMoonResolverContext context) { return default; }
        public string SafeResolve([Optional] IMoonResolverContext context) { return default; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return default; }
        public bool TryResolve(out string value, [Optional] IMoonResolverContext context) { value = default; return default;}
        
        public void SetStaticValue(string newValue){}
        public void SetValueInResolver(string newValue, [Optional] IMoonResolverContext context){}
        public WelviNoData GetTypeData() { return default; }
    }
}
