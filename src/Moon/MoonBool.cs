/*
 * Holds a bool that is either a serialized constant or a resolver reference described by
 * WelviNoData, and hands the resolving to WelviNoHolder. The fields that are not serialized cache
 * what CanResolve works out. They are passed by reference so the helper can fill them once and
 * keep them between calls.
 */
using System;
using Moon.Extensions;
using UnityEngine;

namespace Moon
{
	[Serializable]
	public class MoonBool : IWelviNo<bool>
	{
		[SerializeField]
		private bool m_staticValue;

		[SerializeField]
		private WelviNoData m_data = WelviNoData.Default;

		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;

		private IWelviNoResolver m_resolver;
		private IWelviNo<bool> m_cachedProxyType;

		#region Implementation of IMoonCrossSceneReferenceType

		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();

		#endregion

		#region Implementation of IWelviNo<out bool>

		public bool IsStaticValue => m_data.IsStaticValue();

		public bool Resolve(IMoonResolverContext context = null)
		{
			// Called first so that the cached resolver fields are set up before they are read
			// below.
			CanResolve(context);
			return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context);
		}
		public bool SafeResolve(IMoonResolverContext context = null)
		{
			// The success flag is dropped; TryResolve starts value as false.
			TryResolve(out bool value, context);
			return value;
		}

		public bool CanResolve(IMoonResolverContext context = null)
		{
			return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context);
		}

		public bool TryResolve(out bool value, IMoonResolverContext context = null)
		{
			value = false;
			return WelviNoHolder.TryResolve(this, ref value, context);
		}

		public void SetStaticValue(bool newValue)
		{
			m_staticValue = newValue;
			m_data = WelviNoData.Default;
			// Clearing this flag makes the next CanResolve redo its setup against the reset data.
			m_isInitialized = false;
		}

		public void SetValueInResolver(bool newValue, IMoonResolverContext context = null)
		{
			CanResolve(context);
			(m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData);
		}

		#endregion

		#region Implementation of ISerializableWelviNo

		public WelviNoData GetTypeData() => m_data;

		#endregion
	}
}
