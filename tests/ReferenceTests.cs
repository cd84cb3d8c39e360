/*
 * Checks MoonReference, which holds a Unity object as a static value, a volatile value or a
 * resolver. It also checks the reference cache and the assignability cache. A reference set in no
 * way counts as resolvable but gives null. Destroyed objects read as null, and Copy makes a
 * separate reference whose later changes leave the source alone.
 */
using Moon;
using UnityEngine;
using Xunit;

public class ReferenceTests
{
    [Fact]
    public void DataProviderID_numbers_are_the_ones_its_comments_state()
    {
        // Pins each number exactly. DashableSwitchLogic and DashableSwitchAnimator share 249, so
        // turning 249 back into a name gives only one of the two.
        Assert.Equal(1, (int)DataProviderID.GameObjectDataProvider);
        Assert.Equal(2, (int)DataProviderID.DataProviderTest);
        Assert.Equal(5, (int)DataProviderID.Blackboard);
        Assert.Equal(15, (int)DataProviderID.Entity);
        Assert.Equal(67, (int)DataProviderID.BombableSolidWallEntity);
        Assert.Equal(68, (int)DataProviderID.SpikeSlugHorizontalKickbackBehaviour);
        Assert.Equal(69, (int)DataProviderID.SeinPlatformMovement);
        Assert.Equal(154, (int)DataProviderID.SeinChakramSpell);
        Assert.Equal(156, (int)DataProviderID.CartographerEntity);
        Assert.Equal(249, (int)DataProviderID.DashableSwitchLogic);
        Assert.Equal(249, (int)DataProviderID.DashableSwitchAnimator);
        Assert.Equal(266, (int)DataProviderID.CurrentCameraTransformProvider);
        Assert.Equal(1000, (int)DataProviderID.ForsakenHeroWeaponView);
        Assert.Equal(1071, (int)DataProviderID.ForsakenCreepHeartView);
    }

    [Fact]
    public void A_static_reference_gives_its_object_and_none_gives_null()
    {
        var target = new GameObject("Target");
        var reference = new MoonReference<GameObject>();
        // An unset reference is resolvable and resolves to null. TryResolve is therefore true
        // here, and SafeResolve gives null without throwing.
        Assert.True(reference.TryResolve(out var nothing));
        Assert.Null(nothing);
        Assert.Null(reference.SafeResolve());

        reference.SetStaticValue(target);
        Assert.True(reference.IsStaticValue);
        Assert.True(reference.CanResolve());
        Assert.Same(target, reference.Resolve());
        Assert.Same(target, reference.SafeResolve());

        var other = new GameObject("Other");
        reference.SetStaticValue(other);
        Assert.Same(other, reference.SafeResolve());
    }

    [Fact]
    public void A_volatile_value_is_given_until_it_is_destroyed()
    {
        var target = new GameObject("Volatile");
        var reference = new MoonReference<GameObject>();
        // A volatile value follows Unity's null rule: once the object is destroyed, Resolve gives
        // null instead of throwing.
        reference.SetVolatileValue(target);
        Assert.Same(target, reference.Resolve());
        Assert.True(reference.TryResolve(out var value));
        Assert.Same(target, value);

        Object.Destroy(target);
        Assert.Null(reference.Resolve());
        reference.TryResolve(out value);
        Assert.Null(value);
    }

    [Fact]
    public void SetResolver_reads_through_the_resolver_and_Copy_keeps_it()
    {
        var target = new GameObject("Resolved");
        var resolver = ValueResolver.Create(target);
        var reference = new MoonReference<GameObject>();
        reference.SetResolver(resolver, resolver);
        Assert.False(reference.IsStaticValue);
        Assert.Same(target, reference.Resolve());
        Assert.Same(target, reference.SafeResolve());

        var next = ValueResolver.Create(new GameObject("Next"));
        reference.SetResolver(next, next);
        Assert.Same(next.Value, reference.SafeResolve());
        // A resolver with no value makes SafeResolve throw and CanResolve false. A static value
        // makes the reference resolvable again, and SetResolver then puts the first resolver back.
        var empty = ValueResolver.Create(null);
        reference.SetResolver(empty, empty);
        Assert.Throws<System.Exception>(() => reference.SafeResolve());
        Assert.False(reference.CanResolve());
        reference.SetStaticValue(target);
        Assert.True(reference.CanResolve());
        reference.SetResolver(resolver, resolver);

        // Changing the copy's static value leaves the original still reading target, so the two do
        // not share state.
        var copy = reference.Copy();
        Assert.Same(target, copy.Resolve());
        copy.SetStaticValue(new GameObject("Other"));
        Assert.Same(target, reference.Resolve());
    }

    [Fact]
    public void MoonReferenceCache_resolves_again_only_for_another_reference_or_a_destroyed_object()
    {
        var first = new GameObject("First");
        var second = new GameObject("Second");
        var reference = new MoonReference<GameObject>();
        reference.SetStaticValue(first);
        var cache = new MoonReferenceCache<GameObject>();
        // The cache keeps first for the same reference even after that reference gives second. It
        // asks again only once the cached object is destroyed, and then gets second.
        Assert.Same(first, cache.GetValue(reference));

        reference.SetStaticValue(second);
        Assert.Same(first, cache.GetValue(reference));
        Object.Destroy(first);
        Assert.Same(second, cache.GetValue(reference));

        // A different reference is resolved anew. It holds first, which is already destroyed, so
        // the result is null.
        var other = new MoonReference<GameObject>();
        other.SetStaticValue(first);
        Assert.Null(cache.GetValue(other));
    }

    [Fact]
    public void AssignableCache_tells_whether_one_type_assigns_to_another()
    {
        // The first type argument is the source: a class assigns to its interface or base class,
        // but an interface does not assign to an implementing class.
        Assert.True(AssignableCache<InterfaceTest, ITestInterface>.IsAssignable);
        Assert.True(AssignableCache<DataProviderTest, MonoBehaviour>.IsAssignable);
        Assert.False(AssignableCache<ITestInterface, InterfaceTest>.IsAssignable);
    }
}
