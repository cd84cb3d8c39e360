using System;

namespace Moon
{
    // Marks generic methods whose instantiations IL2CPP needs ahead of time
    [AttributeUsage(AttributeTargets.Method)]
    public class GenerateAOTDataAttribute : Attribute
    {
    }

    // Marks generic classes that Unity serializes inline
    [AttributeUsage(AttributeTargets.Class)]
    public class SerializableGenericAttribute : Attribute
    {
    }
}
