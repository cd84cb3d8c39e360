/*
 * Stores a Vector2 either inline or as a reference resolved through WelviNoHolder, following the
 * same static-value-or-resolver pattern as the other wrappers. Resolve, CanResolve, TryResolve and
 * SafeResolve all route into WelviNoHolder. CanResolve acts as the lazy initializer for the cached
 * resolver state.
 */
using System;
using System.Runtime.InteropServices;
using Moon.Extensions;
using UnityEngine;

namespace Moon
{
    [Serializable]
    public class MoonVector2 : IWelviNo<Vector2>, IWelviNo
    {
        [SerializeField] private Vector2 m_staticValue;
        [SerializeField] private WelviNoData m_data;
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<Vector2> m_cachedProxyType;

        public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
        public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
        public bool IsStaticValue => m_data.IsStaticValue();
        public Vector2 Resolve([Optional] IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
        public Vector2 SafeResolve([Optional] IMoonResolverContext context) { TryResolve(out Vector2 value, context); return value; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
        public bool TryResolve(out Vector2 value, [Optional] IMoonResolverContext context) { value = default; return WelviNoHolder.TryResolve(this, ref value, context); }
        
        /// <summary>
        /// Replaces m_data with WelviNoData.Default and clears m_isInitialized. The next CanResolve
        /// then recomputes m_isStatic and the resolver instead of reusing stale caches.
        /// </summary>
        public void SetStaticValue(Vector2 newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
        /// <summary>
        /// If the cached resolver is null or is not an IWelviNoEditableResolver, the write is
        /// silently skipped.
        /// </summary>
        public void SetValueInResolver(Vector2 newValue, [Optional] IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
        public WelviNoData GetTypeData() { return m_data; }
    }
}
