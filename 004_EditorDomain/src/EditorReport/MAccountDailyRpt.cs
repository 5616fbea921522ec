/*
 * Derives from JW_AccountDailyRpt, adding only an explicit empty parameterless constructor.
 */
using Pro.Common;

namespace Editor.Domain.EditorReport
{
	public class MAccountDailyRpt : JW_AccountDailyRpt
	{
		public MAccountDailyRpt()
		{
			
		}
	}
}
