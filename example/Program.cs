// The host's part, as the engine does it for a loaded scene: make the objects, set their serialized
// fields, call the load callbacks and Start, then run frames: one at start and one for each typed line
// (a line "T" holds the T key down in its frame). End of input ends the program.
using System;
using System.Collections.Generic;
using System.Reflection;
using Moon;
using UnityEngine;

// Load builds the scene and runs Start once; this first frame has no key down, because an empty
// line never matches "T".
var tester = Scene.Load();
Scene.Frame(tester, "");
string line;
// ReadLine returns null at end of input, which ends the loop and the program; every other line,
// empty ones included, runs one frame.
while ((line = Console.ReadLine()) != null)
    Scene.Frame(tester, line);

public static class Scene
{
    /// <summary>
    /// Fields and methods are found whether they are public or not, so Set and Call reach private
    /// serialized fields and callbacks as well as public ones.
    /// </summary>
    const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static ReferenceTester Load()
    {
        var exposedObject = new GameObject("Exposed object");
        var interfaceTest = new GameObject("Interface object").AddComponent<InterfaceTest>();

        var provider = new GameObject("Data provider").AddComponent<DataProviderTest>();
        provider.IntToExpose = 7;
        provider.StringToExpose = "provided text";
        provider.Vector3ToExpose = new Vector3(4, 5, 6);
        provider.GameObjectToExpose = exposedObject;
        provider.ExposedInterfaceTest = interfaceTest;

        // The provider's resolver links guids 0 to 4 to its five exports
        var resolver = new DynamicDataResolver();
        var links = new List<DynamicDataResolver.SerializedDynamicDataLinkItem>();
        // The array order fixes each guid, and the Link calls below rely on it: 0 is TestVector3,
        // 1 TestGameObject, 2 GetExposedString, 3 GetExposedIntWithContext and 4 TextInterface.
        string[] exports = { "TestVector3", "TestGameObject", "GetExposedString", "GetExposedIntWithContext", "TextInterface" };
        // GetMember(...)[0] takes the first member with that name; a name that matches nothing
        // throws IndexOutOfRangeException here.
        for (int guid = 0; guid < exports.Length; guid++)
            links.Add(new DynamicDataResolver.SerializedDynamicDataLinkItem { Guid = guid, DataLinkItem = new DynamicDataLinkSerializedData(provider, typeof(DataProviderTest).GetMember(exports[guid])[0]) });
        Set(resolver, "SerializedDataItems", links);
        Set(provider, "m_dataResolver", resolver);

        var tester = new GameObject("Reference tester").AddComponent<ReferenceTester>();
        tester.IntValueDirect = 5;
        // Each value is set three ways: a plain field, a holder with a static value, and a holder
        // linked to a provider export. For example, the int with guid 3 reads
        // GetExposedIntWithContext.
        tester.IntValueStatic = Holder<MoonInt>(5, default);
        tester.IntValueDataProvider = Holder<MoonInt>(null, Link(provider, 3));
        tester.StringValueDirect = "direct text";
        tester.StringValueStatic = Holder<MoonString>("fixed text", default);
        tester.StringValueDataProvider = Holder<MoonString>(null, Link(provider, 2));
        tester.Vector3ValueDirect = new Vector3(1, 2, 3);
        tester.Vector3ValueStatic = Holder<MoonVector3>(new Vector3(1, 2, 3), default);
        tester.Vector3ValueDataProvider = Holder<MoonVector3>(null, Link(provider, 0));
        tester.GOValueDirect = exposedObject;
        // FindResolver returns null for data whose type isn't AcessorResolver, so this holder gets
        // no resolver from the exposed object.
        tester.GOValueStatic = Holder<MoonReference<GameObject>>(null, new WelviNoData { UnityObjectRef = exposedObject });
        tester.GOValueDataProvider = Holder<MoonReference<GameObject>>(null, Link(provider, 1));
        tester.InterfaceStatic = Holder<MoonReference<ITestInterface>>(null, new WelviNoData { UnityObjectRef = interfaceTest });
        tester.InterfaceDataProvider = Holder<MoonReference<ITestInterface>>(null, Link(provider, 4));
        tester.GOWelviNoList = new List<MoonReference<GameObject>>
        {
            Holder<MoonReference<GameObject>>(null, new WelviNoData { UnityObjectRef = exposedObject }),
            Holder<MoonReference<GameObject>>(null, new WelviNoData { UnityObjectRef = provider.gameObject }),
        };
        tester.IntWelviNoList = new List<MoonInt> { Holder<MoonInt>(11, default), Holder<MoonInt>(12, default) };

        // This runs after every serialized field is set and before Start.
        resolver.OnAfterDeserialize();
        Call(tester, "Start");
        return tester;
    }

    // One frame: the keys down in it, then Update and OnGUI
    public static void Frame(ReferenceTester tester, string typedLine)
    {
        // Clearing first stops a T from one line staying down in the next frame.
        Input.KeysDownThisFrame.Clear();
        // Because of the trim and the case-insensitive compare, " t " also holds T down, but "TT"
        // does not.
        if (typedLine.Trim().Equals("T", StringComparison.OrdinalIgnoreCase))
            Input.KeysDownThisFrame.Add(KeyCode.T);
        // Update runs before OnGUI, in the same order as an engine frame.
        Call(tester, "Update");
        Call(tester, "OnGUI");
    }

    /// <summary>
    /// The guid goes in ExtraData.IntExtraData, and FindResolver reaches the resolver through the
    /// provider object.
    /// </summary>
    public static WelviNoData Link(UnityEngine.Object provider, int guid) =>
        new WelviNoData { dataType = WelviNoData.DataType.AcessorResolver, UnityObjectRef = provider, ExtraData = { IntExtraData = guid } };

    // A holder's serialized fields, set as the engine's loader sets them
    public static T Holder<T>(object staticValue, WelviNoData data) where T : new()
    {
        var holder = new T();
        // A null static value leaves m_staticValue at its default, as for the reference and linked
        // holders.
        if (staticValue != null) Set(holder, "m_staticValue", staticValue);
        Set(holder, "m_data", data);
        return holder;
    }

    /// <summary>
    /// GetField on the runtime type does not find private fields declared on a base class. A null
    /// result makes SetValue throw.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field, AnyInstance).SetValue(target, value);

    /// <summary>
    /// Invoke with null passes no arguments, so only parameterless methods can be called this way.
    /// </summary>
    static void Call(object target, string method) => target.GetType().GetMethod(method, AnyInstance).Invoke(target, null);
}
