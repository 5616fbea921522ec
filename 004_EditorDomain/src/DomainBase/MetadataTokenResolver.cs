/*
 * Turns integer metadata tokens into runtime type and field handles, each resolved against one
 * module handle held in a static field.
 */
using System;
using System.Runtime.CompilerServices;

namespace Editor.Domain.DomainBase
{
	internal class MetadataTokenResolver
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle GetFieldHandle(int token)
		{
			return MetadataTokenResolver.moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		/// <summary>
		/// Comes from the first module of this class's assembly, so every token is read in that
		/// module's metadata.
		/// </summary>
		internal static ModuleHandle moduleHandle = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;
	}
}
