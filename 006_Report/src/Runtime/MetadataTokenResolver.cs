/*
 * Turns integer metadata tokens into runtime type and field handles by looking them up in the
 * first module of the assembly that contains this class.
 */
using System;
using System.Runtime.CompilerServices;

namespace Runtime {
    internal class MetadataTokenResolver {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle ResolveTypeHandle(int token) {
            return Module.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle ResolveFieldHandle(int token) {
            return Module.GetRuntimeFieldHandleFromMetadataToken(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MetadataTokenResolver() {
        }

        /// <summary>
        /// Set once by the static initializer before either resolve method can run, so every token
        /// is read against this one module.
        /// </summary>
        internal static ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
    }
}
