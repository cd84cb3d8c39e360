/*
 * Checks the value holders (MoonInt, MoonString, MoonVector3 and the rest) through their three
 * sources: a fixed static value, a resolver set on them, and a proxy that a resolver hands out. It
 * also pins how each read fails. Resolve throws an InvalidOperationException, while TryResolve and
 * SafeResolve give the type's default.
 */
using System;
using Moon;
using UnityEngine;
using Xunit;

public class HolderTests
{
    [Fact]
    public void Holders_give_their_fixed_value()
    {
        var number = new MoonInt();
        number.SetStaticValue(5);
        var text = new MoonString();
        text.SetStaticValue("five");
        var vector = new MoonVector3();
        vector.SetStaticValue(new Vector3(1, 2, 3));
        var flag = new MoonBool();
        flag.SetStaticValue(true);

        Assert.Equal(5, number.Resolve());
        Assert.True(number.IsStaticValue);
        Assert.True(number.CanResolve());
        Assert.Equal("five", text.SafeResolve());
        Assert.True(vector.TryResolve(out var value));
        Assert.Equal(3, value.z);
        Assert.True(flag.Resolve());
        // Untouched data means static, as after loading a scene
        Assert.Equal(2.5, Scene.Holder<MoonDouble>(2.5, default).Resolve());
    }

    [Fact]
    public void SetStaticValue_replaces_a_resolver()
    {
        var vector = new MoonVector3();
        var resolver = ValueResolver.Create(new Vector3(7, 0, 0));
        vector.SetResolver(resolver, null, 0);
        Assert.Equal(7, vector.Resolve().x);

        // A later SetStaticValue wins over the resolver and makes the holder static again.
        vector.SetStaticValue(new Vector3(9, 0, 0));
        Assert.Equal(9, vector.Resolve().x);
        Assert.True(vector.IsStaticValue);
    }

    [Fact]
    public void A_holder_with_nothing_to_resolve_from_gives_default()
    {
        // The data names a GameObject with no resolver, so the fixed 4 is not used. Every read
        // reports failure, and the error message names AcessorResolver.
        var holder = Scene.Holder<MoonInt>(4, ValueResolver.DataFor(new GameObject("No resolver")));

        Assert.False(holder.CanResolve());
        Assert.False(holder.TryResolve(out var value));
        Assert.Equal(0, value);
        Assert.Equal(0, holder.SafeResolve());
        var error = Assert.Throws<InvalidOperationException>(() => holder.Resolve());
        Assert.Contains("AcessorResolver", error.Message);
    }

    [Fact]
    public void A_proxy_from_the_resolver_is_used_and_kept()
    {
        var resolver = ValueResolver.Create(1);
        var proxy = new MoonInt();
        proxy.SetStaticValue(42);
        resolver.Proxy = proxy;
        var holder = Scene.Holder<MoonInt>(null, ValueResolver.DataFor(resolver));

        Assert.Equal(42, holder.Resolve());
        Assert.Equal(42, holder.SafeResolve());
        // ProxyRequests is still 1 after two reads, so the proxy is asked for once and then kept.
        Assert.Equal(1, resolver.ProxyRequests);
    }

    [Fact]
    public void SetValueInResolver_writes_to_the_resolver_and_leaves_the_static_value()
    {
        var resolver = ValueResolver.Create(1);
        // Writing through a linked holder sets the resolver's value to 8. On a static holder the
        // write changes nothing, and 3 stays.
        var linked = Scene.Holder<MoonInt>(3, ValueResolver.DataFor(resolver));
        linked.SetValueInResolver(8);
        Assert.Equal(8, resolver.Value);
        Assert.Equal(8, linked.Resolve());

        var fixedValue = new MoonInt();
        fixedValue.SetStaticValue(3);
        fixedValue.SetValueInResolver(8);
        Assert.Equal(3, fixedValue.Resolve());
    }
}
