using System.Runtime.InteropServices;
using UnityEngine;

namespace Moon
{
	// A typed version of IWelviNo
	public interface IWelviNo<T> : IWelviNo
	{
		/// <summary>
		/// Unlike TryResolve, this may throw when the value cannot be resolved.
		/// </summary>
		T Resolve([Optional]IMoonResolverContext context);

		T SafeResolve([Optional]IMoonResolverContext context);

		// A bit more verbos safe call that doesn't throw exceptions
		bool TryResolve(out T value, [Optional]IMoonResolverContext context);

		void SetStaticValue(T newValue);

		void SetValueInResolver(T newValue, [Optional]IMoonResolverContext context);
	}
}
