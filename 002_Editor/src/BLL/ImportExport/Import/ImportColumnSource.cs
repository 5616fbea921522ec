/*
 * Holds four static tables mapping string keys to ImportColumnItem entries, shared across all
 * instances.
 */
using System.Collections.Generic;

namespace Editor.BLL.ImportExport.Import
{
	public partial class ImportColumnSource
	{
		/// <summary>
		/// Readonly fixes only the reference; callers can still add, change or remove entries.
		/// </summary>
		public static readonly Dictionary<string, ImportColumnItem> QH360Column;
		public static readonly Dictionary<string, ImportColumnItem> BaiduColumn;
		public static readonly Dictionary<string, ImportColumnItem> ShenmaColumn;
		public static readonly Dictionary<string, ImportColumnItem> SogouColumn;
		public ImportColumnSource()
		{
		}
	}
}
