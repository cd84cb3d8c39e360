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
	}

	[System.Serializable]
	public struct WelviNoExtraData
	{
		public int IntExtraData;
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
