/*
 * Holds a string that comes either from the serialized m_staticValue or from the resolver that
 * m_data describes, with WelviNoHolder doing the actual lookup. Only m_staticValue and m_data
 * persist. The other fields are per-instance caches that CanResolve fills.
 */
using System;
using System.Runtime.InteropServices;
using Moon.Extensions;
using UnityEngine;

namespace Moon
{
    [Serializable]
    public class MoonString : IWelviNo<string>, IWelviNo
    {
        [SerializeField] private string m_staticValue;
        [SerializeField] private WelviNoData m_data;
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<string> m_cachedProxyType;

        public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
        public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
        public bool IsStaticValue => m_data.IsStaticValue();
        /// <summary>
        /// CanResolve must run first. It writes the caches through ref parameters, while
        /// WelviNoHolder.Resolve only receives copies of them.
        /// </summary>
        public string Resolve([Optional] IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
        public string SafeResolve([Optional] IMoonResolverContext context) { TryResolve(out string value, context); return value; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
        public bool TryResolve(out string value, [Optional] IMoonResolverContext context) { value = default; return WelviNoHolder.TryResolve(this, ref value, context); }
        
        public void SetStaticValue(string newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
        public void SetValueInResolver(string newValue, [Optional] IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
        public WelviNoData GetTypeData() { return m_data; }
        /// <summary>
        /// Goes through SafeResolve rather than Resolve. The result starts as null and can remain
        /// null when resolution fails.
        /// </summary>
        public override string ToString() => SafeResolve();
    }
}
