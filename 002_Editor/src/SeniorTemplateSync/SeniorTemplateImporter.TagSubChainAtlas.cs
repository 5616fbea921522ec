/*
 * Imports three kinds of senior records (tags, sub-chains and atlases) from template rows into the
 * editor database, one row per call. Each Save method creates a model with defaults bound to the
 * current command key and has its Fill method copy the row's cells into it. It then drops rows
 * whose plan or group ID is missing from the plan and group caches, so those caches must be loaded
 * before these methods run. Kept rows get the cached plan and group UUIDs, a default tag, and
 * repeat and backup updates. They are then written through one insert command per data type, which
 * is held in the shared insertCommands dictionary and reused for later rows.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Pro.Common;

namespace SeniorTemplateSync
{
	internal partial class SeniorTemplateImporter
	{
		/// <summary>
		/// Returns true both when the row is inserted and when it is skipped for an unknown plan or
		/// group, so a true result does not mean a record was written. It returns false only when
		/// an exception is caught here. That includes one rethrown by FillSeniorTag after it was
		/// logged there, so such an error is logged twice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SaveSeniorTag(RecordSource row, DbConnection connection)
		{
			try
			{
				var model = new MSeniorTagAbstract();
				BSeniorTagAbstract.SetAddDefaultBase(this.command.Key, model);
				// A failure while reading cells is logged inside and passed on, so a partly filled
				// model is not saved and this method returns false.
				FillSeniorTag(model, row);
				// A row that points at a plan or group not in the caches is dropped without
				// logging. The UUID lookups below are reached only after both keys are known to be
				// present.
				if (!this.planCache.ContainsKey(model.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(model.GroupID))
				{
					return true;
				}
				// The numeric IDs read from the row are replaced here by the UUIDs held in the
				// caches.
				model.PlanUUID = this.planCache[model.PlanID].UUID;
				model.GroupUUID = this.groupCache[model.GroupID].UUID;
				model.Tag = ETagType.Default;
				// These run after every field and both UUIDs are set, so they see the finished
				// model.
				BSeniorTagAbstract.UpdateRepeat(model);
				BSeniorTagAbstract.UpdateBak(model);
				DbCommand command = null;
				// The insert command is built once per data type, using the connection passed with
				// the first row that reaches this point, and is reused for each later row. Only
				// its parameters change per row, so a different connection passed later is not
				// used for this type.
				if (insertCommands.ContainsKey(EDataType.SeniorTagAbstract))
				{
					command = insertCommands[EDataType.SeniorTagAbstract];
				}
				else
				{
					command = DalFactory.EditorDB.SeniorTagAbstract.GetInsertCommand(connection);
					insertCommands[EDataType.SeniorTagAbstract] = command;
				}
				DalFactory.EditorDB.SeniorTagAbstract.SetParameter(command, model);
				DalFactory.EditorDB.SeniorTagAbstract.ExecuteNonQuery(command);
				// Progress is reported with the importer's current counts; this method does not
				// change them.
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorTagAbstract);
				return true;
			}
			catch (Exception ex)
			{
				// A failure in filling, lookup or the insert is logged and turned into false
				// instead of being thrown to the caller.
				AppLog.GetLogParent().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Compares each cell's content key with a fixed set of string-table entries and copies the
		/// matching cell's data into the model. Unknown keys are ignored, and if a key appears
		/// twice, the later cell overwrites the earlier one. Fields with no matching cell keep the
		/// defaults set by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillSeniorTag(MSeniorTagAbstract model, RecordSource row)
		{
			try
			{
				foreach (App.Content.ContentItem cell in row.GetFields())
				{
					string key = cell.GetContent();
					// A cell without a key cannot match any field, so it is skipped.
					if (key == null)
					{
						continue;
					}
					if (key == StringTable.StringTable.DPeb7QN7b9O(117934))
					{
						model.PlanID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(117916))
					{
						model.GroupID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(117908))
					{
						model.ID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141842))
					{
						// The content cell holds JSON. A null or empty cell, or JSON that
						// deserializes to null, leaves the text fields as they were rather than
						// clearing them.
						if (!string.IsNullOrEmpty(cell.Data))
						{
							Template_SeniorTagAbstract template_SeniorTagAbstract = MyJson.Deserialize<Template_SeniorTagAbstract>(cell.Data);
							if (template_SeniorTagAbstract != null)
							{
								model.ShowUrl = template_SeniorTagAbstract.show_url;
								model.TargetUrl = template_SeniorTagAbstract.target_url;
								model.Title = template_SeniorTagAbstract.title;
								model.DescText = template_SeniorTagAbstract.desc_text;
								model.Tag1H1 = template_SeniorTagAbstract.tag1h1;
								model.Text1 = template_SeniorTagAbstract.text1;
								model.TargetUrl1 = template_SeniorTagAbstract.targeturl1;
								model.Tag2H1 = template_SeniorTagAbstract.tag2h1;
								model.Text2 = template_SeniorTagAbstract.text2;
								model.TargetUrl2 = template_SeniorTagAbstract.targeturl2;
							}
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141914))
					{
						// The three library relation cells are stored as raw strings without being
						// parsed.
						model.ImageLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141986))
					{
						model.AppLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(142058))
					{
						model.PhoneLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141452))
					{
						// Pause and online status are assigned only when the parser accepts the
						// text, so an unreadable value keeps the default instead of failing the
						// row.
						if (enumParser.ParsePause(cell.Data, out EPause pause))
						{
							model.Pause = pause;
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(136814))
					{
						// The parser receives the data type along with the text.
						if (enumParser.TryGetOnlineStatus(EDataType.SeniorTagAbstract, cell.Data, out EOnlineStatus onlineStatus))
						{
							model.OnlineStatus = onlineStatus;
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(136954))
					{
						model.Reason = cell.Data;
					}
				}
			}
			catch (Exception ex)
			{
				// The rethrow lets SaveSeniorTag log the error again and return false.
				AppLog.GetLogParent().Print.Error(ex);
				throw;
			}
		}

		/// <summary>
		/// Follows the same flow as SaveSeniorTag for sub-chain rows, except that defaults come
		/// from SetAddDefault rather than SetAddDefaultBase, and the insert command is cached under
		/// the SeniorSubChain type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SaveSeniorSubChain(RecordSource row, DbConnection connection)
		{
			try
			{
				var model = new MSeniorSubChain();
				BSeniorSubChain.SetAddDefault(this.command.Key, model);
				// As with tags, errors while reading cells are passed on, so a partly filled model
				// is not saved.
				FillSeniorSubChain(model, row);
				// Rows with an unknown plan or group are skipped and still reported as success.
				if (!this.planCache.ContainsKey(model.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(model.GroupID))
				{
					return true;
				}
				model.PlanUUID = this.planCache[model.PlanID].UUID;
				model.GroupUUID = this.groupCache[model.GroupID].UUID;
				model.Tag = ETagType.Default;
				BSeniorSubChain.UpdateRepeat(model);
				BSeniorSubChain.UpdateBak(model);
				DbCommand command = null;
				// Shares the per-type command cache with the other Save methods; the entry for
				// this type is created on first use.
				if (insertCommands.ContainsKey(EDataType.SeniorSubChain))
				{
					command = insertCommands[EDataType.SeniorSubChain];
				}
				else
				{
					command = DalFactory.EditorDB.SeniorSubChain.GetInsertCommand(connection);
					insertCommands[EDataType.SeniorSubChain] = command;
				}
				DalFactory.EditorDB.SeniorSubChain.SetParameter(command, model);
				DalFactory.EditorDB.SeniorSubChain.ExecuteNonQuery(command);
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorSubChain);
				return true;
			}
			catch (Exception ex)
			{
				AppLog.GetLogParent().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the same keys as FillSeniorTag. The difference is the JSON content, which has
		/// three heading, text and target slots instead of two slots with target URLs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillSeniorSubChain(MSeniorSubChain model, RecordSource row)
		{
			try
			{
				foreach (App.Content.ContentItem cell in row.GetFields())
				{
					string key = cell.GetContent();
					if (key == null)
					{
						continue;
					}
					if (key == StringTable.StringTable.DPeb7QN7b9O(117934))
					{
						model.PlanID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(117916))
					{
						model.GroupID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(117908))
					{
						model.ID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141842))
					{
						if (!string.IsNullOrEmpty(cell.Data))
						{
							Template_SeniorSubChain template_SeniorSubChain = MyJson.Deserialize<Template_SeniorSubChain>(cell.Data);
							if (template_SeniorSubChain != null)
							{
								model.ShowUrl = template_SeniorSubChain.show_url;
								model.TargetUrl = template_SeniorSubChain.target_url;
								model.Title = template_SeniorSubChain.title;
								model.DescText = template_SeniorSubChain.desc_text;
								// Source fields named tagNh1 map to model fields HN1, and targetN
								// maps to TargetN.
								model.H11 = template_SeniorSubChain.tag1h1;
								model.Text1 = template_SeniorSubChain.text1;
								model.Target1 = template_SeniorSubChain.target1;
								model.H21 = template_SeniorSubChain.tag2h1;
								model.Text2 = template_SeniorSubChain.text2;
								model.Target2 = template_SeniorSubChain.target2;
								model.H31 = template_SeniorSubChain.tag3h1;
								model.Text3 = template_SeniorSubChain.text3;
								model.Target3 = template_SeniorSubChain.target3;
							}
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141914))
					{
						model.ImageLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141986))
					{
						model.AppLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(142058))
					{
						model.PhoneLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141452))
					{
						if (enumParser.ParsePause(cell.Data, out EPause pause))
						{
							model.Pause = pause;
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(136814))
					{
						// The data type passed here is SeniorSubChain, not the tag type.
						if (enumParser.TryGetOnlineStatus(EDataType.SeniorSubChain, cell.Data, out EOnlineStatus onlineStatus))
						{
							model.OnlineStatus = onlineStatus;
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(136954))
					{
						model.Reason = cell.Data;
					}
				}
			}
			catch (Exception ex)
			{
				// Rethrown so SaveSeniorSubChain returns false and the partly filled model is not
				// inserted.
				AppLog.GetLogParent().Print.Error(ex);
				throw;
			}
		}

		/// <summary>
		/// Follows the same flow for atlas rows. An exception from FillSeniorAtlas is logged there,
		/// rethrown, logged again here and turned into false, so a partly read atlas is never
		/// inserted.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SaveSeniorAtlas(RecordSource row, DbConnection connection)
		{
			try
			{
				var model = new MSeniorAtlas();
				BSeniorAtlas.SetAddDefaultBase(this.command.Key, model);
				FillSeniorAtlas(model, row);
				// As with tags and sub-chains, an unknown plan or group skips the row but still
				// returns true.
				if (!this.planCache.ContainsKey(model.PlanID))
				{
					return true;
				}
				if (!this.groupCache.ContainsKey(model.GroupID))
				{
					return true;
				}
				model.PlanUUID = this.planCache[model.PlanID].UUID;
				model.GroupUUID = this.groupCache[model.GroupID].UUID;
				model.Tag = ETagType.Default;
				BSeniorAtlas.UpdateRepeat(model);
				BSeniorAtlas.UpdateBak(model);
				DbCommand command = null;
				// The atlas insert command is cached under its own key, separate from the other
				// two types.
				if (insertCommands.ContainsKey(EDataType.SeniorAtlas))
				{
					command = insertCommands[EDataType.SeniorAtlas];
				}
				else
				{
					command = DalFactory.EditorDB.SeniorAtlas.GetInsertCommand(connection);
					insertCommands[EDataType.SeniorAtlas] = command;
				}
				DalFactory.EditorDB.SeniorAtlas.SetParameter(command, model);
				DalFactory.EditorDB.SeniorAtlas.ExecuteNonQuery(command);
				this.progress(this.processedCount, this.totalCount, EDataType.SeniorAtlas);
				return true;
			}
			catch (Exception ex)
			{
				AppLog.GetLogParent().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Handles keys the same way as the other Fill methods. Its JSON content differs, carrying
		/// three picture image values instead of heading and text slots.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void FillSeniorAtlas(MSeniorAtlas model, RecordSource row)
		{
			try
			{
				foreach (App.Content.ContentItem cell in row.GetFields())
				{
					string key = cell.GetContent();
					if (key == null)
					{
						continue;
					}
					if (key == StringTable.StringTable.DPeb7QN7b9O(117934))
					{
						model.PlanID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(117916))
					{
						model.GroupID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(117908))
					{
						model.ID = MyConvert.ToLong(cell.Data);
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141842))
					{
						if (!string.IsNullOrEmpty(cell.Data))
						{
							Template_SeniorAtlas template_SeniorAtlas = MyJson.Deserialize<Template_SeniorAtlas>(cell.Data);
							if (template_SeniorAtlas != null)
							{
								model.ShowUrl = template_SeniorAtlas.show_url;
								model.TargetUrl = template_SeniorAtlas.target_url;
								model.Title = template_SeniorAtlas.title;
								model.DescText = template_SeniorAtlas.desc_text;
								// The picture fields are copied as given, with no check that they
								// are present.
								model.PicImg1 = template_SeniorAtlas.pic1_img;
								model.PicImg2 = template_SeniorAtlas.pic2_img;
								model.PicImg3 = template_SeniorAtlas.pic3_img;
							}
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141914))
					{
						model.ImageLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141986))
					{
						model.AppLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(142058))
					{
						model.PhoneLibRelations = cell.Data;
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(141452))
					{
						if (enumParser.ParsePause(cell.Data, out EPause pause))
						{
							model.Pause = pause;
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(136814))
					{
						// The data type passed here is SeniorAtlas.
						if (enumParser.TryGetOnlineStatus(EDataType.SeniorAtlas, cell.Data, out EOnlineStatus onlineStatus))
						{
							model.OnlineStatus = onlineStatus;
						}
					}
					else if (key == StringTable.StringTable.DPeb7QN7b9O(136954))
					{
						model.Reason = cell.Data;
					}
				}
			}
			catch (Exception ex)
			{
				// Rethrown so SaveSeniorAtlas abandons the model and returns false.
				AppLog.GetLogParent().Print.Error(ex);
				throw;
			}
		}
	}
}
