/*
 * Turns source records into senior article, Android and iOS detail rows and inserts them into the
 * editor database. Each Import method builds a model, fills defaults from the command key, and
 * then lets its matching Read method copy the record's named fields. It then looks up the plan and
 * group IDs in planCache and groupCache, and a record whose plan or group is absent is skipped but
 * still counts as success. A record that passes gets the plan and group UUIDs, a default tag, and
 * the repeat and backup updates. It is then inserted with a per-type command kept in
 * insertCommands and reused across calls. If the caches are empty, every record is skipped.
 */
using AppLogging;
using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
namespace SeniorTemplateSync
{
	internal partial class SeniorTemplateImporter
	{
		/// <summary>
		/// Imports one article detail record. It returns false only when an exception escapes the
		/// steps below, including one rethrown by field reading. A record that names an unknown
		/// plan or group returns true without inserting or reporting progress, so a caller counting
		/// false results treats it as handled.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportSeniorArticle(RecordSource source, DbConnection connection)
		{
			try
			{
				MSeniorArticleDetail mSeniorArticleDetail = new MSeniorArticleDetail();
				// Defaults are applied first so the field reader below only overwrites what the
				// record actually supplies. Fields absent from the record keep whatever this step
				// set.
				BSeniorArticleDetail.SetAddDefault(this.command.Key, mSeniorArticleDetail);
				// Field reading logs its own errors and passes them on, so a detail that fails
				// midway is not saved and this method returns false.
				this.ReadSeniorArticleFields(mSeniorArticleDetail, source);
				// The plan ID comes only from the record's fields, or from the default if no such
				// field was present. A missing or unmatched plan field therefore ends the import
				// here, quietly and with a true result. Both lookups must pass before the UUIDs
				// are read from the cache entries.
				if (!this.planCache.ContainsKey(mSeniorArticleDetail.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(mSeniorArticleDetail.GroupID))
				{
					return true;
				}
				// If a cache entry is not an MPlan or MGroup, the as cast yields null and reading
				// UUID throws. The catch then turns that into a false result.
				mSeniorArticleDetail.PlanUUID = (this.planCache[mSeniorArticleDetail.PlanID] as MPlan).UUID;
				mSeniorArticleDetail.GroupUUID = (this.groupCache[mSeniorArticleDetail.GroupID] as MGroup).UUID;
				mSeniorArticleDetail.Tag = ETagType.Default;
				// These calls run after the UUIDs and tag are set and before the parameters are
				// bound. Anything they derive from the model therefore sees the final plan, group
				// and tag values, and anything they change on it reaches the insert.
				BSeniorArticleDetail.UpdateRepeat(mSeniorArticleDetail);
				BSeniorArticleDetail.UpdateBak(mSeniorArticleDetail);
				DbCommand dbCommand = null;
				// The insert command is created once per data type and kept in insertCommands. It
				// is built from the connection passed on the first call for this type, and later
				// calls reuse it without consulting their own connection argument.
				if (this.insertCommands.ContainsKey(EDataType.SeniorArticleDetail))
				{
					dbCommand = this.insertCommands[EDataType.SeniorArticleDetail];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.SeniorArticleDetail.GetInsertCommand(connection);
					this.insertCommands[EDataType.SeniorArticleDetail] = dbCommand;
				}
				// Each record binds its own values into the same shared command just before
				// executing it, so the command's parameters reflect only the record most recently
				// imported.
				DalFactory.EditorDB.SeniorArticleDetail.SetParameter(dbCommand, mSeniorArticleDetail);
				DalFactory.EditorDB.SeniorArticleDetail.ExecuteNonQuery(dbCommand);
				// Progress reports the counters as they stand: this method reads processedCount
				// and totalCount but never changes them.
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorArticleDetail);
				return true;
			}
			catch (Exception ex)
			{
				// Any failure is logged and reported as false instead of propagating. That
				// includes failures in field reading, the cache casts, the business-layer updates
				// or the database insert.
				AppLog.GetLogParent().Print.Error(StringTable.StringTable.DPeb7QN7b9O(138408), ex);
				return false;
			}
		}

		/// <summary>
		/// Copies the record's named fields onto the model, matching them by name. A name that is
		/// null or not one of the known keys is ignored. If a name appears twice, the later field
		/// wins because each match overwrites the property. Exceptions are logged and rethrown so
		/// the calling import reports failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadSeniorArticleFields(MSeniorArticleDetail detail, RecordSource source)
		{
			try
			{
				foreach (App.Content.ContentItem current in source.GetFields())
				{
					string text = current.GetContent();
					// Items without content text are skipped, so their data is never examined.
					if (text != null)
					{
						EPause pause;
						EOnlineStatus eOnlineStatus;
						// The name's hash narrows the choice to one case, and the string
						// comparison inside each case confirms it, since a different name can
						// share the same hash. A hash match with a different name simply moves on
						// to the next field.
						uint num = StringHasher.ComputeStringHash(text);
						switch (num)
						{
							case 223034516u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(136814)))
								{
									continue;
								}
								// Online status and pause are assigned only when the parser
								// accepts the value. An unparseable value leaves the default from
								// the import method in place.
								if (!this.enumParser.TryGetOnlineStatus(EDataType.Idea, current.Data, out eOnlineStatus))
								{
									continue;
								}
								detail.OnlineStatus = eOnlineStatus;
								continue;
							case 1093747001u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(136954)))
								{
									continue;
								}
								detail.Reason = current.Data;
								continue;
							case 1157218093u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141452)))
								{
									continue;
								}
								if (!this.enumParser.ParsePause(current.Data, out pause))
								{
									continue;
								}
								detail.Pause = pause;
								continue;
							case 1458105184u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117908)))
								{
									continue;
								}
								// ID, plan ID and group ID are read as numbers. The plan and group
								// IDs read here are the ones the import method later checks
								// against its caches.
								detail.ID = MyConvert.ToLong(current.Data);
								continue;
							case 2185677183u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117934)))
								{
									continue;
								}
								detail.PlanID = MyConvert.ToLong(current.Data);
								continue;
							case 2758340705u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117916)))
								{
									continue;
								}
								detail.GroupID = MyConvert.ToLong(current.Data);
								continue;
							case 3790663533u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141842)))
								{
									continue;
								}
								// The JSON content field carries the display text, URLs and
								// pictures in one payload. An empty value, or a payload that
								// deserializes to null, leaves all of those properties untouched.
								// A non-null payload assigns every one of them.
								if (string.IsNullOrEmpty(current.Data))
								{
									continue;
								}
								Template_SeniorArticleDetail template_SeniorArticleDetail = MyJson.Deserialize<Template_SeniorArticleDetail>(current.Data);
								if (template_SeniorArticleDetail == null)
								{
									continue;
								}
								detail.Title = template_SeniorArticleDetail.title;
								detail.ShowUrl = template_SeniorArticleDetail.show_url;
								detail.TargetUrl = template_SeniorArticleDetail.target_url;
								detail.Article1Title = template_SeniorArticleDetail.article1text;
								detail.Article1Text = template_SeniorArticleDetail.article1text;
								detail.Article1Pic = template_SeniorArticleDetail.pic1_img;
								detail.Article1Url = template_SeniorArticleDetail.article1url;
								detail.Article2Title = template_SeniorArticleDetail.article2text;
								detail.Article2Text = template_SeniorArticleDetail.article2text;
								detail.Article2Pic = template_SeniorArticleDetail.pic2_img;
								detail.Article2Url = template_SeniorArticleDetail.article2url;
								detail.DescText = template_SeniorArticleDetail.desc_text;
								continue;
							default:
								continue;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Rethrowing instead of returning lets the import method stop before the cache
				// checks and the insert, and log its own failure message as well.
				AppLog.GetLogParent().Print.Error(StringTable.StringTable.DPeb7QN7b9O(138458), ex);
				throw;
			}
		}

		/// <summary>
		/// Follows the same flow as the article import, for Android app details. It uses
		/// SetAddDefaultBase instead of SetAddDefault, and its own insert-command slot keyed by
		/// SeniorAndroidDetail.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportSeniorAndroid(RecordSource source, DbConnection connection)
		{
			try
			{
				MSeniorAndroidDetail mSeniorAndroidDetail = new MSeniorAndroidDetail();
				BSeniorAndroidDetail.SetAddDefaultBase(this.command.Key, mSeniorAndroidDetail);
				this.ReadSeniorAndroidFields(mSeniorAndroidDetail, source);
				if (!this.planCache.ContainsKey(mSeniorAndroidDetail.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(mSeniorAndroidDetail.GroupID))
				{
					return true;
				}
				mSeniorAndroidDetail.PlanUUID = (this.planCache[mSeniorAndroidDetail.PlanID] as MPlan).UUID;
				mSeniorAndroidDetail.GroupUUID = (this.groupCache[mSeniorAndroidDetail.GroupID] as MGroup).UUID;
				mSeniorAndroidDetail.Tag = ETagType.Default;
				BSeniorAndroidDetail.UpdateRepeat(mSeniorAndroidDetail);
				BSeniorAndroidDetail.UpdateBak(mSeniorAndroidDetail);
				DbCommand dbCommand = null;
				if (this.insertCommands.ContainsKey(EDataType.SeniorAndroidDetail))
				{
					dbCommand = this.insertCommands[EDataType.SeniorAndroidDetail];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetInsertCommand(connection);
					this.insertCommands[EDataType.SeniorAndroidDetail] = dbCommand;
				}
				DalFactory.EditorDB.SeniorAndroidDetail.SetParameter(dbCommand, mSeniorAndroidDetail);
				DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(dbCommand);
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorAndroidDetail);
				return true;
			}
			catch (Exception ex)
			{
				AppLog.GetLogParent().Print.Error(StringTable.StringTable.DPeb7QN7b9O(138522), ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the same keys as the article reader, with the same meanings, plus three relation
		/// fields stored as raw strings. The JSON payload maps to Android app fields, including a
		/// download URL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadSeniorAndroidFields(MSeniorAndroidDetail detail, RecordSource source)
		{
			try
			{
				foreach (App.Content.ContentItem current in source.GetFields())
				{
					string text = current.GetContent();
					if (text != null)
					{
						EPause pause;
						EOnlineStatus eOnlineStatus;
						uint num = StringHasher.ComputeStringHash(text);
						switch (num)
						{
							// The phone, app and image library relation values are copied verbatim
							// with no parsing, so null or empty data is stored exactly as given.
							case 33221735u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(142058)))
								{
									continue;
								}
								detail.PhoneLibRelations = current.Data;
								continue;
							case 223034516u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(136814)))
								{
									continue;
								}
								if (!this.enumParser.TryGetOnlineStatus(EDataType.Idea, current.Data, out eOnlineStatus))
								{
									continue;
								}
								detail.OnlineStatus = eOnlineStatus;
								continue;
							case 1093747001u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(136954)))
								{
									continue;
								}
								detail.Reason = current.Data;
								continue;
							case 1157218093u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141452)))
								{
									continue;
								}
								if (!this.enumParser.ParsePause(current.Data, out pause))
								{
									continue;
								}
								detail.Pause = pause;
								continue;
							case 1401807328u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141986)))
								{
									continue;
								}
								detail.AppLibRelations = current.Data;
								continue;
							case 1458105184u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117908)))
								{
									continue;
								}
								detail.ID = MyConvert.ToLong(current.Data);
								continue;
							case 1973863770u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141914)))
								{
									continue;
								}
								detail.ImageLibRelations = current.Data;
								continue;
							case 2185677183u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117934)))
								{
									continue;
								}
								detail.PlanID = MyConvert.ToLong(current.Data);
								continue;
							case 2758340705u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117916)))
								{
									continue;
								}
								detail.GroupID = MyConvert.ToLong(current.Data);
								continue;
							case 3790663533u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141842)))
								{
									continue;
								}
								if (string.IsNullOrEmpty(current.Data))
								{
									continue;
								}
								// Unlike the article payload, this one carries an app name, a
								// short description, two tags, a long description, seven picture
								// slots and a download URL.
								Template_SeniorAndroidDetail template_SeniorAndroidDetail = MyJson.Deserialize<Template_SeniorAndroidDetail>(current.Data);
								if (template_SeniorAndroidDetail == null)
								{
									continue;
								}
								detail.Title = template_SeniorAndroidDetail.title;
								detail.ShowUrl = template_SeniorAndroidDetail.show_url;
								detail.TargetUrl = template_SeniorAndroidDetail.target_url;
								detail.AppnameH1 = template_SeniorAndroidDetail.appname_h1;
								detail.AppdescText = template_SeniorAndroidDetail.appdesc_text;
								detail.AppTag1 = template_SeniorAndroidDetail.apptag1_h1;
								detail.AppTag2 = template_SeniorAndroidDetail.apptag2_h1;
								detail.AppLongDescText = template_SeniorAndroidDetail.desc_text;
								detail.PicImg = template_SeniorAndroidDetail.pic_img;
								detail.Pic1Img = template_SeniorAndroidDetail.pic1_img;
								detail.Pic2Img = template_SeniorAndroidDetail.pic2_img;
								detail.Pic3Img = template_SeniorAndroidDetail.pic3_img;
								detail.Pic4Img = template_SeniorAndroidDetail.pic4_img;
								detail.Pic5Img = template_SeniorAndroidDetail.pic5_img;
								detail.Pic6Img = template_SeniorAndroidDetail.pic6_img;
								detail.AndroiddownloadUrl = template_SeniorAndroidDetail.androiddownload_url;
								continue;
							default:
								continue;
						}
					}
				}
			}
			catch (Exception ex)
			{
				AppLog.GetLogParent().Print.Error(StringTable.StringTable.DPeb7QN7b9O(138572), ex);
				throw;
			}
		}

		/// <summary>
		/// iOS counterpart of the Android import. It differs only in the model, business and
		/// data-access types and in the SeniorIosDetail slot in insertCommands.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ImportSeniorIos(RecordSource source, DbConnection connection)
		{
			try
			{
				MSeniorIosDetail mSeniorIosDetail = new MSeniorIosDetail();
				BSeniorIosDetail.SetAddDefaultBase(this.command.Key, mSeniorIosDetail);
				this.ReadSeniorIosFields(mSeniorIosDetail, source);
				if (!this.planCache.ContainsKey(mSeniorIosDetail.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(mSeniorIosDetail.GroupID))
				{
					return true;
				}
				mSeniorIosDetail.PlanUUID = (this.planCache[mSeniorIosDetail.PlanID] as MPlan).UUID;
				mSeniorIosDetail.GroupUUID = (this.groupCache[mSeniorIosDetail.GroupID] as MGroup).UUID;
				mSeniorIosDetail.Tag = ETagType.Default;
				BSeniorIosDetail.UpdateRepeat(mSeniorIosDetail);
				BSeniorIosDetail.UpdateBak(mSeniorIosDetail);
				DbCommand dbCommand = null;
				if (this.insertCommands.ContainsKey(EDataType.SeniorIosDetail))
				{
					dbCommand = this.insertCommands[EDataType.SeniorIosDetail];
				}
				else
				{
					dbCommand = DalFactory.EditorDB.SeniorIosDetail.GetInsertCommand(connection);
					this.insertCommands[EDataType.SeniorIosDetail] = dbCommand;
				}
				DalFactory.EditorDB.SeniorIosDetail.SetParameter(dbCommand, mSeniorIosDetail);
				DalFactory.EditorDB.SeniorIosDetail.ExecuteNonQuery(dbCommand);
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorIosDetail);
				return true;
			}
			catch (Exception ex)
			{
				AppLog.GetLogParent().Print.Error(StringTable.StringTable.DPeb7QN7b9O(138636), ex);
				return false;
			}
		}

		/// <summary>
		/// Matches the Android reader key for key. Only the payload type differs, and its download
		/// URL goes to IosdownloadUrl.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReadSeniorIosFields(MSeniorIosDetail detail, RecordSource source)
		{
			try
			{
				foreach (App.Content.ContentItem current in source.GetFields())
				{
					string text = current.GetContent();
					if (text != null)
					{
						EPause pause;
						EOnlineStatus eOnlineStatus;
						uint num = StringHasher.ComputeStringHash(text);
						switch (num)
						{
							case 33221735u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(142058)))
								{
									continue;
								}
								detail.PhoneLibRelations = current.Data;
								continue;
							case 223034516u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(136814)))
								{
									continue;
								}
								if (!this.enumParser.TryGetOnlineStatus(EDataType.Idea, current.Data, out eOnlineStatus))
								{
									continue;
								}
								detail.OnlineStatus = eOnlineStatus;
								continue;
							case 1093747001u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(136954)))
								{
									continue;
								}
								detail.Reason = current.Data;
								continue;
							case 1157218093u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141452)))
								{
									continue;
								}
								if (!this.enumParser.ParsePause(current.Data, out pause))
								{
									continue;
								}
								detail.Pause = pause;
								continue;
							case 1401807328u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141986)))
								{
									continue;
								}
								detail.AppLibRelations = current.Data;
								continue;
							case 1458105184u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117908)))
								{
									continue;
								}
								detail.ID = MyConvert.ToLong(current.Data);
								continue;
							case 1973863770u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141914)))
								{
									continue;
								}
								detail.ImageLibRelations = current.Data;
								continue;
							case 2185677183u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117934)))
								{
									continue;
								}
								detail.PlanID = MyConvert.ToLong(current.Data);
								continue;
							case 2758340705u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(117916)))
								{
									continue;
								}
								detail.GroupID = MyConvert.ToLong(current.Data);
								continue;
							case 3790663533u:
								if (!(text == StringTable.StringTable.DPeb7QN7b9O(141842)))
								{
									continue;
								}
								if (string.IsNullOrEmpty(current.Data))
								{
									continue;
								}
								Template_SeniorIosDetail template_SeniorIosDetail = MyJson.Deserialize<Template_SeniorIosDetail>(current.Data);
								if (template_SeniorIosDetail == null)
								{
									continue;
								}
								detail.Title = template_SeniorIosDetail.title;
								detail.ShowUrl = template_SeniorIosDetail.show_url;
								detail.TargetUrl = template_SeniorIosDetail.target_url;
								detail.AppnameH1 = template_SeniorIosDetail.appname_h1;
								detail.AppdescText = template_SeniorIosDetail.appdesc_text;
								detail.AppTag1 = template_SeniorIosDetail.apptag1_h1;
								detail.AppTag2 = template_SeniorIosDetail.apptag2_h1;
								detail.AppLongDescText = template_SeniorIosDetail.desc_text;
								detail.PicImg = template_SeniorIosDetail.pic_img;
								detail.Pic1Img = template_SeniorIosDetail.pic1_img;
								detail.Pic2Img = template_SeniorIosDetail.pic2_img;
								detail.Pic3Img = template_SeniorIosDetail.pic3_img;
								detail.Pic4Img = template_SeniorIosDetail.pic4_img;
								detail.Pic5Img = template_SeniorIosDetail.pic5_img;
								detail.Pic6Img = template_SeniorIosDetail.pic6_img;
								detail.IosdownloadUrl = template_SeniorIosDetail.iosdownload_url;
								continue;
							default:
								continue;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// As in the other readers, the error is logged here and rethrown, so the iOS
				// import returns false and inserts nothing for this record.
				AppLog.GetLogParent().Print.Error(StringTable.StringTable.DPeb7QN7b9O(138678), ex);
				throw;
			}
		}
	}
}
