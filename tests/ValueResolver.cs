using Moon;
using UnityEngine;
using Xunit;

// The tests share the console, the keyboard and the link caches
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A resolver on a component, as a game script would write one: gives Value, or hands out Proxy
public class ValueResolver : MonoBehaviour, IWelviNoEditableResolver
{
    public object Value;
    public object Proxy;
    public int ProxyRequests;

    public T ResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => (T)Value;
    public bool CanResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => Value is T;
    public bool IsWelviNoProxy<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => Proxy != null;
    public IWelviNo<T> GetProxyType<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) { ProxyRequests++; return (IWelviNo<T>)Proxy; }
    public void SetValueOnSource<T>(T value, IMoonResolverContext context, WelviNoExtraData resolverExtraData) => Value = value;

    public static ValueResolver Create(object value) { var resolver = new GameObject("Resolver").AddComponent<ValueResolver>(); resolver.Value = value; return resolver; }

    public static WelviNoData DataFor(Object resolverObject) => new WelviNoData { dataType = WelviNoData.DataType.AcessorResolver, UnityObjectRef = resolverObject };
}
