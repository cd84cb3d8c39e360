/*
 * Declares attribute types in System.Diagnostics.CodeAnalysis and System.Runtime.CompilerServices,
 * which the compiler matches by full name to support nullable member analysis, required members
 * and caller argument expressions. With no access modifier, these types are internal to this
 * assembly. The Moon namespace adds DynamicDataExportAttribute, which marks provider members for
 * export by numeric ID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;

namespace System.Diagnostics.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    sealed class MemberNotNullAttribute : Attribute
    {
        public string[] Members { get; }
    }
}

namespace System.Diagnostics.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    sealed class MemberNotNullWhenAttribute : Attribute
    {
        public bool ReturnValue { get; }
        public string[] Members { get; }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    sealed class CompilerFeatureRequiredAttribute : Attribute
    {
        public string FeatureName { get; }

        /// <summary>
        /// The init accessor lets IsOptional be set only while the attribute is being created.
        /// </summary>
        public bool IsOptional { get; init; }

        /// <summary>
        /// These constants name the compiler features that CompilerFeatureRequired can refer to.
        /// </summary>
        public const string RefStructs = "RefStructs";
        public const string RequiredMembers = "RequiredMembers";
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    sealed class CallerArgumentExpressionAttribute : Attribute
    {
        public string ParameterName { get; }
    }
}

namespace Moon
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class DynamicDataExportAttribute : Attribute
    {
        /// <summary>
        /// Because the setter is private, only this class can assign it; a named attribute argument
        /// cannot.
        /// </summary>
        public string CustomInspectorName { get; private set; }
        /// <summary>
        /// Set with a named argument such as ID = 0; each shown provider gives every exported
        /// member a distinct ID.
        /// </summary>
        public int ID;
    }
}
