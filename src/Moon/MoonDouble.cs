/*
 * Provides a double that is taken either from the serialized m_staticValue or from a resolver
 * selected by the serialized WelviNoData. WelviNoHolder does the resolving and receives the cache
 * fields by reference so it can fill them. CanResolve fills them, which is why Resolve and
 * SetValueInResolver call it first. SetStaticValue resets the data to WelviNoData.Default and
 * clears the initialized flag.
 */
using System;
using System.Runtime.InteropServices;
using Moon.Extensions;
using UnityEngine;

namespace Moon 
{
    [Serializable]
    public class MoonDouble : IWelviNo<double>, IWelviNo 
    {
        [SerializeField] 
        private double m_staticValue;
        
        [SerializeField] 
        private WelviNoData m_data;
        
        /// <summary>
        /// Not saved by Unity, since they have no SerializeField; after loading they stay false or
        /// null until CanResolve runs.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        
        private IWelviNoResolver m_resolver;
        private IWelviNo<double> m_cachedProxyType;
        
        public bool IsCrossSceneReference 
        {
            get { return m_data.IsCrossSceneReference(); }
        }
        
        public CrossSceneReferenceId CrossSceneReferenceId 
        {
            get { return m_data.GetCrossSceneReferenceId(); }
        }
        
        public bool IsStaticValue 
        {
            get { return m_data.IsStaticValue(); }
        }
        
        public double Resolve([Optional] IMoonResolverContext context) 
        {
            // Fills the cached resolver state used on the next line; whether resolution is
            // possible is not checked here.
            CanResolve(context);
            return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context);
        }
        
        public double SafeResolve([Optional] IMoonResolverContext context) 
        {
            // Returns 0.0 on failure, which cannot be told apart from a resolved 0.0; call
            // TryResolve when the difference matters.
            TryResolve(out double value, context);
            return value;
        }
        
        /// <summary>
        /// False when neither the static value nor a resolver can give a value, matching TryResolve.
        /// </summary>
        public bool CanResolve([Optional] IMoonResolverContext context) 
        {
            return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context);
        }
        
        /// <summary>
        /// When nothing resolves, sets value to 0.0 and returns false, so callers must check the result before
        /// using value.
        /// </summary>
        public bool TryResolve(out double value, [Optional] IMoonResolverContext context) 
        {
            value = default(double);
            return WelviNoHolder.TryResolve(this, ref value, context);
        }
        
        public void SetStaticValue(double newValue) 
        {
            m_staticValue = newValue;
            m_data = WelviNoData.Default;
            // Without this reset the cache could still describe the data that existed before
            // WelviNoData.Default replaced it.
            m_isInitialized = false;
        }
        
        public void SetValueInResolver(double newValue, [Optional] IMoonResolverContext context) 
        {
            // Loads m_resolver first; the write below is skipped when the resolver is null or is
            // not an IWelviNoEditableResolver.
            CanResolve(context);
            (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData);
        }
        
        public WelviNoData GetTypeData() 
        {
            return m_data;
        }
    }
}
