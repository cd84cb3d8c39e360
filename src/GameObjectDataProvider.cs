using UnityEngine;
using Moon;

/// <summary>
/// Exports Position and LocalPosition under IDs 0 and 1, read from the transform on every access so
/// they follow movement.
/// </summary>
[DynamicDataExportClass(DataProviderID.GameObjectDataProvider)]
public class GameObjectDataProvider : MonoBehaviour, IDynamicDataProvider, IWelviNoResolveGetter
{
    [SerializeField] DynamicDataResolver m_dataResolver;

    [DynamicDataExport(ID = 0)]
    public Vector3 Position => transform.position;

    [DynamicDataExport(ID = 1)]
    public Vector3 LocalPosition => transform.localPosition;

    /// <summary>
    /// Resolves by the numeric ID WelviNoIDMapper assigns to T, so each T maps to one resolver on
    /// m_dataResolver.
    /// </summary>
    public IWelviNoResolver GetResolverForType<T>()
    {
        int id = WelviNoIDMapper<T>.ID;
        // Requires m_dataResolver to be assigned in the inspector.
        return m_dataResolver.GetResolverForTypeID(id);
    }
}
