/*
 * Contract for a runtime link to a member of a Unity object, saved by GetSerializedData and
 * rebuilt by Init.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Moon
{
	public interface IRuntimeDynamicDataLink
	{
		UnityEngine.Object TargetObject { get; }		// Could be an AssetBundle or a Component or GameObject
		MemberInfo TargetMemberInfo { get; }

		Type ReturnedValueType { get; }

		bool IsValid { get; }
		DynamicDataLinkSerializedData GetSerializedData();
		bool Init(DynamicDataLinkSerializedData data, MemberInfo memberInfo);

		/// <summary>
		/// Asks whether this link targets the given object and member together.
		/// </summary>
		bool IsLinkForObjectAndMemberInfoCombo(UnityEngine.Object targetObject, MemberInfo targetMemberInfo);
	}
}
