/*
 * Holds a tab name and a tab color as two mutable strings with no validation, both null until set.
 */
namespace Editor.BLL.ImportExport.Export
{
	public class TabNameAndTagColor
	{
		private string tabName;
		private string tabColor;

		public string TabName
		{
			// NoInlining makes the runtime keep each accessor as a real call instead of inlining
			// it into callers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return tabName;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				tabName = value;
			}
		}

		/// <summary>
		/// Any string is stored as given, and no color format is checked.
		/// </summary>
		public string TabColor
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return tabColor;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				tabColor = value;
			}
		}
	}
}
