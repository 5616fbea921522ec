/*
 * Offers a non-inlined Initialize method whose empty body performs no work.
 */
using System.Runtime.CompilerServices;

namespace Editor.Domain.DomainBase {
    internal class RuntimeInitializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }
    }
}
