/*
 * Wraps a Vector3 that is either stored inline or resolved on demand through WelviNoHolder. Unlike
 * the other wrappers, it can also be pointed at a resolver directly from code. SetResolver and
 * SetStaticValue both rewrite m_data and clear m_isInitialized, so the cached resolver state is
 * rebuilt on the next CanResolve.
 */
using System;
using System.Runtime.InteropServices;
using Moon.Extensions;
using UnityEngine;

namespace Moon
{
    [Serializable]
    public class MoonVector3 : IWelviNo<Vector3>, IWelviNo
    {
        [SerializeField] private Vector3 m_staticValue;
        [SerializeField] private WelviNoData m_data;
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        private IWelviNoResolver m_resolver;
        private IWelviNo<Vector3> m_cachedProxyType;

        public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
        public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
        public bool IsStaticValue => m_data.IsStaticValue();
        public Vector3 Resolve([Optional] IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
        public Vector3 SafeResolve([Optional] IMoonResolverContext context) { TryResolve(out Vector3 value, context); return value; }
        public bool CanResolve([Optional] IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
        public bool TryResolve(out Vector3 value, [Optional] IMoonResolverContext context) { value = default; return WelviNoHolder.TryResolve(this, ref value, context); }
        
        public void SetStaticValue(Vector3 newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
        public void SetValueInResolver(Vector3 newValue, [Optional] IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
        public WelviNoData GetTypeData() { return m_data; }
        /// <summary>
        /// Formats SafeResolve's result, whose starting value is the zero vector if TryResolve
        /// leaves it unchanged.
        /// </summary>
        public override string ToString() => SafeResolve().ToString();
        /// <summary>
        /// Builds m_data of type AcessorResolver around resolverObject and sets IntExtraData
        /// through a nested initializer on the new instance's ExtraData. Because m_isInitialized is
        /// cleared and CanResolve takes m_resolver by ref, the next CanResolve call may replace the
        /// resolver assigned here.
        /// </summary>
        public void SetResolver(IWelviNoResolver newResolver, UnityEngine.Object resolverObject, int intExtraData) { m_resolver = newResolver; m_data = new WelviNoData { dataType = WelviNoData.DataType.AcessorResolver, UnityObjectRef = resolverObject, ExtraData = { IntExtraData = intExtraData } }; m_isInitialized = false; }
    }
}
