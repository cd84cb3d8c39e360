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
    public class MoonChar : IWelviNo<char>, IWelviNo 
    {
        /// <summary>
        /// Marked for serialization so the fixed value set in the editor survives save and reload.
        /// </summary>
        [SerializeField] 
        private char m_staticValue;
        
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
        private IWelviNo<char> m_cachedProxyType;
        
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
        
        public char Resolve([Optional] IMoonResolverContext context) 
        {
            return default;
        }
        
        public char SafeResolve([Optional] IMoonResolverContext context) 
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
        /// Always sets value to '\0' and returns false, so callers must check the result before
        /// using value.
        /// </summary>
        public bool TryResolve(out char value, [Optional] IMoonResolverContext context) 
        {
            value = default(char);
            return false;
        }
        
        public void SetStaticValue(char newValue) 
        {
        }
        
        public void SetValueInResolver(char newValue, [Optional] IMoonResolverContext context) 
        {
        }
        
        public WelviNoData GetTypeData() 
        {
            return default;
        }
    }
}
