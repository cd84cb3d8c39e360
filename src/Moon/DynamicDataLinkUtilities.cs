/*
 * Turns exported members of game scripts into typed getters that can be saved and rebuilt after
 * serialization. Exported classes and members are identified by integer IDs, and
 * DynamicDataLinkSerializedData stores a target object together with those IDs.
 * DynamicDataLinkUtils scans the assembly once into caches keyed by ID.
 * CreateRuntimeDynamicDataLinkFromData then finds the member again, builds a
 * RuntimeDynamicDataLink of the member's value type and binds a delegate to it. ResetStatics drops
 * the caches so that the next lookup scans again.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Moon
{
	[AttributeUsage(AttributeTargets.Class)]
	public class DynamicDataExportClassAttribute : Attribute
	{
		public string CustomInspectorName { get; private set; }
		/// <summary>
		/// GetClassID casts this to int to form the class ID, and WarmAttributeCache skips any
		/// class whose ID comes out as 0.
		/// </summary>
		public DataProviderID ID;

		public DynamicDataExportClassAttribute(DataProviderID id)
		{
			ID = id;
		}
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
		[SerializeField] public int FieldID;

		/// <summary>
		/// targetObject must not be null. Any member that is not a MethodInfo, including a field,
		/// is recorded as Property. The class ID is read from the member's declaring type, so a
		/// member inherited from an exported base class gets the base class's ID.
		/// </summary>
		public DynamicDataLinkSerializedData(UnityEngine.Object targetObject, MemberInfo targetMemberInfo) : this()
		{
			TargetObject = targetObject;
			TargetMemberType = targetMemberInfo is MethodInfo ? DynamicDataLinkUtils.DataTargetMemberType.Method : DynamicDataLinkUtils.DataTargetMemberType.Property;
			ClassID = DynamicDataLinkUtils.GetClassID(targetObject.GetType(), targetMemberInfo);
			FieldID = DynamicDataLinkUtils.GetFieldID(targetObject.GetType(), targetMemberInfo);
		}
	}

	public class RuntimeDynamicDataLink<T> : IRuntimeDynamicDataLink
	{
		#region Constructors and Initialization

		private DynamicDataLinkSerializedData Data;

		/// <summary>
		/// Data must be assigned before CreateReflectionData, because instance members are bound to
		/// Data.TargetObject. Returns false when no getter exists, for example for a property
		/// without a public get accessor.
		/// </summary>
		public bool Init(DynamicDataLinkSerializedData data, MemberInfo memberInfo)
		{
			Data = data;
			m_targetMemberInfo = memberInfo;
			CreateReflectionData(memberInfo);
			return IsValid;
		}

		#endregion

		#region Public Properties and Methods

		public bool IsValid => m_getValueDelegate != null || m_getValueWithContextDelegate != null;

		public UnityEngine.Object TargetObject => Data.TargetObject;
		public MemberInfo TargetMemberInfo => m_targetMemberInfo;

		public Type ReturnedValueType => m_returnedValueType;

		[GenerateAOTData]
		public T GetValue(IMoonResolverContext context)
		{
			// The delegate that takes a context is used when it is set. Call this only when
			// IsValid is true, since otherwise the parameterless delegate is null.
			return m_getValueWithContextDelegate != null ? m_getValueWithContextDelegate(context) : m_getValueDelegate();
		}

		public bool IsLinkForObjectAndMemberInfoCombo(UnityEngine.Object targetObject, MemberInfo targetMemberInfo)
		{
			return Data.TargetObject == targetObject && m_targetMemberInfo == targetMemberInfo;
		}

		public DynamicDataLinkSerializedData GetSerializedData()
		{
			return Data;
		}

		#endregion

		#region Private Other Methods

		private void CreateReflectionData(MemberInfo memberInfo)
		{
			m_returnedValueType = typeof(T);
			var method = memberInfo as MethodInfo ?? (memberInfo as PropertyInfo)?.GetGetMethod();
			if (method == null) return;
			// Static members bind without a target, while instance members close over the stored
			// target object. CreateDelegate throws if the method's signature does not fit the
			// delegate type.
			Delegate Bind(Type delegateType) => method.IsStatic ? Delegate.CreateDelegate(delegateType, method) : Delegate.CreateDelegate(delegateType, Data.TargetObject, method);
			// One parameter matches the IsValidMethod shape that takes an IMoonResolverContext; no
			// parameters binds Func<T>.
			if (method.GetParameters().Length == 1)
				m_getValueWithContextDelegate = (Func<IMoonResolverContext, T>)Bind(typeof(Func<IMoonResolverContext, T>));
			else
				m_getValueDelegate = (Func<T>)Bind(typeof(Func<T>));
		}

		#endregion

		#region Overrides for Object

		public override string ToString()
		{
			return $"{Data.TargetObject}.{m_targetMemberInfo?.Name}";
		}

		#endregion

		private Func<IMoonResolverContext, T> m_getValueWithContextDelegate;
		private Func<T> m_getValueDelegate;

		private MemberInfo m_targetMemberInfo;

		private Type m_returnedValueType;
	}

	public static class DynamicDataLinkUtils
	{
		public const BindingFlags VALID_BINDING_FLAGS = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		/// <summary>
		/// This map also serves as the warmed-up flag that GetMemberInfoFromID checks.
		/// </summary>
		private static Dictionary<int, Type> m_classIDMap;
		/// <summary>
		/// Properties and methods are kept in separate maps, so a property and a method in the same
		/// class can share a field ID.
		/// </summary>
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
				MemberInfo = memberInfo;
				ReturnType = type;
			}

			public MemberInfo MemberInfo;
			public Type ReturnType;
		}

		public static void ResetStatics()
		{
			m_classIDMap = null;
			m_propertyInfoMap = null;
			m_methodInfoMap = null;
		}

		// The export classes are the game scripts, which share one assembly with this class
		private static void WarmAttributeCache()
		{
			m_classIDMap = new Dictionary<int, Type>();
			m_propertyInfoMap = new Dictionary<int, Dictionary<int, MemberInfo>>();
			m_methodInfoMap = new Dictionary<int, Dictionary<int, MethodInfo>>();
			// When two types share a class ID, TryAdd keeps the first type found, and the members
			// of the second type are never cached.
			foreach (var type in typeof(DynamicDataLinkUtils).Assembly.GetTypes())
			{
				var classID = GetClassID(type);
				if (classID != 0 && m_classIDMap.TryAdd(classID, type))
					WarmPropertyCache(classID, type);
			}
		}

		private static void WarmPropertyCache(int classID, Type type)
		{
			var properties = m_propertyInfoMap[classID] = new Dictionary<int, MemberInfo>();
			var methods = m_methodInfoMap[classID] = new Dictionary<int, MethodInfo>();
			// Fields are ignored, methods must pass IsValidMethod, and when a field ID repeats the
			// first member is kept.
			foreach (var member in type.GetMembers(VALID_BINDING_FLAGS))
			{
				if (member.GetCustomAttribute<DynamicDataExportAttribute>() == null) continue;
				if (member is PropertyInfo)
					properties.TryAdd(GetFieldID(type, member), member);
				else if (member is MethodInfo method && IsValidMethod(method))
					methods.TryAdd(GetFieldID(type, member), method);
			}
		}

		public static IRuntimeDynamicDataLink CreateRuntimeDynamicDataLinkFromData(DynamicDataLinkSerializedData data)
		{
			var info = GetMemberInfoFromID(data);
			if (info.MemberInfo == null) return null;
			// The generic argument is the member's value type. For example, a float property
			// yields RuntimeDynamicDataLink<float>, so resolvers can check the link's type with an
			// is test.
			var link = (IRuntimeDynamicDataLink)Activator.CreateInstance(typeof(RuntimeDynamicDataLink<>).MakeGenericType(info.ReturnType));
			return link.Init(data, info.MemberInfo) ? link : null;
		}

		private static InfoStruct GetMemberInfoFromID(DynamicDataLinkSerializedData data)
		{
			// The first lookup after startup or after ResetStatics scans the assembly.
			if (m_classIDMap == null) WarmAttributeCache();
			if (data.TargetMemberType == DataTargetMemberType.Method)
				return m_methodInfoMap.TryGetValue(data.ClassID, out var methods) && methods.TryGetValue(data.FieldID, out var method) ? new InfoStruct(method, method.ReturnType) : default;
			// Unknown class or field IDs return default, and its null MemberInfo makes the caller
			// return null.
			return m_propertyInfoMap.TryGetValue(data.ClassID, out var properties) && properties.TryGetValue(data.FieldID, out var property) ? new InfoStruct(property, ((PropertyInfo)property).PropertyType) : default;
		}

		// Returns a value and takes nothing or one IMoonResolverContext
		public static bool IsValidMethod(MethodInfo methodInfo)
		{
			var parameters = methodInfo.GetParameters();
			// For example, float Get() and float Get(IMoonResolverContext c) pass, while void Do()
			// and int Get(int x) fail.
			return methodInfo.ReturnType != typeof(void) && (parameters.Length == 0 || parameters.Length == 1 && parameters[0].ParameterType == typeof(IMoonResolverContext));
		}

		private static Type HackGetType(string name)
		{
			return null;
		}



		public static int GetClassID(Type targetObjectType, MemberInfo targetMemberInfo = null)
		{
			// Attributes inherited from a base class are not considered.
			var attribute = (targetMemberInfo?.DeclaringType ?? targetObjectType).GetCustomAttribute<DynamicDataExportClassAttribute>(false);
			return attribute == null ? 0 : (int)attribute.ID;
		}

		// -1 where the member is not exported
		public static int GetFieldID(Type targetObjectType, MemberInfo targetMemberInfo)
		{
			return targetMemberInfo.GetCustomAttribute<DynamicDataExportAttribute>()?.ID ?? -1;
		}
	}
}
