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
        /// Resolves again only for another reference, or when the cached object is gone.
        /// </summary>
        public T GetValue(MoonReference<T> moonRef)
        {
            if (moonRef != m_moonRef || m_resolvedRef == null || m_resolvedRef is Object resolvedObject && resolvedObject == null)
            {
                m_moonRef = moonRef;
                m_resolvedRef = moonRef?.SafeResolve();
            }
            return m_resolvedRef;
        }
    }
}
