/*
 * Prepares an MSeniorGolden record for insertion by resetting its identity, status, tag and reason
 * fields to new-record defaults and drawing a UUID for the given key.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGolden
	{
		/// <summary>
		/// 设置新增默认值
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetAddDefaultBase(Domain.Common.DBKey aKey, MSeniorGolden aSource)
		{
			try
			{
				// A null source is skipped without error.
				if (aSource != null)
				{
					aSource.UUID = GuidFactory.GetGuid(aKey);
					aSource.ID = 0L;
					aSource.ConflictsStatus = 0;
					aSource.RepeatStatus = 0;
					aSource.OnlineStatus = Domain.CommEnum.EOnlineStatus.None;
					aSource.LocalStatus = string.Empty;
					aSource.Tag = Domain.CommEnum.ETagType.Default;
					aSource.TagBak = Domain.CommEnum.ETagType.Default;
					aSource.Reason = string.Empty;
					// Uses local time, not UTC.
					aSource.LastUpdateTime = DateTime.Now;
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so fields assigned before the failure
				// keep their new values.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
	}
}
