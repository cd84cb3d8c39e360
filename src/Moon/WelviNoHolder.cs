using System;
using Moon.Extensions;

namespace Moon
{
    // The steps that every holder (MoonBool ... MoonQuaternion, MoonReference) shares; each holder hands in its own fields
    internal static class WelviNoHolder
    {
        // Fills the holder's runtime state on first use and says whether it can resolve
        internal static bool CanResolve<T>(WelviNoData data, ref bool isInitialized, ref bool isStatic, ref bool canResolve, ref IWelviNoResolver resolver, ref IWelviNo<T> cachedProxyType, IMoonResolverContext context)
        {
            if (isInitialized) return canResolve;
            isStatic = data.IsStaticValue();
            resolver ??= FindResolver<T>(data); // a resolver handed in through SetResolver is kept
            var hasResolver = !isStatic && resolver != null;
            cachedProxyType = hasResolver && resolver.IsWelviNoProxy<T>(context, data.ExtraData) ? resolver.GetProxyType<T>(context, data.ExtraData) : null;
            canResolve = isStatic || (cachedProxyType != null ? cachedProxyType.CanResolve(context) : hasResolver && resolver.CanResolveSource<T>(context, data.ExtraData));
            isInitialized = true;
            return canResolve;
        }

        internal static T Resolve<T>(T staticValue, WelviNoData data, bool isStatic, IWelviNoResolver resolver, IWelviNo<T> cachedProxyType, IMoonResolverContext context)
        {
            if (isStatic) return staticValue;
            if (cachedProxyType != null) return cachedProxyType.Resolve(context);
            if (resolver == null) throw new InvalidOperationException("Nothing to resolve moon type from \n" + data.ToDataString());
            return resolver.ResolveSource<T>(context, data.ExtraData);
        }

        // Never throws: value is only set when the holder resolves
        internal static bool TryResolve<T>(IWelviNo<T> holder, ref T value, IMoonResolverContext context)
        {
            try
            {
                if (!holder.CanResolve(context)) return false;
                value = holder.Resolve(context);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // The resolver sits on the data's object: asked for type T, or the object itself
        private static IWelviNoResolver FindResolver<T>(WelviNoData data)
        {
            if (data.dataType != WelviNoData.DataType.AcessorResolver || data.UnityObjectRef == null) return null;
            return data.UnityObjectRef is IWelviNoResolveGetter getter ? getter.GetResolverForType<T>() : data.UnityObjectRef as IWelviNoResolver;
        }
    }
}
