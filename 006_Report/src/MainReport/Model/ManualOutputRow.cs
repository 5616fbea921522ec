/*
 * Declares an internal enum whose only named member, Header, equals -1.
 */
namespace MainReport.Model
{
	internal enum ManualOutputRow
	{
		/// <summary>
		/// Because Header is -1, the default value 0 of this enum is not Header.
		/// </summary>
		Header = -1
	}
}
