using System.Threading;

namespace Moon
{
    // Gives each type T its own int id, assigned on first use
    public static class WelviNoIDMapper<T>
    {
        public static readonly int ID = Interlocked.Increment(ref WelviNoIDMapper.LastID);
    }

    public static class WelviNoIDMapper
    {
        internal static int LastID;
    }
}
