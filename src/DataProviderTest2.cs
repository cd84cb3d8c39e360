/*
 * Registered under the DataProviderTest2 provider ID, this component exports the same five
 * inspector fields as members with IDs 0 to 4. It answers resolver lookups through its serialized
 * DynamicDataResolver, using the numeric ID mapped for each type.
 */
using UnityEngine;
using Moon;

[DynamicDataExportClass(DataProviderID.DataProviderTest2)]
public class DataProviderTest2 : MonoBehaviour, IDynamicDataProvider, IWelviNoResolveGetter
{
    [SerializeField] DynamicDataResolver m_dataResolver;

    public GameObject GameObjectToExpose;
    public Vector3 Vector3ToExpose;
    public string StringToExpose;
    public int IntToExpose;
    public InterfaceTest ExposedInterfaceTest;

    /// <summary>
    /// Looks up the resolver by WelviNoIDMapper's ID for T, so each T reaches a single resolver on
    /// m_dataResolver.
    /// </summary>
    public IWelviNoResolver GetResolverForType<T>()
    {
        int id = WelviNoIDMapper<T>.ID;
        return m_dataResolver.GetResolverForTypeID(id);
    }

    [DynamicDataExport(ID = 0)]
    public Vector3 TestVector3 => Vector3ToExpose;


    [DynamicDataExport(ID = 1)]
    public GameObject TestGameObject => GameObjectToExpose;

    [DynamicDataExport(ID = 2)]
    public string GetExposedString() => StringToExpose;

    [DynamicDataExport(ID = 3)]
    public int GetExposedIntWithContext(IMoonResolverContext context) => IntToExpose;

    /// <summary>
    /// Returns the field through the ITestInterface type, so callers see only the interface.
    /// </summary>
    [DynamicDataExport(ID = 4)]
    public ITestInterface TextInterface => ExposedInterfaceTest;
}
