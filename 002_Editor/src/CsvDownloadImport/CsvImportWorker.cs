/*
 * Imports a CSV of advertising objects and writes their online status and quality values into the
 * editor database, then starts follow-up downloads for the touched plans and groups. The caller's
 * thread runs ReadCsvIntoQueue, which turns each typed row into a Catalog2 record and adds it to a
 * blocking queue. A background thread, started by the constructor, runs ProcessQueue, which takes
 * records, updates rows of the matching table inside one transaction and collects plan and group
 * ids. A null record marks the end of input. _isFinish, set by the consumer, lets the reader
 * return _suceeed as the result of the whole import.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using Advertising.Models;
using App.Catalog;
using App.Catalog.Items;
using App.Logging;
using CsvHelper;
using DownloadColumnLayouts;
using Editor.BLL;
using Editor.BLL.Factory;
using Editor.BLL.Online.Download.DownloadQuality;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using App.ImageDownload;
using Editor.OnlineDataMapping;
using Pro.Common;
namespace CsvDownloadImport
{
	using Strings = StringTable.StringTable;

	internal class CsvImportWorker
	{
		/// <summary>
		/// Starts the consumer thread at once, so it is already blocked in Take before
		/// ReadCsvIntoQueue adds the first record. The thread is a background thread and does not
		/// keep the process alive. Any exception here is only logged.
		/// </summary>
		public CsvImportWorker(TaskCommand comand, DownloadSelectInfo fatherTask, string filePath, Action<double, double, EDataType> reportProgress)
		{
			try
			{
				this._fatherTask = fatherTask;
				this._command = comand;
				this._filePath = filePath;
				this._reportProgress = reportProgress;
				this.stringReference = new StringReference();
				this._readQueue = new BlockingCollection<App.Catalog.Catalog2>();
				if (this.thrd == null)
				{
					this.thrd = new Thread(new ThreadStart(this.ProcessQueue));
					this.thrd.IsBackground = true;
					this.thrd.Start();
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Runs on the worker thread. It applies queued records one by one through a single
		/// DBHelper connection and transaction. The transaction is committed only when every record
		/// is applied and both follow-up downloads succeed; any other ending rolls it back. The
		/// finally block always sets _isFinish, which releases the reader's wait in
		/// ReadCsvIntoQueue.
		/// </summary>
		private void ProcessQueue()
		{
			// The helper is keyed by the command, and every prepared update command and download
			// below shares its Conn.
			DBHelper dbHelper = new DBHelper(this._command.Key);
			try
			{
				dbHelper.BeginTransaction();
				try
				{
					// A cancel before the first record leaves _suceeed false. The finally block
					// then ends the reader's wait without any row being written.
					if (this._command.IsCancel)
					{
						this.ReportDetail(Strings.dFpVGWpYY4(57176), Strings.dFpVGWpYY4(56782), Strings.dFpVGWpYY4(56790), Brushes.Red);
						this._suceeed = false;
						return;
					}
					bool queueDone = false;
					while (true)
					{
						if (this._command.IsCancel)
						{
							this.ReportDetail(Strings.dFpVGWpYY4(57176), Strings.dFpVGWpYY4(56782), Strings.dFpVGWpYY4(56790), Brushes.Red);
							this._suceeed = false;
							break;
						}
						// Take blocks until the reader adds an item. A null item is the end marker
						// added after the last CSV row, or after a cancel stopped the reader; it
						// completes the queue only when no cancel came.
						App.Catalog.Catalog2 record = this._readQueue.Take();
						if (record == null)
						{
							queueDone = !this._command.IsCancel;
							break;
						}
						// The index grows before the kind is checked, so skipped kinds still
						// advance the progress position. For example, after 10 taken records the
						// next report shows 10 out of _maxCount.
						this._reportProgressIndex += 1.0;
						bool flag = false;
						AdEntityKind kind = record.GetOwner();
						switch (kind)
						{
						case AdEntityKind.Campaign:
							flag = this.UpdatePlanStatus(record, dbHelper.Conn);
							break;
						case AdEntityKind.AdGroup:
							flag = this.UpdateGroupStatus(record, dbHelper.Conn);
							break;
						case AdEntityKind.Creative:
							flag = this.UpdateIdeaStatus(record, dbHelper.Conn);
							break;
						case AdEntityKind.Keyword:
							flag = this.UpdateKeywordStatus(record, dbHelper.Conn);
							break;
						// Negative keywords and sitelinks reach this branch and are skipped
						// without failing the import.
						default:
							continue;
						}
						// A single failed update stops the loop with _suceeed false, so all rows
						// already written in this transaction are rolled back.
						if (!flag)
						{
							this._suceeed = false;
							break;
						}
					}
					// When the loop stops for a cancel or a failure, queueDone stays false and
					// _suceeed is still false, which leads to a rollback below.
					if (queueDone)
					{
						this._suceeed = true;
						// The follow-up downloads run one after the other on the same connection
						// and transaction as the row updates, the picture download only after a
						// successful quality download. An empty id list counts as success for
						// that step.
						Action[] array = new Action[2];
						array[0] = delegate()
						{
							if (this._planIds.Count == 0)
							{
								this._suceeed = true;
								return;
							}
							DownloadQualityFengWu qualityDownload = new DownloadQualityFengWu(this._command, dbHelper.Conn, this._fatherTask, this._planIds, new Action<double, double>(this.ReportQualityProgress));
							this._suceeed = qualityDownload.Download();
						};
						array[1] = delegate()
						{
							if (this._groupIds.Count == 0)
							{
								this._suceeed = true;
								return;
							}
							ImageDownloader pictureDownload = new ImageDownloader(this._command, dbHelper.Conn, this._fatherTask, this._groupIds, (title, count) => this.ReportGroupProgress(title, count, 0));
							this._suceeed = pictureDownload.DownloadPictures() && pictureDownload.DownloadGroupImages();
						};
						array[0]();
						if (this._suceeed)
						{
							array[1]();
						}
					}
					if (this._suceeed)
					{
						dbHelper.Commit();
					}
					else
					{
						dbHelper.Rollback();
					}
				}
				catch (Exception ex)
				{
					// An exception thrown anywhere after BeginTransaction, including the one Take
					// throws after CompleteAdding, ends here and rolls back.
					dbHelper.Rollback();
					this._suceeed = false;
					LogContext.GetLogger().Print.Error(ex);
				}
			}
			catch (Exception ex2)
			{
				// Reached when creating the transaction fails; _suceeed stays false and nothing is
				// rolled back.
				LogContext.GetLogger().Print.Error(ex2);
			}
			finally
			{
				dbHelper.ReleaseWriter();
				this._isFinish = true;
			}
		}

		/// <summary>
		/// Producer side, called on the caller's thread. It validates the file, sets the progress
		/// totals, reads the header and then the rows, and enqueues a record for each row of a
		/// known kind. After it adds the end marker it waits, pumping UI events, until the consumer
		/// finishes, and returns the consumer's result. Each early exit adds a null marker so the
		/// consumer's Take returns and its thread can end.
		/// </summary>
		public bool ReadCsvIntoQueue()
		{
			try
			{
				if (this._command.IsCancel)
				{
					this.ReportDetail(Strings.dFpVGWpYY4(57176), Strings.dFpVGWpYY4(56782), Strings.dFpVGWpYY4(56790), Brushes.Red);
					this._readQueue.Add(null);
					return false;
				}
				// When the consumer has already finished, for example after a cancel at its start,
				// reading is skipped and the method only returns the stored result.
				if (!this._isFinish)
				{
					// ValidateCsvFile returns an empty string for a usable file, and any message
					// is treated as failure. It also sets _encoding as a side effect.
					if (!string.IsNullOrEmpty(this.ValidateCsvFile(this._filePath)))
					{
						this.ReportDetail(Strings.dFpVGWpYY4(57176), Strings.dFpVGWpYY4(56782), Strings.dFpVGWpYY4(58248), Brushes.Red);
						this._readQueue.Add(null);
						return false;
					}
					this.DetectEncoding();
					// Progress totals: for a count of 100 from GetMaxCount, _procudure1Count is 10
					// and _maxCount becomes 110, leaving a tenth of the bar after the rows.
					// _progrss0Value is then 11. For a count of 0, _procudure1Count is forced to
					// 1, _maxCount is 1 and _progrss0Value is 0.1.
					this._maxCount = FileHelper.GetMaxCount(this._filePath, this._encoding);
					this._procudure1Count = this._maxCount / 10d;
					if (this._procudure1Count == 0d)
					{
						this._procudure1Count = 1d;
					}
					this._maxCount += this._procudure1Count;
					this._progrss0Value = this._maxCount / 10d;
					if (this._progrss0Value == 0d)
					{
						this._progrss0Value = 1d;
					}
					using (StreamReader streamReader = new StreamReader(this._filePath, this._encoding))
					{
						using (CsvReader csvReader = new CsvReader(streamReader, CSVConfig.GetConfig(this._encodeName)))
						{
							// CsvHelper needs one Read before ReadHeader can take that row as the
							// header.
							csvReader.Read();
							csvReader.ReadHeader();
							string[] headerRecord = csvReader.HeaderRecord;
							if (headerRecord == null || headerRecord.Length == 0)
							{
								this.ReportDetail(Strings.dFpVGWpYY4(57176), Strings.dFpVGWpYY4(56782), Strings.dFpVGWpYY4(58278), Brushes.Red);
								this._readQueue.Add(null);
								return false;
							}
							// Maps each header title to its column index, and a repeated title
							// keeps its last index. _typeIndex is set only when some title matches
							// the type column name. If none does, every row parses as Unknown and
							// nothing is enqueued.
							for (int i = 0; i < headerRecord.Length; i++)
							{
								this._headTitleToIndex[headerRecord[i]] = i;
								if (headerRecord[i] == Strings.dFpVGWpYY4(58294))
								{
									this._typeIndex = i;
								}
							}
							// The loop also stops once the consumer has finished, for example
							// after a failed update. In that case the remaining rows are not read.
							while (csvReader.Read() && !this._isFinish)
							{
								AdEntityKind kind = this.ParseEntityKind(csvReader);
								App.Catalog.Catalog2 record = new App.Catalog.Catalog2();
								record.SetOwner(kind);
								// Rows of unknown kind are neither enqueued nor counted toward
								// progress.
								if (kind != AdEntityKind.Unknown)
								{
									record.SetItems(new List<CatalogItem>());
									List<DownloadColumnItem> list = new List<DownloadColumnItem>();
									// Kinds with no layout in QualityColumnMap get an empty item
									// list, so their records carry no data.
									if (QualityColumnMap.ColumnLayouts.ContainsKey(kind))
									{
										list = QualityColumnMap.ColumnLayouts[kind];
									}
									using (List<DownloadColumnItem>.Enumerator enumerator = list.GetEnumerator())
									{
										while (enumerator.MoveNext())
										{
											DownloadColumnItem columnItem = enumerator.Current;
											// Only layout columns present in the header become
											// items. Each item keeps the header title, the
											// layout's column label used by the Fill methods, and
											// the cell text.
											if (this._headTitleToIndex.ContainsKey(columnItem.Title))
											{
												CatalogItem item = new CatalogItem();
												item.Title = this.stringReference.GetReference(columnItem.Title);
												item.SetLabel(this.stringReference.GetReference(columnItem.Column));
												item.Data = this.stringReference.GetReference(csvReader.GetField<string>(this._headTitleToIndex[columnItem.Title]));
												record.GetItems().Add(item);
											}
										}
									}
									// Back-pressure: the reader waits in 1 ms steps while the
									// queue is above EditorConfig.QueueMaxCount. A cancel ends the
									// wait and then the read loop; a finished consumer also ends
									// the wait.
									if (this._readQueue.Count > EditorConfig.QueueMaxCount)
									{
										while (!this._command.IsCancel && !this._isFinish && this._readQueue.Count > EditorConfig.QueueMaxCount)
										{
											Thread.Sleep(1);
										}
									}
									if (this._command.IsCancel)
									{
										break;
									}
									this._readQueue.Add(record);
								}
							}
						}
					}
					// The end marker is added both after the last row and after a cancel break;
					// the consumer tells the two apart through IsCancel.
					this._readQueue.Add(null);
				}
				// Sleeps in 1 ms steps and pumps pending UI events, so a caller on the UI thread
				// keeps the window responsive while the consumer finishes.
				while (!this._isFinish)
				{
					Thread.Sleep(1);
					DoEventHelper.DoEvent();
				}
				return this._suceeed;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				this.ReportDetail(Strings.dFpVGWpYY4(57176), Strings.dFpVGWpYY4(56782), ex.Message, Brushes.Red);
				// Closing the queue makes the consumer's Take throw once the queued rows are
				// applied, so it rolls back instead of waiting for an end marker.
				this._readQueue.CompleteAdding();
				// Returns at once, without waiting for the consumer thread to finish.
				return false;
			}
		}

		/// <summary>
		/// Applies one campaign row: it fills an MPlan from the record's items and writes its
		/// status by ID. The ID is kept for the quality download. A false return stops the consumer
		/// loop and rolls back the transaction.
		/// </summary>
		private bool UpdatePlanStatus(App.Catalog.Catalog2 record, DbConnection conn)
		{
			try
			{
				MPlan mplan = new MPlan();
				this.FillPlan(mplan, record);
				DbCommand dbCommand = null;
				// The update command is built once per kind with a placeholder value of 0 for the
				// ID condition and one status column. Later rows only set new parameter values.
				// The cached command is bound to the connection of the first call, which is always
				// the consumer's single connection.
				if (this._preparedCommand.ContainsKey(AdEntityKind.Campaign))
				{
					dbCommand = this._preparedCommand[AdEntityKind.Campaign];
				}
				else
				{
					List<SqlWhere> conditions = new List<SqlWhere>
					{
						DalFactory.EditorDB.Plan.GetWhereEqual(ESqlConnectionSign.And, Strings.dFpVGWpYY4(51908), 0L)
					};
					dbCommand = DalFactory.EditorDB.Plan.GetUpdateCommand(conn, conditions, new string[]
					{
						Strings.dFpVGWpYY4(57326)
					});
					this._preparedCommand[AdEntityKind.Campaign] = dbCommand;
				}
				DalFactory.EditorDB.Plan.SetParameter(dbCommand, Strings.dFpVGWpYY4(51908), mplan.ID);
				DalFactory.EditorDB.Plan.SetParameter(dbCommand, Strings.dFpVGWpYY4(57326), (int)mplan.OnlineStatus);
				DalFactory.EditorDB.Plan.ExecuteNonQuery(dbCommand);
				this._lastPlan = mplan;
				this._planIds.Add(mplan.ID);
				// Progress is reported as the consumer's record index out of _maxCount, tagged
				// with the data type.
				this._reportProgress.Invoke(this._reportProgressIndex, this._maxCount, EDataType.Plan);
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Sets ID from the item whose label matches the ID column, parsed with MyConvert.ToLong.
		/// The status text is mapped through _statusCache, and text the cache cannot map leaves the
		/// default OnlineStatus. An exception is only logged, and the caller still writes the
		/// partly filled plan.
		/// </summary>
		private void FillPlan(MPlan plan, App.Catalog.Catalog2 data)
		{
			try
			{
				foreach (CatalogItem item in data.GetItems())
				{
					string a = item.GetLabel();
					if (!(a == Strings.dFpVGWpYY4(51908)))
					{
						if (a == Strings.dFpVGWpYY4(57326))
						{
							EOnlineStatus eOnlineStatus;
							if (this._statusCache.TryGetOnlineStatus(EDataType.Plan, item.Data, out eOnlineStatus))
							{
								plan.OnlineStatus = eOnlineStatus;
							}
						}
					}
					else
					{
						plan.ID = MyConvert.ToLong(item.Data);
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Same flow as UpdatePlanStatus for ad groups. The group IDs collected here drive the
		/// picture and group-image downloads.
		/// </summary>
		private bool UpdateGroupStatus(App.Catalog.Catalog2 record, DbConnection conn)
		{
			try
			{
				MGroup mgroup = new MGroup();
				this.FillGroup(mgroup, record);
				DbCommand dbCommand = null;
				if (this._preparedCommand.ContainsKey(AdEntityKind.AdGroup))
				{
					dbCommand = this._preparedCommand[AdEntityKind.AdGroup];
				}
				else
				{
					List<SqlWhere> conditions = new List<SqlWhere>
					{
						DalFactory.EditorDB.Group.GetWhereEqual(ESqlConnectionSign.And, Strings.dFpVGWpYY4(51908), 0L)
					};
					dbCommand = DalFactory.EditorDB.Group.GetUpdateCommand(conn, conditions, new string[]
					{
						Strings.dFpVGWpYY4(57326)
					});
					this._preparedCommand[AdEntityKind.AdGroup] = dbCommand;
				}
				DalFactory.EditorDB.Group.SetParameter(dbCommand, Strings.dFpVGWpYY4(51908), mgroup.ID);
				DalFactory.EditorDB.Group.SetParameter(dbCommand, Strings.dFpVGWpYY4(57326), (int)mgroup.OnlineStatus);
				DalFactory.EditorDB.Group.ExecuteNonQuery(dbCommand);
				this._lastGroup = mgroup;
				this._groupIds.Add(mgroup.ID);
				this._reportProgress.Invoke(this._reportProgressIndex, this._maxCount, EDataType.Group);
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Besides ID and status it copies the name column into Name, although the update command
		/// writes only the status.
		/// </summary>
		private void FillGroup(MGroup group, App.Catalog.Catalog2 data)
		{
			try
			{
				foreach (CatalogItem item in data.GetItems())
				{
					string a = item.GetLabel();
					if (!(a == Strings.dFpVGWpYY4(51908)))
					{
						if (!(a == Strings.dFpVGWpYY4(52966)))
						{
							if (a == Strings.dFpVGWpYY4(57326))
							{
								EOnlineStatus eOnlineStatus;
								if (this._statusCache.TryGetOnlineStatus(EDataType.Group, item.Data, out eOnlineStatus))
								{
									group.OnlineStatus = eOnlineStatus;
								}
							}
						}
						else
						{
							group.Name = item.Data;
						}
					}
					else
					{
						group.ID = MyConvert.ToLong(item.Data);
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Writes both the main and the mobile status of a creative. Creative IDs are not collected
		/// for any follow-up download.
		/// </summary>
		private bool UpdateIdeaStatus(App.Catalog.Catalog2 record, DbConnection conn)
		{
			try
			{
				MIdea midea = new MIdea();
				this.FillIdea(midea, record);
				DbCommand dbCommand = null;
				if (this._preparedCommand.ContainsKey(AdEntityKind.Creative))
				{
					dbCommand = this._preparedCommand[AdEntityKind.Creative];
				}
				else
				{
					List<SqlWhere> conditions = new List<SqlWhere>
					{
						DalFactory.EditorDB.Idea.GetWhereEqual(ESqlConnectionSign.And, Strings.dFpVGWpYY4(51908), 0L)
					};
					// This command updates two columns, so ID, status and mobile status parameters
					// must all be set before it runs.
					dbCommand = DalFactory.EditorDB.Idea.GetUpdateCommand(conn, conditions, new string[]
					{
						Strings.dFpVGWpYY4(57326),
						Strings.dFpVGWpYY4(57486)
					});
					this._preparedCommand[AdEntityKind.Creative] = dbCommand;
				}
				DalFactory.EditorDB.Idea.SetParameter(dbCommand, Strings.dFpVGWpYY4(51908), midea.ID);
				DalFactory.EditorDB.Idea.SetParameter(dbCommand, Strings.dFpVGWpYY4(57326), (int)midea.OnlineStatus);
				DalFactory.EditorDB.Idea.SetParameter(dbCommand, Strings.dFpVGWpYY4(57486), (int)midea.MobileOnlineStatus);
				DalFactory.EditorDB.Idea.ExecuteNonQuery(dbCommand);
				this._reportProgress.Invoke(this._reportProgressIndex, this._maxCount, EDataType.Idea);
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Label checks go in the order ID, main status, mobile status; items with any other label
		/// are ignored.
		/// </summary>
		private void FillIdea(MIdea idea, App.Catalog.Catalog2 data)
		{
			try
			{
				foreach (CatalogItem item in data.GetItems())
				{
					string a = item.GetLabel();
					if (!(a == Strings.dFpVGWpYY4(51908)))
					{
						if (!(a == Strings.dFpVGWpYY4(57326)))
						{
							if (a == Strings.dFpVGWpYY4(57486))
							{
								EOnlineStatus eOnlineStatus2;
								// The mobile status is read through TryGetOverrideOnlineStatus, while
								// the main status uses TryGetOnlineStatus.
								if (this._statusCache.TryGetOverrideOnlineStatus(EDataType.Idea, item.Data, out eOnlineStatus2))
								{
									idea.MobileOnlineStatus = eOnlineStatus2;
								}
							}
						}
						else
						{
							EOnlineStatus eOnlineStatus;
							if (this._statusCache.TryGetOnlineStatus(EDataType.Idea, item.Data, out eOnlineStatus))
							{
								idea.OnlineStatus = eOnlineStatus;
							}
						}
					}
					else
					{
						idea.ID = MyConvert.ToLong(item.Data);
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Writes four keyword columns: status, mobile status and the two quality values. The
		/// parameter names here must match the columns given when the command was first built.
		/// </summary>
		private bool UpdateKeywordStatus(App.Catalog.Catalog2 record, DbConnection conn)
		{
			try
			{
				MKeyword mkeyword = new MKeyword();
				this.FillKeyword(mkeyword, record);
				DbCommand dbCommand = null;
				if (this._preparedCommand.ContainsKey(AdEntityKind.Keyword))
				{
					dbCommand = this._preparedCommand[AdEntityKind.Keyword];
				}
				else
				{
					List<SqlWhere> conditions = new List<SqlWhere>
					{
						DalFactory.EditorDB.Keyword.GetWhereEqual(ESqlConnectionSign.And, Strings.dFpVGWpYY4(51908), 0L)
					};
					dbCommand = DalFactory.EditorDB.Keyword.GetUpdateCommand(conn, conditions, new string[]
					{
						Strings.dFpVGWpYY4(57326),
						Strings.dFpVGWpYY4(57486),
						Strings.dFpVGWpYY4(57388),
						Strings.dFpVGWpYY4(57420)
					});
					this._preparedCommand[AdEntityKind.Keyword] = dbCommand;
				}
				DalFactory.EditorDB.Keyword.SetParameter(dbCommand, Strings.dFpVGWpYY4(51908), mkeyword.ID);
				DalFactory.EditorDB.Keyword.SetParameter(dbCommand, Strings.dFpVGWpYY4(57326), (int)mkeyword.OnlineStatus);
				DalFactory.EditorDB.Keyword.SetParameter(dbCommand, Strings.dFpVGWpYY4(57486), (int)mkeyword.MobileOnlineStatus);
				DalFactory.EditorDB.Keyword.SetParameter(dbCommand, Strings.dFpVGWpYY4(57388), mkeyword.Quality);
				DalFactory.EditorDB.Keyword.SetParameter(dbCommand, Strings.dFpVGWpYY4(57420), mkeyword.MobileQuality);
				DalFactory.EditorDB.Keyword.ExecuteNonQuery(dbCommand);
				this._reportProgress.Invoke(this._reportProgressIndex, this._maxCount, EDataType.Keyword);
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// The quality columns are parsed with MyConvert.ToInt and the ID with MyConvert.ToLong.
		/// Both status columns go through _statusCache, using a different lookup method for each.
		/// </summary>
		private void FillKeyword(MKeyword keyword, App.Catalog.Catalog2 data)
		{
			try
			{
				foreach (CatalogItem item in data.GetItems())
				{
					string a = item.GetLabel();
					if (!(a == Strings.dFpVGWpYY4(51908)))
					{
						if (!(a == Strings.dFpVGWpYY4(57388)))
						{
							if (!(a == Strings.dFpVGWpYY4(57420)))
							{
								if (!(a == Strings.dFpVGWpYY4(57326)))
								{
									if (a == Strings.dFpVGWpYY4(57486))
									{
										EOnlineStatus eOnlineStatus2;
										if (this._statusCache.TryGetOverrideOnlineStatus(EDataType.Keyword, item.Data, out eOnlineStatus2))
										{
											keyword.MobileOnlineStatus = eOnlineStatus2;
										}
									}
								}
								else
								{
									EOnlineStatus eOnlineStatus;
									if (this._statusCache.TryGetOnlineStatus(EDataType.Keyword, item.Data, out eOnlineStatus))
									{
										keyword.OnlineStatus = eOnlineStatus;
									}
								}
							}
							else
							{
								keyword.MobileQuality = MyConvert.ToInt(item.Data);
							}
						}
						else
						{
							keyword.Quality = MyConvert.ToInt(item.Data);
						}
					}
					else
					{
						keyword.ID = MyConvert.ToLong(item.Data);
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Returns true when no item carries the ID label, or when splitting its data on the
		/// separator leaves no entries. A row without that data therefore does not fail the import.
		/// Otherwise one sublink update runs per split entry.
		/// </summary>
		private bool UpdatePcSublinks(App.Catalog.Catalog2 record, DbConnection conn)
		{
			try
			{
				CatalogItem idItem = record.GetItems().Find((CatalogItem p) => p.GetLabel() == Strings.dFpVGWpYY4(51908));
				if (idItem == null)
				{
					return true;
				}
				string[] array = idItem.Data.Split(new string[] { Strings.dFpVGWpYY4(55582) }, StringSplitOptions.RemoveEmptyEntries);
				if (array == null || array.Length == 0)
				{
					return true;
				}
				int sublinkIndex = 1;
				foreach (string text in array)
				{
					App.Catalog.Catalog2 sublinkRecord = new App.Catalog.Catalog2();
					sublinkRecord.SetOwner(AdEntityKind.PcSitelink);
					// Picks the items whose title contains the fixed prefix followed by the
					// current entry number, starting at 1.
					sublinkRecord.SetItems(record.GetItems().FindAll((CatalogItem p) => p.Title.Contains(Strings.dFpVGWpYY4(1986) + sublinkIndex.ToString())));
					MSublink msublink = new MSublink();
					this.FillSublink(msublink, record);
					DbCommand dbCommand = null;
					if (this._preparedCommand.ContainsKey(AdEntityKind.PcSitelink))
					{
						dbCommand = this._preparedCommand[AdEntityKind.PcSitelink];
					}
					else
					{
						List<SqlWhere> conditions = new List<SqlWhere>
						{
							DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.And, Strings.dFpVGWpYY4(51908), 0L)
						};
						dbCommand = DalFactory.EditorDB.Sublink.GetUpdateCommand(conn, conditions, new string[]
						{
							Strings.dFpVGWpYY4(57326)
						});
						this._preparedCommand[AdEntityKind.PcSitelink] = dbCommand;
					}
					DalFactory.EditorDB.Sublink.SetParameter(dbCommand, Strings.dFpVGWpYY4(51908), msublink.ID);
					DalFactory.EditorDB.Sublink.SetParameter(dbCommand, Strings.dFpVGWpYY4(57326), (int)msublink.OnlineStatus);
					DalFactory.EditorDB.Sublink.ExecuteNonQuery(dbCommand);
					this._reportProgress.Invoke(this._reportProgressIndex, this._maxCount, EDataType.Sublink);
					sublinkIndex++;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Only the status label is read. Its text is mapped through _statusCache for the Sublink
		/// type, and unmapped text leaves the default.
		/// </summary>
		private void FillSublink(MSublink sublink, App.Catalog.Catalog2 data)
		{
			try
			{
				foreach (CatalogItem item in data.GetItems())
				{
					EOnlineStatus eOnlineStatus;
					if (item.GetLabel() == Strings.dFpVGWpYY4(57326) && this._statusCache.TryGetOnlineStatus(EDataType.Sublink, item.Data, out eOnlineStatus))
					{
						sublink.OnlineStatus = eOnlineStatus;
					}
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Same split-and-update flow as UpdatePcSublinks, with records tagged as MobileSitelink
		/// and the command cached under the PcSitelink key.
		/// </summary>
		private bool UpdateMobileSublinks(App.Catalog.Catalog2 record, DbConnection conn)
		{
			try
			{
				CatalogItem idItem = record.GetItems().Find((CatalogItem p) => p.GetLabel() == Strings.dFpVGWpYY4(51908));
				if (idItem == null)
				{
					return true;
				}
				string[] array = idItem.Data.Split(new string[] { Strings.dFpVGWpYY4(55582) }, StringSplitOptions.RemoveEmptyEntries);
				if (array == null || array.Length == 0)
				{
					return true;
				}
				int sublinkIndex = 1;
				foreach (string text in array)
				{
					App.Catalog.Catalog2 sublinkRecord = new App.Catalog.Catalog2();
					sublinkRecord.SetOwner(AdEntityKind.MobileSitelink);
					sublinkRecord.SetItems(record.GetItems().FindAll((CatalogItem p) => p.Title.Contains(Strings.dFpVGWpYY4(1986) + sublinkIndex.ToString())));
					MSublink msublink = new MSublink();
					this.FillSublink(msublink, record);
					DbCommand dbCommand = null;
					if (this._preparedCommand.ContainsKey(AdEntityKind.PcSitelink))
					{
						dbCommand = this._preparedCommand[AdEntityKind.PcSitelink];
					}
					else
					{
						List<SqlWhere> conditions = new List<SqlWhere>
						{
							DalFactory.EditorDB.Sublink.GetWhereEqual(ESqlConnectionSign.And, Strings.dFpVGWpYY4(51908), 0L)
						};
						dbCommand = DalFactory.EditorDB.Sublink.GetUpdateCommand(conn, conditions, new string[]
						{
							Strings.dFpVGWpYY4(57326)
						});
						this._preparedCommand[AdEntityKind.PcSitelink] = dbCommand;
					}
					DalFactory.EditorDB.Sublink.SetParameter(dbCommand, Strings.dFpVGWpYY4(51908), msublink.ID);
					DalFactory.EditorDB.Sublink.SetParameter(dbCommand, Strings.dFpVGWpYY4(57326), (int)msublink.OnlineStatus);
					DalFactory.EditorDB.Sublink.ExecuteNonQuery(dbCommand);
					this._reportProgress.Invoke(this._reportProgressIndex, this._maxCount, EDataType.Sublink);
					sublinkIndex++;
				}
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
		}

		/// <summary>
		/// Callback for the quality download. Only tComplete is formatted into the message, using
		/// the fixed number format; tTotal is not shown.
		/// </summary>
		private void ReportQualityProgress(double tComplete, double tTotal)
		{
			string content = Strings.dFpVGWpYY4(58306);
			string desc = string.Format(Strings.dFpVGWpYY4(58322), tComplete.ToString(Strings.dFpVGWpYY4(55530)));
			this.ReportDetail(content, desc, "", null);
		}

		/// <summary>
		/// Callback for the picture download. The given title becomes the report title and count is
		/// formatted into the description; allCount is not used.
		/// </summary>
		private void ReportGroupProgress(string KeyOrGroup, int count, int allCount)
		{
			string title = KeyOrGroup;
			string desc = string.Format(Strings.dFpVGWpYY4(58322), count.ToString(Strings.dFpVGWpYY4(55530)));
			this.ReportDetail(title, desc, "", null);
		}

		/// <summary>
		/// Returns an empty string when the path exists, the file opens for reading and its first
		/// line contains the required marker text. Otherwise it returns an error message, and any
		/// unexpected exception also comes back as its message. As a side effect it stores the
		/// detected encoding in _encoding.
		/// </summary>
		public string ValidateCsvFile(string path)
		{
			try
			{
				if (string.IsNullOrEmpty(path) || !File.Exists(path))
				{
					return Strings.dFpVGWpYY4(58338);
				}
				try
				{
					// Opening and closing a read stream at once checks that the file can be
					// opened. Its exception message is appended to the returned error.
					using (new FileStream(path, FileMode.Open, FileAccess.Read))
					{
					}
				}
				catch (Exception ex)
				{
					return Strings.dFpVGWpYY4(58352) + ex.Message;
				}
				this._encoding = MyTools.GetFileType(path);
				string text = "";
				using (StreamReader streamReader = new StreamReader(path, this._encoding))
				{
					text = streamReader.ReadLine();
				}
				if (string.IsNullOrEmpty(text))
				{
					return Strings.dFpVGWpYY4(58370);
				}
				if (!text.Contains(Strings.dFpVGWpYY4(54774)))
				{
					return Strings.dFpVGWpYY4(57112);
				}
				return "";
			}
			catch (Exception ex2)
			{
				LogContext.GetLogger().Print.Error(ex2);
				return ex2.Message;
			}
		}

		/// <summary>
		/// Maps the type cell of the current row to an AdEntityKind by exact string match. Two
		/// different texts both map to PcSitelink. Any other text, a missing type column or a read
		/// error gives Unknown, which the reader drops.
		/// </summary>
		private AdEntityKind ParseEntityKind(CsvReader csv)
		{
			try
			{
				if (this._typeIndex == -1)
				{
					return AdEntityKind.Unknown;
				}
				string text = csv.GetField<string>(this._typeIndex);
				if (text == Strings.dFpVGWpYY4(58382))
				{
					return AdEntityKind.Campaign;
				}
				if (text == Strings.dFpVGWpYY4(58394))
				{
					return AdEntityKind.AdGroup;
				}
				if (text == Strings.dFpVGWpYY4(58404))
				{
					return AdEntityKind.AdGroupNegativeKeyword;
				}
				if (text == Strings.dFpVGWpYY4(58420))
				{
					return AdEntityKind.CampaignNegativeKeyword;
				}
				if (text == Strings.dFpVGWpYY4(58438))
				{
					return AdEntityKind.Creative;
				}
				if (text == Strings.dFpVGWpYY4(58446))
				{
					return AdEntityKind.Keyword;
				}
				if (text == Strings.dFpVGWpYY4(58456))
				{
					return AdEntityKind.MobileSitelink;
				}
				if (text == Strings.dFpVGWpYY4(58468) || text == Strings.dFpVGWpYY4(58480))
				{
					return AdEntityKind.PcSitelink;
				}
				return AdEntityKind.Unknown;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
				return AdEntityKind.Unknown;
			}
		}

		/// <summary>
		/// Detects the file's encoding again and picks the name passed to CSVConfig.GetConfig. The
		/// name depends on whether the first line contains one fixed string. On an exception the
		/// previous _encoding and _encodeName stay as they were.
		/// </summary>
		private void DetectEncoding()
		{
			try
			{
				string filePath = this._filePath;
				this._encoding = MyTools.GetFileType(filePath);
				string text = "";
				using (StreamReader streamReader = new StreamReader(filePath, this._encoding))
				{
					text = streamReader.ReadLine();
				}
				if (text.Contains(Strings.dFpVGWpYY4(50678)))
				{
					this._encodeName = Strings.dFpVGWpYY4(50678);
				}
				else
				{
					this._encodeName = Strings.dFpVGWpYY4(54904);
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// Wraps one message in a DownloadReportDetailItemModel and sends it through the command.
		/// content becomes Title, desc becomes Content and budaoHttp becomes Desc. A null textColor
		/// is passed through as is.
		/// </summary>
		private void ReportDetail(string content, string desc = "", string budaoHttp = "", SolidColorBrush textColor = null)
		{
			try
			{
				DownloadReportDetailItemModel reportItem = new DownloadReportDetailItemModel();
				reportItem.Title = content;
				reportItem.Content = desc;
				reportItem.Desc = budaoHttp;
				reportItem.TextColor = textColor;
				this._command.ReportMessage(reportItem);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		private TaskCommand _command;

		private string _filePath;

		private DownloadSelectInfo _fatherTask;

		/// <summary>
		/// Default configuration name, used when DetectEncoding does not run or fails.
		/// </summary>
		private string _encodeName = Strings.dFpVGWpYY4(54904);

		private Encoding _encoding = Encoding.UTF8;

		/// <summary>
		/// One cached update command per entity kind, filled lazily by the Update methods on the
		/// consumer thread.
		/// </summary>
		private ConcurrentDictionary<AdEntityKind, DbCommand> _preparedCommand = new ConcurrentDictionary<AdEntityKind, DbCommand>();

		/// <summary>
		/// IDs of every campaign row written. An empty list makes the quality download step count
		/// as success.
		/// </summary>
		private List<long> _planIds = new List<long>();

		private MGroup _lastGroup;

		private MPlan _lastPlan;

		private StringReference stringReference;

		/// <summary>
		/// IDs of every ad group row written. An empty list makes the picture download step count
		/// as success.
		/// </summary>
		private List<long> _groupIds = new List<long>();

		/// <summary>
		/// Result of the import. The consumer thread writes it, and ReadCsvIntoQueue returns it
		/// after the wait.
		/// </summary>
		private bool _suceeed;

		/// <summary>
		/// Set only in ProcessQueue's finally block. It ends the reader's back-pressure wait, its
		/// read loop and its final wait.
		/// </summary>
		private bool _isFinish;

		private Action<double, double, EDataType> _reportProgress;

		/// <summary>
		/// Progress denominator: the count from FileHelper.GetMaxCount plus a tenth of it, or plus
		/// 1 when that tenth is zero.
		/// </summary>
		private double _maxCount;

		/// <summary>
		/// Number of records the consumer has taken so far, used as the progress numerator.
		/// </summary>
		private double _reportProgressIndex;

		private double _procudure1Count;

		private double _progrss0Value;

		/// <summary>
		/// Header title to column index, written once while the header is read.
		/// </summary>
		private ConcurrentDictionary<string, int> _headTitleToIndex = new ConcurrentDictionary<string, int>();

		/// <summary>
		/// Column index of the row type, or -1 when the header has no such column.
		/// </summary>
		private int _typeIndex = -1;

		/// <summary>
		/// Unbounded queue between the two threads. Its size is held near
		/// EditorConfig.QueueMaxCount only by the reader's sleep loop.
		/// </summary>
		private BlockingCollection<App.Catalog.Catalog2> _readQueue;

		private Thread thrd;

		/// <summary>
		/// Converts the status text in the CSV to EOnlineStatus values for each data type.
		/// </summary>
		private OnlineDataMapper _statusCache = new OnlineDataMapper();
	}
}
