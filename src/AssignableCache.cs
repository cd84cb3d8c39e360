/// <summary>
/// Holds, per type pair, whether TFrom is assignable to TTarget.
/// </summary>
public static class AssignableCache<TFrom, TTarget>
{
    public static bool IsAssignable { get; } = typeof(TTarget).IsAssignableFrom(typeof(TFrom));
}
