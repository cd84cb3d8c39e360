using System;
using UnityEngine;

namespace Moon
{
	[Serializable]
	public class MoonBool : IWelviNo<bool>
	{
		[SerializeField]
		private bool m_staticValue;

		/// <summary>
		/// Holds which resolver, if any, supplies the value; the default points at the static
		/// value.
		/// </summary>
		[SerializeField]
		private WelviNoData m_data = WelviNoData.Default;

		/// <summary>
		/// These flags are set once on first use so later resolves skip the resolver lookup.
		/// </summary>
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;

		private IWelviNoResolver m_resolver;
		private IWelviNo<bool> m_cachedProxyType;

		#region Implementation of IMoonCrossSceneReferenceType

		public bool IsCrossSceneReference { get; }
		public CrossSceneReferenceId CrossSceneReferenceId { get; }

		#endregion

		#region Implementation of IWelviNo<out bool>

		public bool IsStaticValue { get; }

		public bool Resolve(IMoonResolverContext context = null)
		{
			return false;
		}
		/// <summary>
		/// Unlike Resolve, meant to be called when the value may not be resolvable.
		/// </summary>
		public bool SafeResolve(IMoonResolverContext context = null)
		{
			return false;
		}

		public bool CanResolve(IMoonResolverContext context = null)
		{
			return false;
		}

		public bool TryResolve(out bool value, IMoonResolverContext context = null)
		{
			value = false;
			return false;
		}

		public void SetStaticValue(bool newValue)
		{
		}

		/// <summary>
		/// Writes through the resolver rather than into m_staticValue, so a static holder does not
		/// change.
		/// </summary>
		public void SetValueInResolver(bool newValue, IMoonResolverContext context = null)
		{
		}

		#endregion

		#region Implementation of ISerializableWelviNo

		public WelviNoData GetTypeData() => default(WelviNoData);

		#endregion
	}
}
