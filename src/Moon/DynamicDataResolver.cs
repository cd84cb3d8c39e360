/*
 * Maps integer GUIDs to data links, so that a WelviNo value can read an exported member through
 * this resolver. At runtime the links live in DataLinks, and they are saved as
 * SerializedDataItems. Unity's serialization callbacks convert between the two forms, and after
 * loading each link is rebuilt through DynamicDataLinkUtils. The GUID is taken from IntExtraData
 * in the resolver's extra data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Moon
{
	[Serializable]
	public class DynamicDataResolver : IWelviNoResolver, ISerializationCallbackReceiver
	{
		#region IntEqualityComparer

		/// <summary>
		/// Each int is its own hash code.
		/// </summary>
		private class IntEqualityComparer : IEqualityComparer<int>
		{
			#region Implementation of IEqualityComparer<in int>

			public bool Equals(int x, int y)
			{
				return x == y;
			}

			public int GetHashCode(int obj)
			{
				return obj;
			}

			#endregion
		}

		#endregion

		[Serializable]
		public struct SerializedDynamicDataLinkItem
		{
			public int Guid;
			public DynamicDataLinkSerializedData DataLinkItem;
		}
		#region Implementation of IMoonResolver

		[SerializeField]
		private List<SerializedDynamicDataLinkItem> SerializedDataItems;

		//Runtime use data
		private Dictionary<int, IRuntimeDynamicDataLink> DataLinks;

		public T ResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData)
		{
			return GetValueForDataLink<T>(resolverExtraData.IntExtraData, context);
		}

		public bool CanResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData)
		{
			return DoesDataLinkForTypeExist<T>(resolverExtraData.IntExtraData);
		}

		// This resolver serves every type, each through its own links
		public IWelviNoResolver GetResolverForTypeID(int typeID)
		{
			return this;
		}

		private bool DoesDataLinkForTypeExist<T>(int guid)
		{
			// The is test needs an exact type match: a link built for float does not satisfy a
			// request for double.
			return DataLinks != null && DataLinks.TryGetValue(guid, out var link) && link is RuntimeDynamicDataLink<T>;
		}

		private T GetValueForDataLink<T>(int guid, IMoonResolverContext context)
		{
			if (DataLinks != null && DataLinks.TryGetValue(guid, out var link) && link is RuntimeDynamicDataLink<T> typedLink)
				return typedLink.GetValue(context);
			// A missing GUID, a resolver that was never deserialized and a type mismatch all end
			// here, so check CanResolveSource first.
			throw new InvalidOperationException($"No data link {guid} of type {typeof(T)}");
		}

		#endregion

		#region Implementation of ISerializationCallbackReceiver

		public void OnBeforeSerialize()
		{
			// Without runtime links, the previously loaded list is left as it is.
			if (DataLinks == null) return;
			SerializedDataItems = new List<SerializedDynamicDataLinkItem>();
			foreach (var pair in DataLinks)
				SerializedDataItems.Add(new SerializedDynamicDataLinkItem { Guid = pair.Key, DataLinkItem = pair.Value.GetSerializedData() });
		}

		public void OnAfterDeserialize()
		{
			DataLinks = new Dictionary<int, IRuntimeDynamicDataLink>(new IntEqualityComparer());
			// Items whose member can no longer be found or bound are dropped. The next
			// OnBeforeSerialize rebuilds the list from DataLinks alone, so the dropped items are
			// not written back.
			if (SerializedDataItems == null) return;
			foreach (var item in SerializedDataItems)
			{
				var link = DynamicDataLinkUtils.CreateRuntimeDynamicDataLinkFromData(item.DataLinkItem);
				if (link != null) DataLinks[item.Guid] = link;
			}
		}

		#endregion

		#region Implementation of IWelviNo<T>

		public bool IsWelviNoProxy<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => false;

		public IWelviNo<T> GetProxyType<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => null;

		#endregion
	}
}
