/*
 * Wraps a short that is either stored inline in m_staticValue or fetched through a resolver
 * described by m_data, with WelviNoHolder doing the work. CanResolve fills the cached flags,
 * resolver and proxy through ref parameters. Resolve and SetValueInResolver call CanResolve first,
 * so those caches are current before they are read.
 */
using System;
using System.Runtime.InteropServices;
using Moon.Extensions;
using UnityEngine;

namespace Moon
{
    [Serializable]
    public class MoonShort : IWelviNo<short>, IWelviNo
    {
        [SerializeField] private short m_staticValue;
        [SerializeField] private WelviNoData m_data;
        /// <summary>
        /// These cache fields lack SerializeField, so after Unity deserializes the object they
        /// start false or null until CanResolve fills them.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<short> m_cachedProxyType;
        
        public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
        public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
        public bool IsStaticValue => m_data.IsStaticValue();
        public short Resolve([Optional] IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
        /// <summary>
        /// Ignores TryResolve's bool result. The value starts as default before the holder call, so
        /// a failed resolve can return 0.
        /// </summary>
        public short SafeResolve([Optional] IMoonResolverContext context) { TryResolve(out short value, context); return value; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
        public bool TryResolve(out short value, [Optional] IMoonResolverContext context) { value = default; return WelviNoHolder.TryResolve(this, ref value, context); }
        
        public void SetStaticValue(short newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
        public void SetValueInResolver(short newValue, [Optional] IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
        public WelviNoData GetTypeData() { return m_data; }
    }
}
