using UnityEngine;

namespace Moon
{
    // Resolvers access the assets values, using the WelviNoData
    public interface IWelviNoResolver
    {
        [GenerateAOTData]
        T ResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData);

        [GenerateAOTData]
        bool CanResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData);

        /// <summary>
        /// A proxy resolver hands back another IWelviNo through GetProxyType instead of a value.
        /// </summary>
        bool IsWelviNoProxy<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData);

        IWelviNo<T> GetProxyType<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData);
    }
}
