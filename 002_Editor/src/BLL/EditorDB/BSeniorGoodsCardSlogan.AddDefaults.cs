/*
 * Resets a slogan record to the values of a freshly added entry: a UUID derived from the key, zero
 * ID and statuses, default tag and pause with matching backups, empty texts and the current local
 * time.
 */
using System;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGoodsCardSlogan
	{
		public static void SetAddDefaultBase(Editor.Domain.Common.DBKey aKey, Editor.Domain.EditorDB.MSeniorGoodsCardSlogan aSource)
		{
			// A null source is skipped, and any exception is logged rather than rethrown.
			try
			{
				if (aSource != null)
				{
					aSource.UUID = Editor.BLL.Factory.GuidFactory.GetGuid(aKey);
					aSource.ID = 0L;
					aSource.ConflictsStatus = 0;
					aSource.RepeatStatus = 0;
					aSource.OnlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
					aSource.LocalStatus = string.Empty;
					aSource.Tag = Editor.Domain.CommEnum.ETagType.Default;
					aSource.TagBak = Editor.Domain.CommEnum.ETagType.Default;
					aSource.Pause = Editor.Domain.CommEnum.EPause.enable;
					aSource.PauseBak = Editor.Domain.CommEnum.EPause.enable;
					aSource.Reason = string.Empty;
					aSource.LastUpdateTime = DateTime.Now;
				}
			}
			catch (Exception aE)
			{
				App.Logging.LogContext.GetLogger().Print.Error(aE);
			}
		}
	}
}
