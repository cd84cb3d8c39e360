using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
	// So we can serialize this structure a debug it in the editor
	[System.Serializable]
	public struct WelviNoData
	{
		/// <summary>
		/// Object the resolver reads from; ExtraData carries settings passed to the resolver with
		/// it.
		/// </summary>
		public UnityEngine.Object UnityObjectRef;
		public WelviNoExtraData ExtraData;
		public DataType dataType;

		// Static is the zero value, so untouched data gives the holder's static value
		public enum DataType
		{
			Static,
			AcessorResolver,	// UnityObjectRef is the object that has the resolver
			Volitile,
			CrossSceneReference	// UnityObjectRef lives in another scene; ExtraData.IntExtraData is its id
		}

		public static WelviNoData Default => new WelviNoData { dataType = DataType.Static };
	}

	[System.Serializable]
	public struct WelviNoExtraData
	{
		public int IntExtraData;
	}

	// Id of an object in another scene
	[System.Serializable]
	public struct CrossSceneReferenceId
	{
		public int Id;
	}

	// A non-template version
	public interface IWelviNo
	{
		bool IsStaticValue { get; }

		WelviNoData GetTypeData();

		/// <summary>
		/// Context is optional, so callers may pass nothing.
		/// </summary>
		bool CanResolve([Optional]IMoonResolverContext context);

		// If this is true then this type is referencing something within another scene
		bool IsCrossSceneReference { get; }
	}
}
