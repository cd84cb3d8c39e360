using UnityEngine;

namespace Moon
{
    // Whatever the caller resolves on behalf of; handed on to resolvers and to exports that take it
    public interface IMoonResolverContext
    {
    }

    // Marks a component whose members are exported as dynamic data
    public interface IDynamicDataProvider
    {
    }

    public interface IMoonReferenceValidator
    {
    }

    // A resolver handed to MoonReference.SetResolver may say whether it can resolve in a context
    public interface IMoonResolverCanResolve
    {
        bool CanResolve(IMoonResolverContext context);
    }

    // A resolver handed to MoonReference.SetResolver may take a new object
    public interface IMoonReferanceSetter
    {
        void SetValue(Object value, IMoonResolverContext context);
    }
}
