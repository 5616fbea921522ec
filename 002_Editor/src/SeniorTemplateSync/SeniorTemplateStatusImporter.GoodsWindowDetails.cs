/*
 * Applies status changes from incoming records to four kinds of senior-template rows: goods
 * windows, article details, Android details and iOS details. For each kind, a Fill method copies
 * plan, group, row id, online status and reason from the record's fields into a new entity. The
 * matching Update method sets defaults, fills the entity, skips rows whose plan or group is
 * missing from the shared _plans and _groups lookups, and runs a parameterized UPDATE. The UPDATE
 * command is built once per data type and cached in _updateCommands, so later records only rebind
 * parameters. An Update method returns false only when an exception reaches its catch; skipped
 * records return true.
 */
using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;

namespace SeniorTemplateSync
{
    partial class SeniorTemplateStatusImporter
    {
        #region 更新数据独有的方法

        /// <summary>
        /// 赋值实体类
        /// </summary>
        /// <param name="p_m"></param>
        /// <param name="p_json"></param>
		private void FillSeniorGoodsWindow(MSeniorGoodsWindow p_m, SeniorTemplateSync.RecordSource p_json)
		{
			// Any exception while reading fields is logged and swallowed, so the caller continues
			// with an entity holding its defaults plus whatever fields were set before the
			// failure.
			try
			{
				// Fields are matched in record order; a name that appears twice keeps the later
				// value, and names matching none of the five keys are ignored.
				foreach (var item in p_json.GetFields())
				{
					var name = item.GetContent();
					// The row-id, status and reason keys compared here are the same ones
					// UpdateSeniorGoodsWindow binds as parameters, so changing one key means
					// changing both places.
					if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
						p_m.PlanID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
						p_m.GroupID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
						p_m.ID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
					{
						// The raw value and the data type go to the status parser; when it returns
						// false, OnlineStatus keeps the value set by the defaults call before
						// filling.
						if (_statusParser.TryGetOnlineStatus(EDataType.SeniorGoodsWindow, item.Data, out EOnlineStatus status))
							p_m.OnlineStatus = status;
					}
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
						p_m.Reason = item.Data;
				}
			}
			catch (Exception E)
			{
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138342), E);
			}
		}

		/// <summary>
		/// 高级窗口
		/// </summary>
		/// <param name="p_json"></param>
		/// <param name="p_conn"></param>
		/// <returns></returns>
		private bool UpdateSeniorGoodsWindow(SeniorTemplateSync.RecordSource p_json, DbConnection p_conn)
		{
			try
			{
				var m = new MSeniorGoodsWindow();
				// Defaults are applied before filling so that values from the record overwrite
				// them, not the other way round.
				BSeniorGoodsWindow.SetAddDefaultBase(_taskCommand.Key, m);
				FillSeniorGoodsWindow(m, p_json);

				// A record whose plan is not in _plans is skipped without touching the database,
				// yet returns true, so the caller treats it as handled.
				if (!_plans.ContainsKey(m.PlanID))
					return true;
				// The group check runs only after the plan check passes; both must hold for the
				// update to run.
				if (!_groups.ContainsKey(m.GroupID))
					return true;

				DbCommand com = null;
				// The cache is keyed by data type, so this kind builds its command on first use
				// and every later record reuses it while _updateCommands holds it.
				if (_updateCommands.ContainsKey(EDataType.SeniorGoodsWindow))
				{
					com = _updateCommands[EDataType.SeniorGoodsWindow];
				}
				else
				{
					var wheres = new List<SqlWhere>();
					// The WHERE matches on the key that FillSeniorGoodsWindow maps to ID; 0L only
					// fills the slot while building, and each call binds the real id below.
					var where = DalFactory.EditorDB.SeniorGoodsWindow.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
					wheres.Add(where);

					// Only status and reason are listed as update keys, so plan, group and other
					// entity fields are not written by this command.
					string[] keys = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
					// The command is built from the p_conn of the first call for this type; later
					// calls reuse the cached command and do not use their own p_conn to build one.
					com = DalFactory.EditorDB.SeniorGoodsWindow.GetUpdateCommand(p_conn, wheres, keys);

					// The command is stored before any parameter is bound, so it stays cached even
					// if binding or executing this record fails.
					_updateCommands[EDataType.SeniorGoodsWindow] = com;
				}

				// Parameters are rebound on every call because the cached command still holds the
				// previous record's values.
				DalFactory.EditorDB.SeniorGoodsWindow.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), m.ID);
				// The enum is written as its integer value.
				DalFactory.EditorDB.SeniorGoodsWindow.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)m.OnlineStatus);
				DalFactory.EditorDB.SeniorGoodsWindow.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), m.Reason);

				DalFactory.EditorDB.SeniorGoodsWindow.ExecuteNonQuery(com);
				// Progress is reported only after the execute succeeds, never for skipped records;
				// the shared counters are passed as they stand and are not changed here.
				_progressCallback(_processedCount, _totalCount, EDataType.SeniorGoodsWindow);

				return true;
			}
			catch (Exception E)
			{
				// A failure in building, binding or executing is logged and reported as false to
				// the caller.
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138296), E);
				return false;
			}
		}

		/// <summary>
		/// 赋值实体类
		/// </summary>
		/// <param name="p_m"></param>
		/// <param name="p_json"></param>
		private void FillSeniorArticleDetail(MSeniorArticleDetail p_m, SeniorTemplateSync.RecordSource p_json)
		{
			try
			{
				// Same field mapping as FillSeniorGoodsWindow, with an exception likewise logged
				// and swallowed.
				foreach (var item in p_json.GetFields())
				{
					var name = item.GetContent();
					if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
						p_m.PlanID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
						p_m.GroupID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
						p_m.ID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
					{
						// Status is parsed for EDataType.SeniorArticleDetail; on failure the
						// default from SetAddDefault remains.
						if (_statusParser.TryGetOnlineStatus(EDataType.SeniorArticleDetail, item.Data, out EOnlineStatus status))
							p_m.OnlineStatus = status;
					}
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
						p_m.Reason = item.Data;
				}
			}
			catch (Exception E)
			{
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138452), E);
			}
		}

		/// <summary>
		/// 高级图文详情
		/// </summary>
		/// <param name="p_json"></param>
		/// <param name="p_conn"></param>
		/// <returns></returns>
		private bool UpdateSeniorArticleDetail(SeniorTemplateSync.RecordSource p_json, DbConnection p_conn)
		{
			try
			{
				var m = new MSeniorArticleDetail();
				// Defaults come from SetAddDefault here, while the other three update methods call
				// SetAddDefaultBase.
				BSeniorArticleDetail.SetAddDefault(_taskCommand.Key, m);
				FillSeniorArticleDetail(m, p_json);

				// As with goods windows, unknown plans or groups skip the record and still return
				// true.
				if (!_plans.ContainsKey(m.PlanID))
					return true;
				if (!_groups.ContainsKey(m.GroupID))
					return true;

				DbCommand com = null;
				// Cached under EDataType.SeniorArticleDetail, separate from the goods window
				// command, though both update the same status and reason keys.
				if (_updateCommands.ContainsKey(EDataType.SeniorArticleDetail))
				{
					com = _updateCommands[EDataType.SeniorArticleDetail];
				}
				else
				{
					var wheres = new List<SqlWhere>();
					var where = DalFactory.EditorDB.SeniorArticleDetail.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
					wheres.Add(where);

					string[] keys = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
					com = DalFactory.EditorDB.SeniorArticleDetail.GetUpdateCommand(p_conn, wheres, keys);

					_updateCommands[EDataType.SeniorArticleDetail] = com;
				}

				// Rebinding id, status and reason on each call replaces the previous record's
				// values in the shared command.
				DalFactory.EditorDB.SeniorArticleDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), m.ID);
				DalFactory.EditorDB.SeniorArticleDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)m.OnlineStatus);
				DalFactory.EditorDB.SeniorArticleDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), m.Reason);

				DalFactory.EditorDB.SeniorArticleDetail.ExecuteNonQuery(com);
				_progressCallback(_processedCount, _totalCount, EDataType.SeniorArticleDetail);

				return true;
			}
			catch (Exception E)
			{
				// Returns false only from here; callers cannot tell a skipped record from a
				// written one by the result.
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138402), E);
				return false;
			}
		}

		/// <summary>
		/// 赋值实体类
		/// </summary>
		/// <param name="p_m"></param>
		/// <param name="p_json"></param>
		private void FillSeniorAndroidDetail(MSeniorAndroidDetail p_m, SeniorTemplateSync.RecordSource p_json)
		{
			try
			{
				// Same field mapping as the other fill methods; the last matching field wins.
				foreach (var item in p_json.GetFields())
				{
					var name = item.GetContent();
					if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
						p_m.PlanID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
						p_m.GroupID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
						p_m.ID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
					{
						// The status parser receives EDataType.SeniorAndroid, the same key the
						// update method uses for its command cache.
						if (_statusParser.TryGetOnlineStatus(EDataType.SeniorAndroid, item.Data, out EOnlineStatus status))
							p_m.OnlineStatus = status;
					}
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
						p_m.Reason = item.Data;
				}
			}
			catch (Exception E)
			{
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138566), E);
			}
		}

		/// <summary>
		/// 高级安卓图文窗口
		/// </summary>
		/// <param name="p_json"></param>
		/// <param name="p_conn"></param>
		private bool UpdateSeniorAndroidDetail(SeniorTemplateSync.RecordSource p_json, DbConnection p_conn)
		{
			try
			{
				var m = new MSeniorAndroidDetail();
				// Defaults are set before filling so the record's fields overwrite them.
				BSeniorAndroidDetail.SetAddDefaultBase(_taskCommand.Key, m);
				FillSeniorAndroidDetail(m, p_json);

				if (!_plans.ContainsKey(m.PlanID))
					return true;
				if (!_groups.ContainsKey(m.GroupID))
					return true;

				DbCommand com = null;
				// The cache key is EDataType.SeniorAndroid while the data access object is
				// SeniorAndroidDetail; both must change together if the key changes.
				if (_updateCommands.ContainsKey(EDataType.SeniorAndroid))
				{
					com = _updateCommands[EDataType.SeniorAndroid];
				}
				else
				{
					var wheres = new List<SqlWhere>();
					var where = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
					wheres.Add(where);

					string[] keys = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
					// Built once from the first call's p_conn and reused afterwards.
					com = DalFactory.EditorDB.SeniorAndroidDetail.GetUpdateCommand(p_conn, wheres, keys);

					_updateCommands[EDataType.SeniorAndroid] = com;
				}

				// The id bound here fills the WHERE slot created with 0L when the command was
				// built.
				DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), m.ID);
				DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)m.OnlineStatus);
				DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), m.Reason);

				DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(com);
				// Reported only after a successful execute.
				_progressCallback(_processedCount, _totalCount, EDataType.SeniorAndroid);

				return true;
			}
			catch (Exception E)
			{
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138516), E);
				return false;
			}
		}

		/// <summary>
		/// 赋值实体类
		/// </summary>
		/// <param name="p_m"></param>
		/// <param name="p_json"></param>
		private void FillSeniorIosDetail(MSeniorIosDetail p_m, SeniorTemplateSync.RecordSource p_json)
		{
			try
			{
				// Same field mapping as the other fill methods, with exceptions logged and
				// swallowed.
				foreach (var item in p_json.GetFields())
				{
					var name = item.GetContent();
					if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117928))
						p_m.PlanID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117910))
						p_m.GroupID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902))
						p_m.ID = MyConvert.ToLong(item.Data);
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808))
					{
						// Status is parsed for EDataType.SeniorIos; a failed parse leaves the
						// default in place.
						if (_statusParser.TryGetOnlineStatus(EDataType.SeniorIos, item.Data, out EOnlineStatus status))
							p_m.OnlineStatus = status;
					}
					else if (name == lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948))
						p_m.Reason = item.Data;
				}
			}
			catch (Exception E)
			{
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138672), E);
			}
		}

		/// <summary>
		/// 高级Ios图文窗口
		/// </summary>
		/// <param name="p_json"></param>
		/// <param name="p_conn"></param>
		private bool UpdateSeniorIosDetail(SeniorTemplateSync.RecordSource p_json, DbConnection p_conn)
		{
			try
			{
				var m = new MSeniorIosDetail();
				BSeniorIosDetail.SetAddDefaultBase(_taskCommand.Key, m);
				FillSeniorIosDetail(m, p_json);

				// Records outside the loaded plans or groups are skipped and still return true.
				if (!_plans.ContainsKey(m.PlanID))
					return true;
				if (!_groups.ContainsKey(m.GroupID))
					return true;

				DbCommand com = null;
				// The cached command is keyed by EDataType.SeniorIos and built on first use.
				if (_updateCommands.ContainsKey(EDataType.SeniorIos))
				{
					com = _updateCommands[EDataType.SeniorIos];
				}
				else
				{
					var wheres = new List<SqlWhere>();
					var where = DalFactory.EditorDB.SeniorIosDetail.GetWhereEqual(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), 0L);
					wheres.Add(where);

					string[] keys = { lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948) };
					com = DalFactory.EditorDB.SeniorIosDetail.GetUpdateCommand(p_conn, wheres, keys);

					_updateCommands[EDataType.SeniorIos] = com;
				}

				// Parameters are rebound for each record because the command is shared across
				// calls.
				DalFactory.EditorDB.SeniorIosDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(117902), m.ID);
				DalFactory.EditorDB.SeniorIosDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136808), (int)m.OnlineStatus);
				DalFactory.EditorDB.SeniorIosDetail.SetParameter(com, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(136948), m.Reason);

				DalFactory.EditorDB.SeniorIosDetail.ExecuteNonQuery(com);
				// Progress is reported with the shared counters unchanged by this method.
				_progressCallback(_processedCount, _totalCount, EDataType.SeniorIos);

				return true;
			}
			catch (Exception E)
			{
				LogContext.GetLogger().Print.Error(lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(138630), E);
				// Any failure after the command was cached leaves it in _updateCommands for the
				// next record.
				return false;
			}
		}

        #endregion
    }
}
