/*
 * Wraps one value of a fixed type (float, int, long, Matrix4x4 or Quaternion), held either
 * directly in a serialized field or reached through a resolver described by serialized
 * WelviNoData. Every class has the same shape and passes its work to WelviNoHolder. CanResolve
 * hands the runtime cache fields to the holder by ref so it can fill them. Resolve, SafeResolve
 * and SetValueInResolver call CanResolve first, so those fields are set before they are read.
 * SetStaticValue stores a plain value and clears m_isInitialized.
 */
using Moon.Extensions;
namespace Moon {
	/// <summary>
	/// Only m_staticValue and m_data are saved by Unity, because the other private fields carry no
	/// SerializeField. After loading, the cache fields start at their defaults and are left for
	/// CanResolve to fill through its ref parameters.
	/// </summary>
	[System.Serializable]
	public class MoonFloat : IWelviNo<float>, IWelviNo {
		[UnityEngine.SerializeField]
		private float m_staticValue;
		[UnityEngine.SerializeField]
		private Moon.WelviNoData m_data;
		/// <summary>
		/// Passed by ref to WelviNoHolder.CanResolve along with m_isStatic, m_canResolve,
		/// m_resolver and m_cachedProxyType. SetStaticValue sets it back to false so the holder
		/// does not treat those fields as already initialized for the new data.
		/// </summary>
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;
		/// <summary>
		/// Assigned only through CanResolve's ref parameter. Resolve reads it, and
		/// SetValueInResolver casts it to IWelviNoEditableResolver.
		/// </summary>
		private Moon.IWelviNoResolver m_resolver;
		/// <summary>
		/// Typed as the same IWelviNo&lt;float&gt; contract as this class, so a proxy can stand in
		/// wherever the wrapper itself is accepted.
		/// </summary>
		private Moon.IWelviNo<float> m_cachedProxyType;
		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public Moon.CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
		public bool IsStaticValue => m_data.IsStaticValue();
		/// <summary>
		/// CanResolve runs first only for its effect on the ref fields. Its bool is ignored, so
		/// Resolve goes ahead with whatever m_isStatic, m_resolver and m_cachedProxyType hold even
		/// when CanResolve returned false.
		/// </summary>
		public float Resolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
		/// <summary>
		/// Discards TryResolve's bool. Because TryResolve starts value at default(float), a failed
		/// resolve gives 0 unless the holder writes something else into it.
		/// </summary>
		public float SafeResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { TryResolve(out float value, context); return value; }
		public bool CanResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
		/// <summary>
		/// value must be assigned here because the holder takes it by ref, not out. The holder
		/// receives the wrapper itself rather than its separate fields.
		/// </summary>
		public bool TryResolve(out float value, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { value = default(float); return WelviNoHolder.TryResolve(this, ref value, context); }
		/// <summary>
		/// m_data is replaced by WelviNoData.Default together with the new value. m_isInitialized
		/// is cleared so the next CanResolve does not start from cache fields computed from the old
		/// data.
		/// </summary>
		public void SetStaticValue(float newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
		/// <summary>
		/// Calls CanResolve first so m_resolver is set. If the resolver is null or is not an
		/// IWelviNoEditableResolver, the ?. turns the write into a silent no-op.
		/// </summary>
		public void SetValueInResolver(float newValue, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
		public Moon.WelviNoData GetTypeData() { return m_data; }
	}
	/// <summary>
	/// Same fields and delegation as MoonFloat, for int, plus a ToString override.
	/// </summary>
	[System.Serializable]
	public class MoonInt : IWelviNo<int>, IWelviNo {
		[UnityEngine.SerializeField]
		private int m_staticValue;
		[UnityEngine.SerializeField]
		private Moon.WelviNoData m_data;
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;
		private Moon.IWelviNoResolver m_resolver;
		private Moon.IWelviNo<int> m_cachedProxyType;
		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public Moon.CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
		public bool IsStaticValue => m_data.IsStaticValue();
		public int Resolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
		public int SafeResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { TryResolve(out int value, context); return value; }
		public bool CanResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
		public bool TryResolve(out int value, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { value = default(int); return WelviNoHolder.TryResolve(this, ref value, context); }
		public void SetStaticValue(int newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
		public void SetValueInResolver(int newValue, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
		public Moon.WelviNoData GetTypeData() { return m_data; }
		/// <summary>
		/// Goes through SafeResolve with no context, so printing the value triggers CanResolve and
		/// may fill the cache as a side effect. It shows 0 when TryResolve leaves value at its
		/// default.
		/// </summary>
		public override string ToString() => SafeResolve().ToString();
	}
	/// <summary>
	/// Same pattern for long. SafeResolve falls back to 0L when the holder leaves value unset.
	/// </summary>
	[System.Serializable]
	public class MoonLong : IWelviNo<long>, IWelviNo {
		[UnityEngine.SerializeField]
		private long m_staticValue;
		[UnityEngine.SerializeField]
		private Moon.WelviNoData m_data;
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;
		private Moon.IWelviNoResolver m_resolver;
		private Moon.IWelviNo<long> m_cachedProxyType;
		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public Moon.CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
		public bool IsStaticValue => m_data.IsStaticValue();
		public long Resolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
		public long SafeResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { TryResolve(out long value, context); return value; }
		public bool CanResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
		public bool TryResolve(out long value, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { value = default(long); return WelviNoHolder.TryResolve(this, ref value, context); }
		public void SetStaticValue(long newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
		/// <summary>
		/// The long is passed to SetValueOnSource unchanged. m_staticValue is not touched, so a
		/// later Resolve only reflects the write if it goes through the resolver.
		/// </summary>
		public void SetValueInResolver(long newValue, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
		public Moon.WelviNoData GetTypeData() { return m_data; }
	}
	/// <summary>
	/// Same pattern for Matrix4x4. default(Matrix4x4) is the all-zero matrix, not
	/// Matrix4x4.identity, so a failed SafeResolve yields zeros.
	/// </summary>
	[System.Serializable]
	public class MoonMatrix4x4 : IWelviNo<UnityEngine.Matrix4x4>, IWelviNo {
		[UnityEngine.SerializeField]
		private UnityEngine.Matrix4x4 m_staticValue;
		[UnityEngine.SerializeField]
		private Moon.WelviNoData m_data;
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;
		private Moon.IWelviNoResolver m_resolver;
		private Moon.IWelviNo<UnityEngine.Matrix4x4> m_cachedProxyType;
		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public Moon.CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
		public bool IsStaticValue => m_data.IsStaticValue();
		public UnityEngine.Matrix4x4 Resolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
		public UnityEngine.Matrix4x4 SafeResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { TryResolve(out UnityEngine.Matrix4x4 value, context); return value; }
		public bool CanResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
		public bool TryResolve(out UnityEngine.Matrix4x4 value, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { value = default(UnityEngine.Matrix4x4); return WelviNoHolder.TryResolve(this, ref value, context); }
		/// <summary>
		/// The struct is copied into m_staticValue. Later changes to the caller's matrix do not
		/// reach this wrapper.
		/// </summary>
		public void SetStaticValue(UnityEngine.Matrix4x4 newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
		public void SetValueInResolver(UnityEngine.Matrix4x4 newValue, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
		public Moon.WelviNoData GetTypeData() { return m_data; }
	}
	/// <summary>
	/// Same pattern for Quaternion. default(Quaternion) has x, y, z and w all zero, unlike
	/// Quaternion.identity where w is 1, so a SafeResolve fallback is not a unit rotation.
	/// </summary>
	[System.Serializable]
	public class MoonQuaternion : IWelviNo<UnityEngine.Quaternion>, IWelviNo {
		[UnityEngine.SerializeField]
		private UnityEngine.Quaternion m_staticValue;
		[UnityEngine.SerializeField]
		private Moon.WelviNoData m_data;
		private bool m_isInitialized;
		private bool m_isStatic;
		private bool m_canResolve;
		private Moon.IWelviNoResolver m_resolver;
		private Moon.IWelviNo<UnityEngine.Quaternion> m_cachedProxyType;
		public bool IsCrossSceneReference => m_data.IsCrossSceneReference();
		public Moon.CrossSceneReferenceId CrossSceneReferenceId => m_data.GetCrossSceneReferenceId();
		public bool IsStaticValue => m_data.IsStaticValue();
		/// <summary>
		/// As in the other wrappers, the static value and the cache fields are passed separately,
		/// after CanResolve has had the chance to set them.
		/// </summary>
		public UnityEngine.Quaternion Resolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); return WelviNoHolder.Resolve(m_staticValue, m_data, m_isStatic, m_resolver, m_cachedProxyType, context); }
		public UnityEngine.Quaternion SafeResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { TryResolve(out UnityEngine.Quaternion value, context); return value; }
		public bool CanResolve([System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { return WelviNoHolder.CanResolve(m_data, ref m_isInitialized, ref m_isStatic, ref m_canResolve, ref m_resolver, ref m_cachedProxyType, context); }
		public bool TryResolve(out UnityEngine.Quaternion value, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { value = default(UnityEngine.Quaternion); return WelviNoHolder.TryResolve(this, ref value, context); }
		public void SetStaticValue(UnityEngine.Quaternion newValue) { m_staticValue = newValue; m_data = WelviNoData.Default; m_isInitialized = false; }
		public void SetValueInResolver(UnityEngine.Quaternion newValue, [System.Runtime.InteropServices.Optional] Moon.IMoonResolverContext context) { CanResolve(context); (m_resolver as IWelviNoEditableResolver)?.SetValueOnSource(newValue, context, m_data.ExtraData); }
		/// <summary>
		/// Returns m_data as stored. After SetStaticValue it is WelviNoData.Default.
		/// </summary>
		public Moon.WelviNoData GetTypeData() { return m_data; }
	}
}
