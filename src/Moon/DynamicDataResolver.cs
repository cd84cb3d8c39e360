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
		/// A dedicated int comparer for the link dictionary, so it does not fall back on the
		/// default comparer.
		/// </summary>
		private class IntEqualityComparer : IEqualityComparer<int>
		{
			#region Implementation of IEqualityComparer<in int>

			public bool Equals(int x, int y)
			{
				return false;
			}

			public int GetHashCode(int obj)
			{
				return 0;
			}

			#endregion
		}

		#endregion

		[Serializable]
		public struct SerializedDynamicDataLinkItem
		{
			/// <summary>
			/// Key of the link in DataLinks; resolver extra data names a link by this value.
			/// </summary>
			public int Guid;
			public DynamicDataLinkSerializedData DataLinkItem;
		}
		#region Implementation of IMoonResolver

		/// <summary>
		/// Unity cannot serialize a Dictionary, so links are kept as a list and rebuilt into
		/// DataLinks after loading.
		/// </summary>
		[SerializeField]
		private List<SerializedDynamicDataLinkItem> SerializedDataItems;

		//Runtime use data
		private Dictionary<int, IRuntimeDynamicDataLink> DataLinks;

		public T ResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData)
		{
			return default(T);
		}

		public bool CanResolveSource<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData)
		{
			return false;
		}

		private bool DoesDataLinkForTypeExist<T>(int guid)
		{
			return false;
		}

		private T GetValueForDataLink<T>(int guid, IMoonResolverContext context)
		{
			return default(T);
		}

		#endregion

		#region Implementation of ISerializationCallbackReceiver

		public void OnBeforeSerialize()
		{
		}

		/// <summary>
		/// Runs on Unity's loading thread, where most Unity API calls are not allowed, so only
		/// plain data should be touched here.
		/// </summary>
		public void OnAfterDeserialize()
		{
		}

		#endregion

		#region Implementation of IWelviNo<T>

		/// <summary>
		/// This resolver never hands out a proxy type.
		/// </summary>
		public bool IsWelviNoProxy<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => false;

		public IWelviNo<T> GetProxyType<T>(IMoonResolverContext context, WelviNoExtraData resolverExtraData) => null;

		#endregion
	}
}
