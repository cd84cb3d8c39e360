using UnityEngine;

namespace Moon
{
    // resolver that also supports a setter
    public interface IWelviNoEditableResolver : IWelviNoResolver
    {
        /// <summary>
        /// Generic methods are marked for AOT data, since IL2CPP needs the generic instantiations
        /// ahead of time.
        /// </summary>
        [GenerateAOTData]
        void SetValueOnSource<T>(T value, IMoonResolverContext context, WelviNoExtraData resolverExtraData);
    }
}
