/*
 * Requests track reports from the Xiaolu V4 SDK and polls until a report file path is ready. It
 * also looks up the plan and group IDs of a keyword or idea in an account database, and checks the
 * account's conversion permission. BuildReport submits the report request and passes the returned
 * report ID to GenerateReport, which polls the report's status. The two parent-ID lookups share
 * the static column arrays built in the static constructor. IsConv stores its outcome in the
 * shared EditorConfig.IsConv flag.
 */
using App.Logging;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Jw.Common;
using Jw.SDK.Xiaolu.V4;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Editor.BLL.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;

namespace Editor.BLL.Report
{
	public class BConvertReport
	{
		/// <summary>
		/// Keyword columns built once in the static constructor and passed to BKeyword.GetByID on
		/// every keyword lookup.
		/// </summary>
		private static SqlColumn[] keywordColumns;

		private static SqlColumn[] ideaColumns;

		/// <summary>
		/// Returns the report file path from GenerateReport. It returns an empty string when no
		/// report ID is obtained or generation does not reach status 0, and null when an exception
		/// is caught. The dates are sent as Date.ToString(), so their text follows the current
		/// culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string BuildReport(DateTime aStartDate, DateTime aEndDate, DBKey aKey, int aRType)
		{
			try
			{
				Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.PostModel aReqData2 = new Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.PostModel
				{
					accountId = aKey.Key.ToLong(0L),
					dtype = 0,
					bdate = aStartDate.Date.ToString(),
					edate = aEndDate.Date.ToString(),
					ltype = 12,
					plat = 1,
					rtype = aRType
				};
				BLL.Factory.SDKManager sDKManager = new BLL.Factory.SDKManager();
				Result<Jw.SDK.Xiaolu.V4.TrackReport.BuildReport.PostData> result = null;
				// Up to three submissions. The 500 ms sleep also runs after the third failure, so
				// giving up takes about 1.5 s of waiting.
				for (int i = 3; i > 0; i--)
				{
					result = sDKManager.PostBuildReport(aReqData2);
					if (result.Status == ResutStatus.Successd && result.Data != null && !string.IsNullOrEmpty(result.Data.reportId))
					{
						break;
					}
					Thread.Sleep(500);
				}
				// The same success test is repeated because the loop also ends after three failed
				// attempts, not only on break.
				if (result.Status == ResutStatus.Successd && result.Data != null && !string.IsNullOrEmpty(result.Data.reportId))
				{
					return BConvertReport.GenerateReport(result.Data.reportId);
				}
				LogContext.GetLogger().Print.Error(string.Format("提交report失败"));
				return string.Empty;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return null;
			}
		}

		/// <summary>
		/// Polls the generation request every 500 ms. It returns the file path for status 0, an
		/// empty string for other final states, and null when an exception is caught.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GenerateReport(string aReportID)
		{
			try
			{
				Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.PostModel postModel = new Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.PostModel
				{
					reportId = aReportID
				};
				BLL.Factory.SDKManager sDKManager = new BLL.Factory.SDKManager();
				Result<Jw.SDK.Xiaolu.V4.TrackReport.GenerateReport.PostData> result = null;
				while (true)
				{
					result = sDKManager.PostGenerateReport(postModel);
					// Polling stops when the call fails or the status is -1, 0 or 1. A successful
					// call with any other status, or with null Data, is retried with no attempt
					// limit.
					if (result.Status != ResutStatus.Successd || (result.Data != null && (result.Data.status == -1L || result.Data.status == 1)) || (result.Data != null && result.Data.status == 0))
					{
						break;
					}
					Thread.Sleep(500);
				}
				// Only status 0 counts as success. A status of -1 or 1, or a failed call, falls
				// through to the error log.
				if (result.Data != null && result.Data.status == 0)
				{
					return result.Data.reportFilePath;
				}
				LogContext.GetLogger().Print.Error(string.Format("生成报告失败,状态码{0}", result.Data.status.ToString()));
				return string.Empty;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(string.Format("生成报告失败"), ex);
				return null;
			}
		}

		/// <summary>
		/// 获取计划和组ID
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetParaentIDByKeyword(long aAccountID, long aKeywordID, out long aPlanID, out long aGroupID)
		{
			// Both out values are zeroed first, so every false return, including account 0 and a
			// caught exception, yields 0 and 0.
			aPlanID = 0L;
			aGroupID = 0L;
			try
			{
				if (aAccountID == 0L)
				{
					return false;
				}
				// The DBKey built from the account ID selects that account's database for the
				// keyword read.
				MKeyword obj = BKeyword.GetByID(new DBKey
				{
					DBType = Domain.CommEnum.EDBType.AccountDB,
					Key = aAccountID.ToString()
				}, aKeywordID, keywordColumns);
				if (obj != null)
				{
					aGroupID = obj.GroupID;
					aPlanID = obj.PlanID;
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("万象获取报表错误-GetParaentIDByKeyword", ex);
				return false;
			}
		}

		/// <summary>
		/// 获取计划和组ID
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetParaentIDByIdea(long aAccountID, long aIdeaID, out long aPlanID, out long aGroupID)
		{
			aPlanID = 0L;
			aGroupID = 0L;
			try
			{
				if (aAccountID == 0L)
				{
					return false;
				}
				// Mirrors the keyword lookup, using BIdea and the idea column set.
				MIdea obj = BIdea.GetByID(new DBKey
				{
					DBType = Domain.CommEnum.EDBType.AccountDB,
					Key = aAccountID.ToString()
				}, aIdeaID, ideaColumns);
				if (obj != null)
				{
					aGroupID = obj.GroupID;
					aPlanID = obj.PlanID;
					return true;
				}
				return false;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("万象获取报表错误-GetParaentIDByIdea", ex);
				return false;
			}
		}

		/// <summary>
		/// Fills both column arrays once, before any lookup can use them.
		/// </summary>
		static BConvertReport()
		{
			keywordColumns = new SqlColumn[]
			{
				new SqlColumn { ColumnName = "Column1", TableName = JW_Keyword.TableName },
				new SqlColumn { ColumnName = "Column2", TableName = JW_Keyword.TableName },
				new SqlColumn { ColumnName = "Column3", TableName = JW_Keyword.TableName }
			};
			ideaColumns = new SqlColumn[]
			{
				new SqlColumn { ColumnName = "Column1", TableName = JW_Idea.TableName },
				new SqlColumn { ColumnName = "Column2", TableName = JW_Idea.TableName },
				new SqlColumn { ColumnName = "Column3", TableName = JW_Idea.TableName }
			};
		}

		/// <summary>
		/// Asks the permission endpoint up to three times, 500 ms apart, and sets
		/// EditorConfig.IsConv from the last answer.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void IsConv(long aid)
		{
			try
			{
				Editor.BLL.Factory.SDKManager sDKManager = new Editor.BLL.Factory.SDKManager();
				Jw.SDK.Xiaolu.V4.Result<object> ret = null;
				for (int i = 3; i > 0; i--)
				{
					Jw.SDK.Xiaolu.V4.TrackReport.Permission.PostModel model = new Jw.SDK.Xiaolu.V4.TrackReport.Permission.PostModel
					{
						accountId = aid,
						plat = 1
					};
					ret = sDKManager.PostPermissionReport(model);
					// Only a successful call whose Data converts to true stops the retries early.
					if (ret.Status == Jw.SDK.Xiaolu.V4.ResutStatus.Successd && ret.Data != null && ret.Data.ToBool(false))
					{
						break;
					}
					System.Threading.Thread.Sleep(500);
				}
				if (ret.Status != Jw.SDK.Xiaolu.V4.ResutStatus.Successd || ret.Data == null || !ret.Data.ToBool(false))
				{
					EditorConfig.IsConv = false;
					LogContext.GetLogger().Print.Error("Status:" + ret.Status.ToString() + " Data: " + ret.Data);
				}
				else
				{
					EditorConfig.IsConv = true;
				}
			}
			catch (Exception e)
			{
				// When an exception is caught, EditorConfig.IsConv keeps whatever value it had
				// before.
				LogContext.GetLogger().Print.Error("获取转化开关失败", e);
			}
		}
	}
}
