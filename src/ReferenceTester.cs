/*
 * Compares plain fields with Moon wrappers that hold either a static value or a data-provider
 * binding, and shows them side by side. OnGUI rebuilds a full-screen text on every call from the
 * value rows, the two lists and the last timing result. Pressing T in Update runs
 * UpdatePerfValues, which times creating many copies of this component and stores a per-run figure
 * in latestPerfResults for OnGUI to show.
 */
using System.Collections.Generic;
using UnityEngine;
using Moon;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class ReferenceTester : MonoBehaviour
{
    [Header("Tests")]
    public int IntValueDirect;
    public MoonInt IntValueStatic;
    public MoonInt IntValueDataProvider;

    [Space]
    public string StringValueDirect;
    public MoonString StringValueStatic;
    public MoonString StringValueDataProvider;

    [Space]
    public Vector3 Vector3ValueDirect;
    public MoonVector3 Vector3ValueStatic;
    public MoonVector3 Vector3ValueDataProvider;

    [Space]
    public GameObject GOValueDirect;
    public MoonReference<GameObject> GOValueStatic;
    public MoonReference<GameObject> GOValueDataProvider;

    [Space]
    public MoonReference<ITestInterface> InterfaceStatic;
    public MoonReference<ITestInterface> InterfaceDataProvider;

    [Space]
    public List<MoonReference<GameObject>> GOWelviNoList;
    public List<MoonInt> IntWelviNoList;

    /// <summary>
    /// Stays null until the first T press, so no results block is shown before then.
    /// </summary>
    string latestPerfResults;

    /// <summary>
    /// Serves both as the pass count for timing and as the number quoted in the on-screen prompt.
    /// </summary>
    const int ITERATION_COUNT = 250000;

    void Start()
    {
    }

    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so each press runs one timing
        // pass.
        if(Input.GetKeyDown(KeyCode.T))
        {
            UpdatePerfValues(ITERATION_COUNT);
        }
    }

    void OnGUI()
    {
        string testText = "";
        testText += "---- Value tests ----\n";
        testText += GetGUITextForTestValues(IntValueDirect, IntValueStatic, IntValueDataProvider);
        testText += GetGUITextForTestValues(StringValueDirect, StringValueStatic, StringValueDataProvider);
        testText += GetGUITextForTestValues(Vector3ValueDirect, Vector3ValueStatic, Vector3ValueDataProvider);
        testText += GetGUITextForTestValues(GOValueDirect, GOValueStatic, GOValueDataProvider);
        // T is inferred from InterfaceStatic; the two null slots print as empty text.
        testText += GetGUITextForTestValues(null, null, InterfaceStatic);

        testText += "---- List values tests ----\n";
        testText += GetGUITextForMoonReferenceListTestValues(GOWelviNoList);
        testText += GetGUITextForMoonIntListTestValues(IntWelviNoList);

        if (latestPerfResults != null)
            testText += latestPerfResults;

        testText += $"Press \"T\" to update perf stats (performs {ITERATION_COUNT} setups).\n";

        GUI.TextArea(new Rect(0, 0, Screen.width, Screen.height), testText);
    }

    /// <summary>
    /// Formats one row; null arguments interpolate as empty strings, and the wrappers are printed
    /// through ToString.
    /// </summary>
    string GetGUITextForTestValues<T>(T normalValue, IWelviNo<T> staticValue, IWelviNo<T> dynamicDataValue)
    {
        return $"{normalValue}, static type: {staticValue}, created from data provider: {dynamicDataValue}\n";
    }

    string GetGUITextForMoonReferenceListTestValues<T>(List<MoonReference<T>> list) where T : UnityEngine.Object
    {
        // A null or empty list gives one placeholder line instead of an empty string.
        if (list == null || list.Count == 0)
            return "No items in list\n";

        string returnString = "";

        foreach (var moonReference in list)
        {
            // The stored Unity object is cast with as, so a different type shows as empty, and the
            // data-provider slot is left null.
            returnString += GetGUITextForTestValues(moonReference.GetTypeData().UnityObjectRef as T, moonReference, null);
        }

        return returnString;
    }

    string GetGUITextForMoonIntListTestValues(List<MoonInt> list)
    {
        if (list == null || list.Count == 0)
            return "No items in list\n";

        string returnString = "";

        foreach (var item in list)
        {
            // Puts the resolved int in the first slot and the wrapper itself in the second.
            returnString += GetGUITextForTestValues(item.Resolve(), item, null);
        }

        return returnString;
    }

    /// <summary>
    /// Logs each group as direct value, static resolve, then data-provider resolve, with dashes
    /// between groups.
    /// </summary>
    void LogValues()
    {
        Debug.Log(IntValueDirect);
        Debug.Log(IntValueStatic.Resolve());
        Debug.Log(IntValueDataProvider.Resolve());

        Debug.Log("----");

        Debug.Log(StringValueDirect);
        Debug.Log(StringValueStatic.Resolve());
        Debug.Log(StringValueDataProvider.Resolve());

        Debug.Log("----");

        Debug.Log(Vector3ValueDirect);
        Debug.Log(Vector3ValueStatic.Resolve());
        Debug.Log(Vector3ValueDataProvider.Resolve());

        Debug.Log("----");

        Debug.Log(GOValueDirect);
        Debug.Log(GOValueStatic.Resolve());
        Debug.Log(GOValueDataProvider.Resolve());

        Debug.Log("----");

        Debug.Log(InterfaceDataProvider);
        Debug.Log(InterfaceDataProvider.SafeResolve());
        Debug.Log(InterfaceDataProvider.Resolve());
    }

    /// <summary>
    /// Runs iterationCount sets and resolves on the static wrapper, then as many through the
    /// data-provider resolver, and returns the last resolved value as text so the loop results are
    /// consumed.
    /// </summary>
    string TimeTestValues<T>(T normalValue, IWelviNo<T> staticValue, IWelviNo<T> dynamicDataValue, Stopwatch stopWatch, int iterationCount)
    {
        var dummyValue = normalValue;

        for (int i = 0; i < iterationCount; i++)
        {
            staticValue.SetStaticValue(normalValue);
            dummyValue = staticValue.Resolve();
        }

        for (int i = 0; i < iterationCount; i++)
        {
            dynamicDataValue.SetValueInResolver(normalValue);
            dummyValue = dynamicDataValue.Resolve();
        }

        return dummyValue.ToString();
    }

    void UpdatePerfValues(int iterationCount)
    {
        var sw = new Stopwatch();
        sw.Start();

        // Keeps the last created component so its text can be added to the results.
        MonoBehaviour dummyScript = null;

        // Each pass creates a GameObject, adds this component so its setup runs, then queues the
        // object for destruction. Destroy is deferred to the end of the frame, so all the objects
        // exist during timing.
        for (int i = 0; i < iterationCount; i++)
        {
            var obj = new GameObject("Test");
            dummyScript = obj.AddComponent<ReferenceTester>();
            Destroy(obj);
        }

        sw.Stop();

        // Needs iterationCount of at least 1, since with no passes dummyScript stays null and this
        // call throws.
        var scriptSetupString = dummyScript.ToString();

        // Averages the elapsed time over the passes; for example, 500 ms over 250000 passes gives
        // 0.002 ms/run.
        latestPerfResults =
            "---- Test results ----\n" +
            "Create GetDynamicData script/resolvers, data providers, and do Awake: " + (sw.Elapsed.TotalMilliseconds / iterationCount)
            + " ms/run.\n" +
            scriptSetupString + "\n";
    }
}
