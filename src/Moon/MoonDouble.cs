using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon 
{
    /// <summary>
    /// Serializable lets Unity store this holder inline inside whatever component or asset declares
    /// it.
    /// </summary>
    [Serializable]
    public class MoonDouble : IWelviNo<double>, IWelviNo 
    {
        /// <summary>
        /// Marked for serialization so the fixed value set in the editor survives save and reload.
        /// </summary>
        [SerializeField] 
        private double m_staticValue;
        
        [SerializeField] 
        private WelviNoData m_data;
        
        /// <summary>
        /// These private fields have no SerializeField, so Unity does not persist them and they
        /// reset to false or null on each load.
        /// </summary>
        private bool m_isInitialized;
        private bool m_isStatic;
        private bool m_canResolve;
        
        private IWelviNoResolver m_resolver;
        private IWelviNo<double> m_cachedProxyType;
        
        public bool IsCrossSceneReference 
        {
            get { return false; }
        }
        
        public CrossSceneReferenceId CrossSceneReferenceId 
        {
            get { return default; }
        }
        
        public bool IsStaticValue 
        {
            get { return false; }
        }
        
        public double Resolve([Optional] IMoonResolverContext context) 
        {
            return default;
        }
        
        public double SafeResolve([Optional] IMoonResolverContext context) 
        {
            return default;
        }
        
        /// <summary>
        /// Always false here, matching TryResolve.
        /// </summary>
        public bool CanResolve([Optional] IMoonResolverContext context) 
        {
            return false;
        }
        
        /// <summary>
        /// Always sets value to 0.0 and returns false, so callers must check the result before
        /// using value.
        /// </summary>
        public bool TryResolve(out double value, [Optional] IMoonResolverContext context) 
        {
            value = default(double);
            return false;
        }
        
        public void SetStaticValue(double newValue) 
        {
        }
        
        public void SetValueInResolver(double newValue, [Optional] IMoonResolverContext context) 
        {
        }
        
        public WelviNoData GetTypeData() 
        {
            return default;
        }
    }
}
