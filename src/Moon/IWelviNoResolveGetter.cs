/*
 * Contract for looking up the resolver that handles a given value type.
 */
using UnityEngine;

namespace Moon
{
    public interface IWelviNoResolveGetter
    {
        [GenerateAOTData]
        IWelviNoResolver GetResolverForType<T>();
    }
}
