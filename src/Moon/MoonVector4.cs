/*
 * Holds a Vector4 that comes either from the serialized static value or from a resolver named by
 * m_data, delegating the lookup to WelviNoHolder. CanResolve lazily fills the non-serialized
 * caches. Resolve and SetValueInResolver invoke CanResolve before reading those caches.
 */
using System;
using System.Runtime.InteropServices;
using Moon.Extensions;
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
        /// These are runtime caches that are not serialized. CanResolve rebuilds them whenever
        /// m_isInitialized is false.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<Vector4> m_cachedProxyType;

        public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
        public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
        public bool IsStaticValue => m_data.IsStaticValue();
        public Vector4 Resolve([Optional] IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
        public Vector4 SafeResolve([Optional] IMoonResolverContext context) { TryResolve(out Vector4 value, context); return value; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
        /// <summary>
        /// value is reset to default before the holder call. The holder receives it by ref together
        /// with this wrapper instance rather than its individual fields.
        /// </summary>
        public bool TryResolve(out Vector4 value, [Optional] IMoonResolverContext context) { value = default; return WelviNoHolder.TryResolve(this, ref value, context); }
        
        public void SetStaticValue(Vector4 newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
        public void SetValueInResolver(Vector4 newValue, [Optional] IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
        /// <summary>
        /// Returns the serialized data as stored, without running CanResolve.
        /// </summary>
        public WelviNoData GetTypeData() { return m_data; }
    }
}
