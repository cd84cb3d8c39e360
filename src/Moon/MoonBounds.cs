/*
 * Holds a Bounds that is either a serialized constant or a resolver reference stored in
 * WelviNoData, and resolves it through WelviNoHolder. The cache fields of each instance are passed
 * by reference so the helper can set them up once and reuse them.
 */
using System;
using Moon.Extensions;
using UnityEngine;

namespace Moon
{
	[Serializable]
	public class MoonBounds : IWelviNo<Bounds>
	{
		[SerializeField]
		private Bounds m_staticValue;

		[SerializeField]
		private WelviNoData m_data = WelviNoData.Default;

		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;

		private IWelviNoResolver m_resolver;
		private IWelviNo<Bounds> m_cachedProxyType;

		#region Implementation of IMoonCrossSceneReferenceType

		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();

		#endregion

		#region Implementation of IWelviNo<out Bounds>

		public bool IsStaticValue => m_data.IsStaticValue();

		public Bounds Resolve(IMoonResolverContext context = null)
		{
			// Sets up the cached resolver state that the following Resolve call relies on.
			CanResolve(context);
			return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context);
		}
		public Bounds SafeResolve(IMoonResolverContext context = null)
		{
			// The success flag is ignored, and value starts as default(Bounds) in TryResolve
			// before the helper runs.
			TryResolve(out Bounds value, context);
			return value;
		}

		public bool CanResolve(IMoonResolverContext context = null)
		{
			return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context);
		}

		public bool TryResolve(out Bounds value, IMoonResolverContext context = null)
		{
			value = default(Bounds);
			return WelviNoHolder.TryResolve(this, ref value, context);
		}

		public void SetStaticValue(Bounds newValue)
		{
			m_staticValue = newValue;
			// Resetting the data and clearing m_isInitialized makes the next CanResolve redo its
			// setup instead of keeping a cached resolver.
			m_data = WelviNoData.Default;
			m_isInitialized = false;
		}

		public void SetValueInResolver(Bounds newValue, IMoonResolverContext context = null)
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
