using System;
using UnityEngine;

namespace Moon
{
	[Serializable]
	public class MoonBounds : IWelviNo<Bounds>
	{
		/// <summary>
		/// Returned when the holder is static; other holders use the value found through
		/// m_resolver.
		/// </summary>
		[SerializeField]
		private Bounds m_staticValue;

		[SerializeField]
		private WelviNoData m_data = WelviNoData.Default;

		/// <summary>
		/// Cached state filled on first use; m_cachedProxyType is kept when the resolver supplies a
		/// proxy type instead of a value.
		/// </summary>
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;

		private IWelviNoResolver m_resolver;
		private IWelviNo<Bounds> m_cachedProxyType;

		#region Implementation of IMoonCrossSceneReferenceType

		public bool IsCrossSceneReference { get; }
		public CrossSceneReferenceId CrossSceneReferenceId { get; }

		#endregion

		#region Implementation of IWelviNo<out Bounds>

		public bool IsStaticValue { get; }

		public Bounds Resolve(IMoonResolverContext context = null)
		{
			return default(Bounds);
		}
		/// <summary>
		/// Meant for values that may not resolve; TryResolve also reports whether a value was
		/// found.
		/// </summary>
		public Bounds SafeResolve(IMoonResolverContext context = null)
		{
			return default(Bounds);
		}

		public bool CanResolve(IMoonResolverContext context = null)
		{
			return false;
		}

		public bool TryResolve(out Bounds value, IMoonResolverContext context = null)
		{
			value = default(Bounds);
			return false;
		}

		public void SetStaticValue(Bounds newValue)
		{
		}

		/// <summary>
		/// Writes to the resolver's source, not to m_staticValue; Bounds is copied because it is a
		/// struct.
		/// </summary>
		public void SetValueInResolver(Bounds newValue, IMoonResolverContext context = null)
		{
		}

		#endregion

		#region Implementation of ISerializableWelviNo

		public WelviNoData GetTypeData() => default(WelviNoData);

		#endregion
	}
}
