using UnityEngine;

namespace Moon.Extensions
{
    public static class BoundsExtensions
    {
        public static Bounds Transform(this Bounds bounds, Matrix4x4 transform) { return new Bounds(); }
    }

    public static class ComponentExtensions
    {
        /// <summary>
        /// The constraint allows only Unity objects, which satisfies MoonReference's class
        /// constraint on T.
        /// </summary>
        public static MoonReference<TComponent> AsMoonReference<TComponent>(this TComponent component)
        where TComponent : UnityEngine.Object { return new MoonReference<TComponent>(); }
    }

    public static class GameObjectExtentions
    {
        public static void ChangeActiveStateTo(this GameObject gameObject, bool targetState) { }
    }

    public static class QuaternionExtensions
    {
        public static Quaternion ApplyCameraRotation(this Quaternion orient, Vector2 rot, Vector3 worldUp)
        { return new Quaternion(); }
        /// <summary>
        /// deriv is passed by ref, so any change made here persists in the caller's variable across
        /// calls.
        /// </summary>
        public static Quaternion SmoothDamp(
            Quaternion rot,
            Quaternion target,
            ref Quaternion deriv,
            float time,
            float deltaTime)
        { return new Quaternion(); }
    }

    public static class StringExtensions
    {
        public static bool EndsWithFast(this string input, string ending) { return false; }
    }

    public static class Vector2Extensions
    {
        public static Vector2 Abs(this Vector2 v) { return new Vector2(); }
    }

    public static class Vector3Extensions
    {
        /// <summary>
        /// Public constant that callers can share as one tolerance for float comparisons.
        /// </summary>
        public const float Epsilon = 0.0001f;
        /// <summary>
        /// MoonVector3 is a reference type, so callers must handle a null result.
        /// </summary>
        public static MoonVector3 AsMoonVector3(this Vector3 vector) { return null; }
        /// <summary>
        /// The in modifier passes v2 by read-only reference, avoiding a struct copy without letting
        /// the method change it.
        /// </summary>
        public static float DistanceSquared(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { return 0.0f; }
        public static float Distance2DSquared(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { return 0.0f; }
        public static float Distance2D(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { return 0.0f; }
        public static Vector3 Abs(this UnityEngine.Vector3 v) { return new UnityEngine.Vector3(); }
        public static float ManhathanDistance(this UnityEngine.Vector3 v1, in UnityEngine.Vector3 v2) { return 0.0f; }
        public static Vector2 XZ(this UnityEngine.Vector3 v) { return new Vector2(); }
        public static Vector3 X0Y(this UnityEngine.Vector3 v) { return new Vector3(); }
        public static bool HasAnyNan(this Vector3 v) { return false; }
    }
}
