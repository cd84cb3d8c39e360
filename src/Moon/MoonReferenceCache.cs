using UnityEngine;

namespace Moon
{
    public class MoonReferenceCache<T> where T : class
    {
        private MoonReference<T> m_moonRef;
        private T m_resolvedRef;
        private bool m_alwaysResolveOnEditor;

        /// <summary>
        /// Returns T, which the class constraint lets be null, so callers must check.
        /// </summary>
        public T GetValue(MoonReference<T> moonRef)
        {
            return null;
        }
    }
}
