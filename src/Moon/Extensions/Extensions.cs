/*
 * Stateless extension helpers for Unity types. They transform bounds by a matrix, wrap a component
 * or vector as a static Moon value, damp rotations toward a target, and give plane and distance
 * measures on vectors.
 */
using UnityEngine;

namespace Moon.Extensions
{
    public static class BoundsExtensions
    {
        // The axis-aligned box holding the box after the matrix
        public static Bounds Transform(this Bounds bounds, Matrix4x4 transform)
        {
            // Each world extent is the sum of the absolute matrix row times the local extents, so
            // a 90° turn about y (m02 = 1, m20 = -1) gives extents (e.z, e.y, e.x).
            var e = bounds.extents;
            var extents = new Vector3(
                Mathf.Abs(transform.m00) * e.x + Mathf.Abs(transform.m01) * e.y + Mathf.Abs(transform.m02) * e.z,
                Mathf.Abs(transform.m10) * e.x + Mathf.Abs(transform.m11) * e.y + Mathf.Abs(transform.m12) * e.z,
                Mathf.Abs(transform.m20) * e.x + Mathf.Abs(transform.m21) * e.y + Mathf.Abs(transform.m22) * e.z);
            // MultiplyPoint3x4 moves only the center, so translation leaves the extents unchanged.
            // Bounds takes a full size, so the half extents are doubled.
            return new Bounds(transform.MultiplyPoint3x4(bounds.center), extents * 2f);
        }
    }

    public static class ComponentExtensions
    {
        /// <summary>
        /// The new reference is marked Static and stores the component as its object reference.
        /// </summary>
        public static MoonReference<TComponent> AsMoonReference<TComponent>(this TComponent component)
        where TComponent : UnityEngine.Object
        {
            var moonReference = new MoonReference<TComponent>();
            moonReference.SetStaticValue(component);
            return moonReference;
        }
    }

    public static class GameObjectExtentions
    {
        /// <summary>
        /// SetActive runs only when the active state would change.
        /// </summary>
        public static void ChangeActiveStateTo(this GameObject gameObject, bool targetState) { if (gameObject.activeSelf != targetState) gameObject.SetActive(targetState); }
    }

    public static class QuaternionExtensions
    {
        // Yaw by rot.x degrees about worldUp in world space, then pitch by rot.y degrees about the own right axis
        public static Quaternion ApplyCameraRotation(this Quaternion orient, Vector2 rot, Vector3 worldUp)
        { return Quaternion.AngleAxis(rot.x, worldUp) * orient * Quaternion.AngleAxis(rot.y, Vector3.right); }
        /// <summary>
        /// Each component is damped on its own, and deriv carries the velocity between calls, so
        /// the caller must pass the same deriv every frame. The infinite max speed leaves the
        /// motion uncapped.
        /// </summary>
        public static Quaternion SmoothDamp(
            Quaternion rot,
            Quaternion target,
            ref Quaternion deriv,
            float time,
            float deltaTime)
        {
            // Of target and -target, which are the same rotation, take the one nearer to rot
            var sign = Quaternion.Dot(rot, target) < 0f ? -1f : 1f;
            var result = new Quaternion(
                Mathf.SmoothDamp(rot.x, target.x * sign, ref deriv.x, time, float.PositiveInfinity, deltaTime),
                Mathf.SmoothDamp(rot.y, target.y * sign, ref deriv.y, time, float.PositiveInfinity, deltaTime),
                Mathf.SmoothDamp(rot.z, target.z * sign, ref deriv.z, time, float.PositiveInfinity, deltaTime),
                Mathf.SmoothDamp(rot.w, target.w * sign, ref deriv.w, time, float.PositiveInfinity, deltaTime));
            // Component-wise damping leaves a quaternion that is not unit length, so it is
            // normalized again.
            return result.normalized;
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// Ordinal comparison matches raw characters with no culture rules.
        /// </summary>
        public static bool EndsWithFast(this string input, string ending) { return input.EndsWith(ending, System.StringComparison.Ordinal); }
    }

    public static class Vector2Extensions
    {
        public static Vector2 Abs(this Vector2 v) { return new Vector2(Mathf.Abs(v.x), Mathf.Abs(v.y)); }
    }

    public static class Vector3Extensions
    {
        public const float Epsilon = 0.0001f;
        public static MoonVector3 AsMoonVector3(this Vector3 vector) { var moonVector = new MoonVector3(); moonVector.SetStaticValue(vector); return moonVector; }
        public static float DistanceSquared(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { var d = v1 - v2; return d.x * d.x + d.y * d.y + d.z * d.z; }
        /// <summary>
        /// Y is ignored, so (0,5,0) to (3,0,4) gives 9 + 16 = 25.
        /// </summary>
        public static float Distance2DSquared(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { var d = v1 - v2; return d.x * d.x + d.z * d.z; }
        public static float Distance2D(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { return Mathf.Sqrt(v1.Distance2DSquared(v2)); }
        public static Vector3 Abs(this UnityEngine.Vector3 v) { return new UnityEngine.Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
        /// <summary>
        /// Sum of the absolute per-axis differences: (1,2,3) to (0,0,0) gives 6.
        /// </summary>
        public static float ManhathanDistance(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { var d = (v1 - v2).Abs(); return d.x + d.y + d.z; }
        public static Vector2 XZ(this UnityEngine.Vector3 v) { return new Vector2(v.x, v.z); }
        /// <summary>
        /// The input's x and y go to x and z, so (1,2,3) becomes (1,0,2).
        /// </summary>
        public static Vector3 X0Y(this UnityEngine.Vector3 v) { return new Vector3(v.x, 0f, v.y); }
        public static bool HasAnyNan(this Vector3 v) { return float.IsNaN(v.x) || float.IsNaN(v.y) || float.IsNaN(v.z); }
    }
}
