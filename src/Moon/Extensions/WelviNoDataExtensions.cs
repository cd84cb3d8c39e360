/*
 * Read-only helpers over WelviNoData: they sort an entry by its dataType, test its Unity object
 * reference, and turn a cross-scene entry's int extra data into a CrossSceneReferenceId.
 */
namespace Moon.Extensions
{
    public static class WelviNoDataExtensions
    {
        public static bool IsStaticValue(this WelviNoData data) => data.dataType == WelviNoData.DataType.Static;

        // Unity's null rule: a destroyed object counts as none
        public static bool HasAReference(this WelviNoData data) => data.UnityObjectRef != null;

        public static bool IsCrossSceneReference(this WelviNoData data) => data.dataType == WelviNoData.DataType.CrossSceneReference;

        /// <summary>
        /// Any data type other than cross-scene gives the default id, and the extra data is not
        /// read.
        /// </summary>
        public static CrossSceneReferenceId GetCrossSceneReferenceId(this WelviNoData data) => data.IsCrossSceneReference() ? new CrossSceneReferenceId { Id = data.ExtraData.IntExtraData } : default;

        public static string ToDataString(this WelviNoData data) => $"dataType: {data.dataType}, object: {data.UnityObjectRef}, int extra data: {data.ExtraData.IntExtraData}";
    }
}
