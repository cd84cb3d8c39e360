// Stand-in for the IL2CPP dumper's dummy attribute: it only carries the token text, and nothing reads it.
using System;

namespace Il2CppDummyDll
{
    public class TokenAttribute : Attribute
    {
        public string Token;
    }
}
