/*
 * Gives typed access to the embedded resource table named
 * Pro.EditorBaiduClient.Properties.Resources in this assembly. The ResourceManager is built on the
 * first read of its property and reused on later reads. Culture is a plain static slot, null until
 * it is set.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace Pro.EditorBaiduClient.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Created only when first needed, so the resource table is not opened at type
				// load, and every later read returns this same instance.
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("Pro.EditorBaiduClient.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return resourceCulture;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				resourceCulture = value;
			}
		}
	}
}
