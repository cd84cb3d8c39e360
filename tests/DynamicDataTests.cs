/*
 * Checks the dynamic data link layer. It covers the class and member ids given to exported types,
 * and which methods may be linked at all. It builds runtime links from serialized target and
 * member data. It also checks the resolver that maps guids to links. Some tests reach private
 * state through reflection: Items reads and writes DynamicDataResolver's private
 * SerializedDataItems list, so a resolver can be filled or copied by hand. One test also puts a
 * resolver into a provider's private m_dataResolver field.
 */
using System.Collections.Generic;
using System.Reflection;
using Moon;
using UnityEngine;
using Xunit;

public class DynamicDataTests
{
    /// <summary>
    /// Reaches the provider behind a tester through the int holder's type data. Its UnityObjectRef
    /// is cast to DataProviderTest, so the cast throws if that holder points at an object of
    /// another type.
    /// </summary>
    static DataProviderTest ProviderOf(ReferenceTester tester) => (DataProviderTest)tester.IntValueDataProvider.GetTypeData().UnityObjectRef;

    /// <summary>
    /// Serializes a link to the first member found under that name on the target's runtime type. An
    /// unknown name throws IndexOutOfRangeException, since GetMember then returns an empty array.
    /// </summary>
    static DynamicDataLinkSerializedData Serialized(Object target, string member) => new DynamicDataLinkSerializedData(target, target.GetType().GetMember(member)[0]);

    /// <summary>
    /// GetField gives null when no such non-public instance field exists, and every SetValue or
    /// GetValue below would then throw.
    /// </summary>
    static readonly FieldInfo Items = typeof(DynamicDataResolver).GetField("SerializedDataItems", BindingFlags.Instance | BindingFlags.NonPublic);

    [Fact]
    public void Export_classes_and_members_carry_their_ids()
    {
        // Ids per these asserts: ReferenceTester is 0, GameObjectDataProvider 1 and
        // DataProviderTest 2. Member ids are asked per class, so LocalPosition is 1 in one class
        // while GetExposedIntWithContext is 3 in another.
        Assert.Equal(2, DynamicDataLinkUtils.GetClassID(typeof(DataProviderTest)));
        Assert.Equal(1, DynamicDataLinkUtils.GetClassID(typeof(GameObjectDataProvider)));
        Assert.Equal(0, DynamicDataLinkUtils.GetClassID(typeof(ReferenceTester)));
        Assert.Equal(3, DynamicDataLinkUtils.GetFieldID(typeof(DataProviderTest), typeof(DataProviderTest).GetMethod("GetExposedIntWithContext")));
        Assert.Equal(1, DynamicDataLinkUtils.GetFieldID(typeof(GameObjectDataProvider), typeof(GameObjectDataProvider).GetProperty("LocalPosition")));

        var provider = new GameObject("Provider").AddComponent<DataProviderTest>();
        var data = Serialized(provider, "GetExposedString");
        // The serialized data records the target object, whether the member is a method or a
        // property, and the pair (ClassID, FieldID). GetExposedString is member 2 of class 2.
        Assert.Same(provider, data.TargetObject);
        Assert.Equal(DynamicDataLinkUtils.DataTargetMemberType.Method, data.TargetMemberType);
        Assert.Equal((2, 2), (data.ClassID, data.FieldID));
        Assert.Equal(DynamicDataLinkUtils.DataTargetMemberType.Property, Serialized(provider, "TestVector3").TargetMemberType);
    }

    [Fact]
    public void Only_methods_that_return_a_value_from_nothing_or_a_context_are_valid()
    {
        Assert.True(DynamicDataLinkUtils.IsValidMethod(typeof(DataProviderTest).GetMethod("GetExposedString")));
        Assert.True(DynamicDataLinkUtils.IsValidMethod(typeof(DataProviderTest).GetMethod("GetExposedIntWithContext")));
        // SetActive takes a bool and returns nothing, and Abs takes a float, so neither fits a
        // method that returns a value from no argument or from a context.
        Assert.False(DynamicDataLinkUtils.IsValidMethod(typeof(GameObject).GetMethod("SetActive")));
        Assert.False(DynamicDataLinkUtils.IsValidMethod(typeof(Mathf).GetMethod("Abs")));
    }

    [Fact]
    public void Links_are_made_from_serialized_data()
    {
        // Starts from cleared statics, so link creation here does not depend on what other tests
        // ran first.
        DynamicDataLinkUtils.ResetStatics();
        var provider = new GameObject("Provider").AddComponent<DataProviderTest>();
        provider.Vector3ToExpose = new Vector3(1, 2, 3);
        provider.IntToExpose = 6;

        var property = DynamicDataLinkUtils.CreateRuntimeDynamicDataLinkFromData(Serialized(provider, "TestVector3"));
        Assert.Equal(typeof(Vector3), property.ReturnedValueType);
        // GetValue gets a null context. The property link reads the Vector3ToExpose just set,
        // giving y = 2 from (1, 2, 3).
        Assert.Equal(2, ((RuntimeDynamicDataLink<Vector3>)property).GetValue(null).y);
        Assert.True(property.IsLinkForObjectAndMemberInfoCombo(provider, typeof(DataProviderTest).GetProperty("TestVector3")));
        Assert.Contains("TestVector3", property.ToString());

        var method = (RuntimeDynamicDataLink<int>)DynamicDataLinkUtils.CreateRuntimeDynamicDataLinkFromData(Serialized(provider, "GetExposedIntWithContext"));
        // The method link returns 6, the IntToExpose set above, and keeps FieldID 3 in the data it
        // serializes back.
        Assert.Equal(6, method.GetValue(null));
        Assert.Equal(3, method.GetSerializedData().FieldID);

        var unknown = Serialized(provider, "TestVector3");
        // A ClassID with no known class makes link creation give null rather than throw.
        unknown.ClassID = 999;
        Assert.Null(DynamicDataLinkUtils.CreateRuntimeDynamicDataLinkFromData(unknown));
    }

    [Fact]
    public void A_resolver_saved_and_loaded_again_still_resolves()
    {
        var saved = ProviderOf(Scene.Load());
        var resolver = (DynamicDataResolver)saved.GetResolverForType<int>();
        // Follows Unity's serialization callbacks. OnBeforeSerialize writes the items, and they
        // are copied into a new resolver as a load would. OnAfterDeserialize then runs before any
        // lookup.
        resolver.OnBeforeSerialize();

        var loaded = new DynamicDataResolver();
        // A new list is built, so the loaded resolver does not share the saved resolver's list
        // instance.
        Items.SetValue(loaded, new List<DynamicDataResolver.SerializedDynamicDataLinkItem>((List<DynamicDataResolver.SerializedDynamicDataLinkItem>)Items.GetValue(resolver)));
        loaded.OnAfterDeserialize();
        // Guid 2 in the extra data selects the string export. The loaded resolver answers for the
        // string type id with itself, though it was first fetched as the int resolver.
        Assert.Equal("provided text", loaded.ResolveSource<string>(null, new WelviNoExtraData { IntExtraData = 2 }));
        Assert.Same(loaded, loaded.GetResolverForTypeID(WelviNoIDMapper<string>.ID));
    }

    [Fact]
    public void Holders_read_a_providers_exports_by_guid()
    {
        var tester = Scene.Load();
        var provider = ProviderOf(tester);
        Assert.Equal(7, tester.IntValueDataProvider.Resolve());
        Assert.Same(provider.GameObjectToExpose, tester.GOValueDataProvider.Resolve());
        Assert.Same(provider.ExposedInterfaceTest, tester.InterfaceDataProvider.Resolve());

        // Values are read live: changing IntToExpose from 7 to 8 changes what the int holder
        // resolves, with no relinking.
        provider.IntToExpose = 8;
        Assert.Equal(8, tester.IntValueDataProvider.Resolve());

        // These links cannot resolve: guid 99 is not exported, guid 2 is the string export asked
        // for as an int, and guid 0 does not give a GameObject reference.
        Assert.False(Scene.Holder<MoonInt>(null, Scene.Link(provider, 99)).CanResolve());
        Assert.False(Scene.Holder<MoonInt>(null, Scene.Link(provider, 2)).CanResolve());
        Assert.False(Scene.Holder<MoonReference<GameObject>>(null, Scene.Link(provider, 0)).CanResolve());
        Assert.NotEqual(WelviNoIDMapper<int>.ID, WelviNoIDMapper<string>.ID);
    }

    [Fact]
    public void GameObjectDataProvider_follows_its_transform_under_a_parent()
    {
        var provider = new GameObject("Moving").AddComponent<GameObjectDataProvider>();
        var resolver = new DynamicDataResolver();
        Items.SetValue(resolver, new List<DynamicDataResolver.SerializedDynamicDataLinkItem>
        {
            new DynamicDataResolver.SerializedDynamicDataLinkItem { Guid = 10, DataLinkItem = Serialized(provider, "Position") },
            new DynamicDataResolver.SerializedDynamicDataLinkItem { Guid = 11, DataLinkItem = Serialized(provider, "LocalPosition") },
        });
        // The hand-filled resolver goes into the provider's private field, so links that address
        // the provider by guid reach it. OnAfterDeserialize then prepares it as after a load.
        typeof(GameObjectDataProvider).GetField("m_dataResolver", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(provider, resolver);
        resolver.OnAfterDeserialize();
        var position = Scene.Holder<MoonVector3>(null, Scene.Link(provider, 10));
        var localPosition = Scene.Holder<MoonVector3>(null, Scene.Link(provider, 11));

        var parent = new GameObject("Parent").transform;
        parent.position = new Vector3(10, 0, 0);
        provider.transform.position = new Vector3(1, 2, 3);
        provider.transform.parent = parent;
        // Trace: the child's world position (1, 2, 3) is set before parenting under (10, 0, 0).
        // Its world position stays, so the local position is (1 - 10, 2, 3) = (-9, 2, 3).
        Assert.Equal("(1.00, 2.00, 3.00)", position.ToString());
        Assert.Equal("(-9.00, 2.00, 3.00)", localPosition.ToString());

        // Moving the parent to 20 carries the child: world x becomes 20 - 9 = 11 while local stays
        // -9. This shows both exports read the transform at resolve time.
        parent.position = new Vector3(20, 0, 0);
        Assert.Equal("(11.00, 2.00, 3.00)", position.ToString());
        Assert.Equal("(-9.00, 2.00, 3.00)", localPosition.ToString());
    }
}
