/*
 * Checks the extension methods on vectors, strings, bounds, quaternions, GameObjects and
 * components against worked numbers. Quaternion results are compared part by part to four decimal
 * places, since they come from float trigonometry.
 */
using Moon.Extensions;
using UnityEngine;
using Xunit;

public class ExtensionsTests
{
    const float S = 0.70710677f; // sin and cos of 45 degrees

    static void Equal(Quaternion expected, Quaternion actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
        Assert.Equal(expected.w, actual.w, 4);
    }

    [Fact]
    public void Vector_distances_and_conversions()
    {
        var a = new Vector3(1, 2, 3);
        var b = new Vector3(4, 6, 7);
        // For a to the origin, 1 + 4 + 9 = 14. From a to b the gaps are 3, 4 and 4. The 2D forms
        // take two gaps, 3 and 4, giving 9 + 16 = 25 and root 5. The Manhattan form sums all three
        // gaps: 3 + 4 + 4 = 11.
        Assert.Equal(14f, a.DistanceSquared(Vector3.zero));
        Assert.Equal(25f, a.Distance2DSquared(b));
        Assert.Equal(5f, a.Distance2D(b));
        Assert.Equal(11f, a.ManhathanDistance(b));
        Assert.Equal("(1.00, 2.00, 3.00)", new Vector3(-1, 2, -3).Abs().ToString());
        // XZ drops y: (1, 2, 3) gives (1, 3). X0Y keeps x, sets y to zero and moves y into z: (1,
        // 2, 3) gives (1, 0, 2).
        Assert.Equal((1f, 3f), (a.XZ().x, a.XZ().y));
        Assert.Equal("(1.00, 0.00, 2.00)", a.X0Y().ToString());
        Assert.Equal((1f, 2f), (new Vector2(-1, -2).Abs().x, new Vector2(-1, -2).Abs().y));
        Assert.False(a.HasAnyNan());
        Assert.True(new Vector3(1, float.NaN, 0).HasAnyNan());
    }

    [Fact]
    public void EndsWithFast_compares_the_ending_ordinally()
    {
        // The match is ordinal and case-sensitive. A suffix longer than the string gives false
        // rather than throwing.
        Assert.True("file.txt".EndsWithFast(".txt"));
        Assert.False("file.txt".EndsWithFast(".TXT"));
        Assert.False("txt".EndsWithFast("file.txt"));
    }

    [Fact]
    public void Bounds_Transform_holds_the_rotated_and_moved_box()
    {
        // 90 degrees about z (x goes to y), then moved by (10, 0, 0)
        var matrix = new Matrix4x4 { m01 = -1, m10 = 1, m22 = 1, m33 = 1, m03 = 10 };
        // Trace: the matrix maps (x, y, z) to (10 - y, x, z). The center (1, 0, 0) goes to (10, 1,
        // 0). The half-extents (1, 2, 3) swap x and y to (2, 1, 3), giving size (4, 2, 6).
        var bounds = new Bounds(new Vector3(1, 0, 0), new Vector3(2, 4, 6)).Transform(matrix);
        Assert.Equal("(10.00, 1.00, 0.00)", bounds.center.ToString());
        Assert.Equal("(4.00, 2.00, 6.00)", bounds.size.ToString());
    }

    [Fact]
    public void ApplyCameraRotation_yaws_about_world_up_then_pitches_about_its_own_right()
    {
        // A first component of 90 yaws about up, giving (0, S, 0, S). A second component of 90
        // pitches about x, giving (S, 0, 0, S). Both together give (0.5, 0.5, -0.5, 0.5), which is
        // the yaw times the pitch under the stub's product.
        Equal(new Quaternion(0, S, 0, S), Quaternion.identity.ApplyCameraRotation(new Vector2(90, 0), Vector3.up));
        Equal(new Quaternion(S, 0, 0, S), Quaternion.identity.ApplyCameraRotation(new Vector2(0, 90), Vector3.up));
        Equal(new Quaternion(0.5f, 0.5f, -0.5f, 0.5f), Quaternion.identity.ApplyCameraRotation(new Vector2(90, 90), Vector3.up));
    }

    [Fact]
    public void SmoothDamp_closes_in_on_the_target()
    {
        // The quaternion SmoothDamp runs fifty steps with the arguments 0.1 and 0.02. No step may
        // move away from the target as measured by the dot product, allowing 1e-6 for rounding.
        // The end must be the target at unit length.
        var target = new Quaternion(0, S, 0, S);
        var rot = Quaternion.identity;
        var deriv = new Quaternion();
        var previous = Quaternion.Dot(rot, target);
        for (int i = 0; i < 50; i++)
        {
            rot = QuaternionExtensions.SmoothDamp(rot, target, ref deriv, 0.1f, 0.02f);
            Assert.True(Quaternion.Dot(rot, target) >= previous - 1e-6f);
            previous = Quaternion.Dot(rot, target);
        }
        Equal(target, rot);
        Assert.Equal(1f, Quaternion.Dot(rot, rot), 4);

        // -target is the same rotation: the nearer sign is taken, so rot stays near identity's side
        deriv = new Quaternion();
        var fromFlipped = QuaternionExtensions.SmoothDamp(Quaternion.identity, new Quaternion(0, -S, 0, -S), ref deriv, 0.1f, 0.02f);
        Assert.True(fromFlipped.w > 0.9f && fromFlipped.y > 0f);
        // The velocity also points toward positive y, so it was built toward the sign-flipped
        // target and not the one passed in.
        Assert.True(deriv.y > 0f);
    }

    [Fact]
    public void Component_and_GameObject_extensions()
    {
        var gameObject = new GameObject("Switch");
        gameObject.ChangeActiveStateTo(false);
        Assert.False(gameObject.activeSelf);
        gameObject.ChangeActiveStateTo(true);
        Assert.True(gameObject.activeSelf);

        // AsMoonReference and AsMoonVector3 wrap a value in a holder that resolves back to the
        // same object or to an equal vector.
        Assert.Same(gameObject.transform, gameObject.transform.AsMoonReference().Resolve());
        Assert.Equal("(1.00, 2.00, 3.00)", new Vector3(1, 2, 3).AsMoonVector3().Resolve().ToString());
    }
}
