/*
 * Prepares an MSeniorGoodsWindow entity for insertion by overwriting its fields with add-time
 * defaults: a UUID derived from the key, zeroed ID and statuses, matching Tag/TagBak and
 * Pause/PauseBak pairs, and the current time.
 */
using System;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Prilarix.Common;
namespace Editor.BLL.EditorDB
{
	/// <summary>
	/// 业务逻辑类
	/// </summary>
	public partial class BSeniorGoodsWindow
	{
		#region 默认值的设置
		/// <summary>
		///  设置一个实体的默认值，系统使用者可以根据项目需求在本方法中如何设置
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetAddDefaultBase(DBKey aKey, MSeniorGoodsWindow aSource
			)
		{
			try
			{
				// A null entity is skipped without error.
				if (aSource != null)
				{
					// UUID comes from GuidFactory using aKey; ID 0 replaces whatever value the
					// object already held.
					aSource.UUID = GuidFactory.GetGuid(aKey);
					aSource.ID = 0;
					aSource.ConflictsStatus = 0;//默认无冲突
					aSource.RepeatStatus = 0;//默认未重复
					aSource.OnlineStatus = EOnlineStatus.None;//默认未上线
					aSource.LocalStatus = string.Empty;//默认空
					aSource.Tag = ETagType.Default;//TAG是1表示启用中
					aSource.TagBak = ETagType.Default;//TAGBak是1表示启用中
					aSource.Pause = EPause.enable;//默认不是暂停状态
					aSource.PauseBak = EPause.enable;//默认不是暂停状态
					aSource.Reason = string.Empty;//在线状态原因
					// Local time from DateTime.Now, not UTC.
					aSource.LastUpdateTime = DateTime.Now;
				}
			}
			catch (Exception e)
			{

				// Exceptions are logged and swallowed, so a caller cannot tell if defaults were
				// only partly applied.
				App.Logging.LogContext.GetLogger().Print.Error(e);
			}
		}
		#endregion
	}
}
