using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Moon
{
	/// <summary>
	/// Marks a class whose members can be offered as link targets; the ID groups it with a data
	/// provider.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class DynamicDataExportClassAttribute : Attribute
	{
		public string CustomInspectorName { get; private set; }
		public DataProviderID ID;
	}

	[Serializable]
	public struct DynamicDataLinkSerializedData
	{
		// The target object this value should link to
		[SerializeField] public UnityEngine.Object TargetObject;

		// DataTargetMemberType
		[SerializeField] public DynamicDataLinkUtils.DataTargetMemberType TargetMemberType;
        
		// Saves data for late initialization of data links.
		[SerializeField] public int ClassID;
		/// <summary>
		/// ClassID and FieldID let the member be found again by id after loading, without storing a
		/// MemberInfo.
		/// </summary>
		[SerializeField] public int FieldID;

		public DynamicDataLinkSerializedData(UnityEngine.Object targetObject, MemberInfo targetMemberInfo) : this()
		{
		}
	}

	/// <summary>
	/// Runtime view of one serialized link, returning values of type T read from a member of the
	/// target object.
	/// </summary>
	public class RuntimeDynamicDataLink<T> : IRuntimeDynamicDataLink
	{
		#region Constructors and Initialization

		private DynamicDataLinkSerializedData Data;

		public bool Init(DynamicDataLinkSerializedData data, MemberInfo memberInfo)
		{
			return false;
		}

		#endregion

		#region Public Properties and Methods

		public bool IsValid { get; }

		public UnityEngine.Object TargetObject { get; }
		public MemberInfo TargetMemberInfo { get; }

		public Type ReturnedValueType { get; }

		/// <summary>
		/// Marked so ahead-of-time data is generated for each T, which IL2CPP needs because it
		/// cannot compile generic code at run time.
		/// </summary>
		[GenerateAOTData]
		public T GetValue(IMoonResolverContext context)
		{
			return default(T);
		}

		public bool IsLinkForObjectAndMemberInfoCombo(UnityEngine.Object targetObject, MemberInfo targetMemberInfo)
		{
			return false;
		}

		public DynamicDataLinkSerializedData GetSerializedData()
		{
			return default;
		}

		#endregion

		#region Private Other Methods

		private void CreateReflectionData(MemberInfo memberInfo)
		{
		}

		#endregion

		#region Overrides for Object

		public override string ToString()
		{
			return null;
		}

		#endregion

		/// <summary>
		/// Two delegate forms: one takes the resolver context, the other reads the member without
		/// it.
		/// </summary>
		private Func<IMoonResolverContext, T> m_getValueWithContextDelegate;
		private Func<T> m_getValueDelegate;

		private MemberInfo m_targetMemberInfo;

		private Type m_returnedValueType;
	}

	public static class DynamicDataLinkUtils
	{
		/// <summary>
		/// Only public members, instance or static, can be linked; non-public members are never
		/// matched.
		/// </summary>
		public const BindingFlags VALID_BINDING_FLAGS = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// Caches keyed by class id and then by field id, so member lookup does not repeat
		/// reflection for each link.
		/// </summary>
		private static Dictionary<int, Type> m_classIDMap;
		private static Dictionary<int, Dictionary<int, MemberInfo>> m_propertyInfoMap;
		private static Dictionary<int, Dictionary<int, MethodInfo>> m_methodInfoMap;

		public enum DataTargetMemberType
		{
			Property,
			Method
		}

		public struct InfoStruct
		{
			public InfoStruct(MemberInfo memberInfo, Type type) : this()
			{
			}

			public MemberInfo MemberInfo;
			public Type ReturnType;
		}

		/// <summary>
		/// Clears the static caches so they do not carry over between runs that keep static state.
		/// </summary>
		public static void ResetStatics()
		{
		}

		private static void WarmAttributeCache()
		{
		}

		private static void WarmPropertyCache(int classID, Type type)
		{
		}

		public static IRuntimeDynamicDataLink CreateRuntimeDynamicDataLinkFromData(DynamicDataLinkSerializedData data)
		{
			return null;
		}

		private static InfoStruct GetMemberInfoFromID(DynamicDataLinkSerializedData data)
		{
			return default;
		}

		public static bool IsValidMethod(MethodInfo methodInfo)
		{
			return false;
		}

		private static Type HackGetType(string name)
		{
			return null;
		}



		/// <summary>
		/// The id is an int, so two different types or members could map to the same value; lookups
		/// take the first entry.
		/// </summary>
		public static int GetClassID(Type targetObjectType, MemberInfo targetMemberInfo = null)
		{
			return 0;
		}

		public static int GetFieldID(Type targetObjectType, MemberInfo targetMemberInfo)
		{
			return 0;
		}
	}
}
