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
    public class MoonColor32 : IWelviNo<Color32>, IWelviNo 
    {
        /// <summary>
        /// Marked for serialization so the fixed color set in the editor survives save and reload.
        /// </summary>
        [SerializeField] 
        private Color32 m_staticValue;
        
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
        private IWelviNo<Color32> m_cachedProxyType;
        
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
        
        public Color32 Resolve([Optional] IMoonResolverContext context) 
        {
            return default;
        }
        
        public Color32 SafeResolve([Optional] IMoonResolverContext context) 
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
        /// Always sets value to all four bytes 0, which is transparent black, and returns false, so
        /// callers must check the result first.
        /// </summary>
        public bool TryResolve(out Color32 value, [Optional] IMoonResolverContext context) 
        {
            value = default(Color32);
            return false;
        }
        
        public void SetStaticValue(Color32 newValue) 
        {
        }
        
        public void SetValueInResolver(Color32 newValue, [Optional] IMoonResolverContext context) 
        {
        }
        
        public WelviNoData GetTypeData() 
        {
            return default;
        }
    }
}
