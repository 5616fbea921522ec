/*
 * Imports three kinds of senior template record into the editor database, one record per call.
 * Each Save method builds a model with defaults tied to this.command.Key and fills it from the
 * record's named fields. It then resolves the plan and group IDs to UUIDs through the shared
 * planCache and groupCache, runs the BLL update steps and inserts through a per-type command kept
 * in insertCommands. Records whose plan or group is not cached are skipped but still return true.
 * Exceptions are logged and turn into false.
 */
using System;
using System.Collections.Concurrent;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Pro.Common;

namespace SeniorTemplateSync
{
	internal partial class SeniorTemplateImporter
	{
		/// <summary>
		/// Returns true both when the record is inserted and when it is skipped for a missing plan
		/// or group; false means an exception was caught somewhere in the method.
		/// </summary>
		private bool SaveSeniorNavigation(RecordSource source, System.Data.Common.DbConnection connection)
		{
			try
			{
				MSeniorNavigationSupremacy mseniorNavigationSupremacy = new MSeniorNavigationSupremacy();
				// Defaults are applied before filling, so any field the record lacks keeps its
				// default value. This includes a pause or onlinestatus value that fails to parse.
				BSeniorNavigationSupremacy.SetAddDefaultBase(this.command.Key, mseniorNavigationSupremacy);
				// Fill logs its own errors and passes them on, so a record that fails partway
				// through is not saved and this method returns false.
				this.FillSeniorNavigation(mseniorNavigationSupremacy, source);
				// Example: a record with planid 5 and groupid 9, where planCache holds 5 but
				// groupCache lacks 9, returns true here with nothing inserted and no progress
				// report.
				if (!this.planCache.ContainsKey(mseniorNavigationSupremacy.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(mseniorNavigationSupremacy.GroupID))
				{
					return true;
				}
				// Both indexers are reached only after the two ContainsKey checks above, so the
				// lookups cannot miss.
				mseniorNavigationSupremacy.PlanUUID = this.planCache[mseniorNavigationSupremacy.PlanID].UUID;
				mseniorNavigationSupremacy.GroupUUID = this.groupCache[mseniorNavigationSupremacy.GroupID].UUID;
				mseniorNavigationSupremacy.Tag = ETagType.Default;
				// These run after the UUIDs and Tag are set, so they see the fully populated model
				// just before it is written.
				BSeniorNavigationSupremacy.UpdateRepeat(mseniorNavigationSupremacy);
				BSeniorNavigationSupremacy.UpdateBak(mseniorNavigationSupremacy);
				System.Data.Common.DbCommand dbCommand = null;
				// One insert command is kept per data type and reused for every later record of
				// that type. The connection argument is only used the first time, when the command
				// is built.
				if (this.insertCommands.ContainsKey(EDataType.SeniorNavigationSupremacy))
				{
					dbCommand = this.insertCommands[EDataType.SeniorNavigationSupremacy];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.SeniorNavigationSupremacy.GetInsertCommand(connection);
					this.insertCommands[EDataType.SeniorNavigationSupremacy] = dbCommand;
				}
				// Parameters are overwritten on the shared command for each record, so the command
				// carries the values of the latest record only.
				DalFactory.EditorDB.SeniorNavigationSupremacy.SetParameter(dbCommand, mseniorNavigationSupremacy);
				DalFactory.EditorDB.SeniorNavigationSupremacy.ExecuteNonQuery(dbCommand);
				// This reports the current counters unchanged. Advancing this.processedCount is left
				// to the caller.
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorNavigationSupremacy);
				return true;
			}
			catch (Exception err)
			{
				// Not rethrown, so the caller receives false instead of an exception, including
				// for errors rethrown by FillSeniorNavigation.
				AppLogging.AppLog.GetLogParent().Print.Error(err);
			}
			return false;
		}

		/// <summary>
		/// Walks every field of the record, taking the field name from GetContent() and the value
		/// from Data. Names that match no case are ignored. If a name appears twice, the later
		/// field overwrites the earlier value.
		/// </summary>
		private void FillSeniorNavigation(MSeniorNavigationSupremacy model, RecordSource source)
		{
			try
			{
				foreach (App.Content.ContentItem entry in source.GetFields())
				{
					string name = entry.GetContent();
					// String switch matching is ordinal and case-sensitive, so a field named
					// "PlanID" would fall through and be ignored.
					switch (name)
					{
						case "planid":
							model.PlanID = MyConvert.ToLong(entry.Data);
							break;
						case "groupid":
							model.GroupID = MyConvert.ToLong(entry.Data);
							break;
						case "id":
							model.ID = MyConvert.ToLong(entry.Data);
							break;
						case "descjson":
							// A null or empty descjson leaves all display fields at their
							// defaults, without calling the deserializer.
							if (!string.IsNullOrEmpty(entry.Data))
							{
								Template_SeniorNavigationSupremacy templateSeniorNavigationSupremacy = MyJson.Deserialize<Template_SeniorNavigationSupremacy>(entry.Data);
								// If deserialization yields null, the display fields keep their
								// defaults rather than being cleared.
								if (templateSeniorNavigationSupremacy != null)
								{
									model.ShowUrl = templateSeniorNavigationSupremacy.show_url;
									model.TargetUrl = templateSeniorNavigationSupremacy.target_url;
									model.Title = templateSeniorNavigationSupremacy.title;
									model.DescText = templateSeniorNavigationSupremacy.desc_text;
									model.PicImg1Title = templateSeniorNavigationSupremacy.pictitle1;
									model.PicImg2Title = templateSeniorNavigationSupremacy.pictitle2;
									model.PicImg3Title = templateSeniorNavigationSupremacy.pictitle3;
									model.H11 = templateSeniorNavigationSupremacy.h11;
									model.H12 = templateSeniorNavigationSupremacy.h12;
									model.H13 = templateSeniorNavigationSupremacy.h13;
									model.H14 = templateSeniorNavigationSupremacy.h14;
									model.TargetUrl1 = templateSeniorNavigationSupremacy.targeturl1;
									model.H21 = templateSeniorNavigationSupremacy.h21;
									model.H22 = templateSeniorNavigationSupremacy.h22;
									model.H23 = templateSeniorNavigationSupremacy.h23;
									model.H24 = templateSeniorNavigationSupremacy.h24;
									model.TargetUrl2 = templateSeniorNavigationSupremacy.targeturl2;
									model.More = templateSeniorNavigationSupremacy.more;
									model.Pic1Img = templateSeniorNavigationSupremacy.pic1img;
									model.Pic2Img = templateSeniorNavigationSupremacy.pic2img;
									model.Pic3Img = templateSeniorNavigationSupremacy.pic3img;
									model.Pic4Img = templateSeniorNavigationSupremacy.pic4img;
								}
							}
							break;
						case "imagelibrelations":
							model.ImageLibRelations = entry.Data;
							break;
						case "applibrelations":
							model.AppLibRelations = entry.Data;
							break;
						case "phonelibrelations":
							model.PhoneLibRelations = entry.Data;
							break;
						case "pause":
							EPause pause;
							// Pause is assigned only when parsing succeeds; an unparseable value
							// keeps the default set before filling.
							if (this.enumParser.ParsePause(entry.Data, out pause))
							{
								model.Pause = pause;
							}
							break;
						case "onlinestatus":
							EOnlineStatus onlineStatus;
							// The data type is passed so the online status is resolved for this
							// record kind specifically.
							if (this.enumParser.TryGetOnlineStatus(EDataType.SeniorNavigationSupremacy, entry.Data, out onlineStatus))
							{
								model.OnlineStatus = onlineStatus;
							}
							break;
						case "reason":
							model.Reason = entry.Data;
							break;
					}
				}
			}
			catch (Exception err)
			{
				AppLogging.AppLog.GetLogParent().Print.Error(err);
				// Rethrowing lets SaveSeniorNavigation's catch turn the failure into a false
				// result.
				throw;
			}
		}

		/// <summary>
		/// Follows the same steps as SaveSeniorNavigation for the Android multi model: defaults,
		/// fill, plan and group check, UUID resolution, update steps, then an insert through the
		/// cached per-type command.
		/// </summary>
		private bool SaveSeniorAndroid(RecordSource source, System.Data.Common.DbConnection connection)
		{
			try
			{
				MSeniorAndroidMultiSupremacy mseniorAndroidMultiSupremacy = new MSeniorAndroidMultiSupremacy();
				BSeniorAndroidMultiSupremacy.SetAddDefaultBase(this.command.Key, mseniorAndroidMultiSupremacy);
				this.FillSeniorAndroid(mseniorAndroidMultiSupremacy, source);
				// A missing plan or group skips the record and still returns true, with no insert
				// and no progress report.
				if (!this.planCache.ContainsKey(mseniorAndroidMultiSupremacy.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(mseniorAndroidMultiSupremacy.GroupID))
				{
					return true;
				}
				mseniorAndroidMultiSupremacy.PlanUUID = this.planCache[mseniorAndroidMultiSupremacy.PlanID].UUID;
				mseniorAndroidMultiSupremacy.GroupUUID = this.groupCache[mseniorAndroidMultiSupremacy.GroupID].UUID;
				mseniorAndroidMultiSupremacy.Tag = ETagType.Default;
				BSeniorAndroidMultiSupremacy.UpdateRepeat(mseniorAndroidMultiSupremacy);
				BSeniorAndroidMultiSupremacy.UpdateBak(mseniorAndroidMultiSupremacy);
				System.Data.Common.DbCommand dbCommand = null;
				// Cached separately under SeniorAndroidMultiSupremacy, so this type never shares a
				// command with the navigation type.
				if (this.insertCommands.ContainsKey(EDataType.SeniorAndroidMultiSupremacy))
				{
					dbCommand = this.insertCommands[EDataType.SeniorAndroidMultiSupremacy];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.SeniorAndroidMultiSupremacy.GetInsertCommand(connection);
					this.insertCommands[EDataType.SeniorAndroidMultiSupremacy] = dbCommand;
				}
				DalFactory.EditorDB.SeniorAndroidMultiSupremacy.SetParameter(dbCommand, mseniorAndroidMultiSupremacy);
				DalFactory.EditorDB.SeniorAndroidMultiSupremacy.ExecuteNonQuery(dbCommand);
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorAndroidMultiSupremacy);
				return true;
			}
			catch (Exception err)
			{
				AppLogging.AppLog.GetLogParent().Print.Error(err);
			}
			return false;
		}

		/// <summary>
		/// Maps field names to MSeniorAndroidMultiSupremacy properties, using the same name set as
		/// FillSeniorNavigation except for what descjson carries.
		/// </summary>
		private void FillSeniorAndroid(MSeniorAndroidMultiSupremacy model, RecordSource source)
		{
			try
			{
				foreach (App.Content.ContentItem entry in source.GetFields())
				{
					string name = entry.GetContent();
					switch (name)
					{
						case "planid":
							model.PlanID = MyConvert.ToLong(entry.Data);
							break;
						case "groupid":
							model.GroupID = MyConvert.ToLong(entry.Data);
							break;
						case "id":
							model.ID = MyConvert.ToLong(entry.Data);
							break;
						case "descjson":
							if (!string.IsNullOrEmpty(entry.Data))
							{
								// Here descjson carries three app slots, each with a name,
								// description, picture and download link. For example,
								// app1download fills App1DownloadUrl.
								Template_SeniorAndroidMultiSupremacy templateSeniorAndroidMultiSupremacy = MyJson.Deserialize<Template_SeniorAndroidMultiSupremacy>(entry.Data);
								if (templateSeniorAndroidMultiSupremacy != null)
								{
									model.ShowUrl = templateSeniorAndroidMultiSupremacy.show_url;
									model.TargetUrl = templateSeniorAndroidMultiSupremacy.target_url;
									model.Title = templateSeniorAndroidMultiSupremacy.title;
									model.DescText = templateSeniorAndroidMultiSupremacy.desc_text;
									model.App1Desc = templateSeniorAndroidMultiSupremacy.app1desc;
									model.App2Desc = templateSeniorAndroidMultiSupremacy.app2desc;
									model.App3Desc = templateSeniorAndroidMultiSupremacy.app3desc;
									model.More = templateSeniorAndroidMultiSupremacy.more;
									model.PicImg = templateSeniorAndroidMultiSupremacy.picimg;
									model.App1Name = templateSeniorAndroidMultiSupremacy.app1name;
									model.Pic1Img = templateSeniorAndroidMultiSupremacy.pic1img;
									model.App1DownloadUrl = templateSeniorAndroidMultiSupremacy.app1download;
									model.App2Name = templateSeniorAndroidMultiSupremacy.app2name;
									model.Pic2Img = templateSeniorAndroidMultiSupremacy.pic2img;
									model.App2DownloadUrl = templateSeniorAndroidMultiSupremacy.app2download;
									model.App3Name = templateSeniorAndroidMultiSupremacy.app3name;
									model.Pic3Img = templateSeniorAndroidMultiSupremacy.pic3img;
									model.App3DownloadUrl = templateSeniorAndroidMultiSupremacy.app3download;
								}
							}
							break;
						case "imagelibrelations":
							model.ImageLibRelations = entry.Data;
							break;
						case "applibrelations":
							model.AppLibRelations = entry.Data;
							break;
						case "phonelibrelations":
							model.PhoneLibRelations = entry.Data;
							break;
						case "pause":
							EPause pause;
							if (this.enumParser.ParsePause(entry.Data, out pause))
							{
								model.Pause = pause;
							}
							break;
						case "onlinestatus":
							EOnlineStatus onlineStatus;
							// Resolved under the Android data type, which may map the same text
							// differently from other kinds.
							if (this.enumParser.TryGetOnlineStatus(EDataType.SeniorAndroidMultiSupremacy, entry.Data, out onlineStatus))
							{
								model.OnlineStatus = onlineStatus;
							}
							break;
						case "reason":
							model.Reason = entry.Data;
							break;
					}
				}
			}
			catch (Exception err)
			{
				AppLogging.AppLog.GetLogParent().Print.Error(err);
				// Propagates to SaveSeniorAndroid, which logs again and returns false, so a
				// partially filled model is never inserted.
				throw;
			}
		}

		/// <summary>
		/// Follows the same pattern for the iOS multi model, but applies defaults with
		/// SetAddDefault rather than SetAddDefaultBase. It also takes its fields from ApplyRecords
		/// instead of a Fill method in this file.
		/// </summary>
		private bool SaveSeniorIos2(RecordSource source, System.Data.Common.DbConnection connection)
		{
			try
			{
				MSeniorIosMultiSupremacy mseniorIosMultiSupremacy = new MSeniorIosMultiSupremacy();
				BSeniorIosMultiSupremacy.SetAddDefault(this.command.Key, mseniorIosMultiSupremacy);
				this.ApplyRecords(mseniorIosMultiSupremacy, source);
				// Same rule as the other Save methods: an uncached plan or group skips the record
				// but reports success.
				if (!this.planCache.ContainsKey(mseniorIosMultiSupremacy.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(mseniorIosMultiSupremacy.GroupID))
				{
					return true;
				}
				mseniorIosMultiSupremacy.PlanUUID = this.planCache[mseniorIosMultiSupremacy.PlanID].UUID;
				mseniorIosMultiSupremacy.GroupUUID = this.groupCache[mseniorIosMultiSupremacy.GroupID].UUID;
				mseniorIosMultiSupremacy.Tag = ETagType.Default;
				BSeniorIosMultiSupremacy.UpdateRepeat(mseniorIosMultiSupremacy);
				BSeniorIosMultiSupremacy.UpdateBak(mseniorIosMultiSupremacy);
				System.Data.Common.DbCommand dbCommand = null;
				// Uses its own cache slot under SeniorIosMultiSupremacy, built from the connection
				// given on the first iOS record.
				if (this.insertCommands.ContainsKey(EDataType.SeniorIosMultiSupremacy))
				{
					dbCommand = this.insertCommands[EDataType.SeniorIosMultiSupremacy];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.SeniorIosMultiSupremacy.GetInsertCommand(connection);
					this.insertCommands[EDataType.SeniorIosMultiSupremacy] = dbCommand;
				}
				DalFactory.EditorDB.SeniorIosMultiSupremacy.SetParameter(dbCommand, mseniorIosMultiSupremacy);
				DalFactory.EditorDB.SeniorIosMultiSupremacy.ExecuteNonQuery(dbCommand);
				// The counters are passed as they stand, as in SaveSeniorNavigation.
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorIosMultiSupremacy);
				return true;
			}
			catch (Exception err)
			{
				// Logged and swallowed, so a failing iOS record yields false to the caller.
				AppLogging.AppLog.GetLogParent().Print.Error(err);
			}
			return false;
		}
	}
}
