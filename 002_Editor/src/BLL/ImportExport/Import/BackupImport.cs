/*
 * Downloads a cloud backup archive and unzips it into a timestamped folder under
 * DelEditorDBDataPath. It then swaps the extracted database in at the key's database path and
 * upgrades its schema. The current file is first moved to a .tmp name so ReplaceOldDb can restore
 * it. Progress goes to the TaskCommand as _taskNumber out of _taskCount, and a re-arming timer
 * keeps it moving during the blocking download and unzip.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.BLL.UpdateDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.DalSQLite.Manager;
using Privonex.qh360api.Common;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;

namespace Editor.BLL.ImportExport.Import
{
	/// <summary>
	/// 导入云备份信息
	/// </summary>
	public class BackupImport
	{
		private TaskCommand _taskComm;

		private DBKey _dbkey;

		private CloudBackupModel _infoModel;

		private int _taskCount;

		private int _taskNumber;

		private Timer _timer;

		private int _taskExecuteTime;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="aKey">数据库关键值</param>
		public BackupImport(TaskCommand aComm, DBKey aKey, CloudBackupModel aInfoModel)
		{
			// Four fixed reports are counted here: after download, after unzip, before the swap
			// and after the upgrade. Every other report first raises this total, so a successful
			// import ends with _taskNumber equal to _taskCount.
			_taskCount = 4;
			_taskExecuteTime = 3000;
			try
			{
				_taskComm = aComm;
				_dbkey = aKey;
				_infoModel = aInfoModel;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
		}

		/// <summary>
		/// 导入
		/// </summary>
		public bool Import()
		{
			try
			{
				if (_dbkey == null || _infoModel == null)
				{
					return false;
				}

				if (_taskComm == null || _taskComm.IsCancel)
				{
					return false;
				}

				if (!Directory.Exists(EditorConfig.DelEditorDBDataPath))
				{
					Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
				}
				// A new folder per import, named to the second, keeps this archive and its
				// extracted files apart from earlier imports.
				string path = Path.Combine(EditorConfig.DelEditorDBDataPath, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
				if (!Directory.Exists(path))
				{
					Directory.CreateDirectory(path);
				}
				string text = (Path.Combine(path, "tmp.zip"));
				// Starts the timer before the blocking download; the next call stops it and counts
				// the step.
				TaskExecuteTimerStart(isDown: true);
				APIResult aPIResult = DownloadFileHelper.DownloadFile(_taskComm, _infoModel.DownloadPath, text, true);
				TaskExecuteTimerStart();
				if (aPIResult.status != 0)
				{
					return false;
				}
				TaskExecuteTimerStart(isDown: true);
				bool flag = MyCompression.UnMakeZipFile(text, path, "", false);
				TaskExecuteTimerStart();
				if (!flag)
				{
					return false;
				}
				string[] files = Directory.GetFiles(path);
				string strZipFile = string.Empty;
				foreach (string text2 in files)
				{
					// Takes the first file ending in .edb (an exported database's name) or .db (the
					// account's database file as UploadBakExport zips it); if none is found,
					// strZipFile stays empty and the later move throws, which is logged and returns false.
					if (text2.ToLower().EndsWith(".edb") || text2.ToLower().EndsWith(".db"))
					{
						strZipFile = (Path.Combine(path, text2));
						break;
					}
				}
				TaskExecuteTimerStart(isDown: false);
				return ToReplaceDB(strZipFile);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("云备份数据导入失败", ex);
				return false;
			}
		}

		/// <summary>
		/// 替换数据库
		/// </summary>
		private bool ToReplaceDB(string newDbPath)
		{
			string databasePath = DBFileManager.GetDatabasePath(_dbkey);
			string oldTmpPath = Path.Combine(EditorConfig.DelEditorDBDataPath, Guid.NewGuid().ToString() + ".tmp");
			try
			{
				if (File.Exists(databasePath))
				{
					// True means the file is still locked after its connection was closed, so
					// nothing is moved.
					if (MoveToOlDbFile(databasePath))
					{
						LogContext.GetLogger().Print.Error("线程占用数据库，导致旧边数据库未被释放");
						return false;
					}
					if (!Directory.Exists(EditorConfig.DelEditorDBDataPath))
					{
						Directory.CreateDirectory(EditorConfig.DelEditorDBDataPath);
					}
					// The file is moved rather than deleted so it can be restored; if no database
					// existed yet, there is nothing to restore.
					File.Move(databasePath, oldTmpPath);
					MyTools.CountIncrement(ref _taskCount);
					TaskExecuteTimerStart();
				}
				File.Move(newDbPath, databasePath);
				// When the schema upgrade fails, the old database is restored and the import fails.
				if (!UpdateDBHelper.ToUpdateDB(new List<DBKey> { _dbkey }))
				{
					LogContext.GetLogger().Print.Error("升级数据库结构失败：" + _dbkey.Key);
					if (MoveToOlDbFile(databasePath))
					{
						return false;
					}
					ReplaceOldDb(oldTmpPath);
					return false;
				}
				TaskExecuteTimerStart();
				return true;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("变更数据库名称失败", ex);
				// Restores only if the old file had already been moved aside.
				if (File.Exists(oldTmpPath))
				{
					ReplaceOldDb(oldTmpPath);
				}
				return false;
			}
		}

		/// <summary>
		/// 还原数据
		/// </summary>
		private void ReplaceOldDb(string tmpDbFile)
		{
			try
			{
				string databasePath = DBFileManager.GetDatabasePath(_dbkey);
				// The live path is cleared first because File.Move does not overwrite an existing
				// file.
				File.Delete(databasePath);
				File.Move(tmpDbFile, databasePath);
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("还原旧数据库失败", ex);
			}
		}

		/// <summary>
		/// 任务进度器
		/// </summary>
		/// <param name="isDown">是否下载</param>
		private void TaskExecuteTimerStart(bool isDown = false)
		{
			try
			{
				// isDown false counts a finished step and stops the timer; isDown true starts the
				// timer if none is running.
				if (!isDown)
				{
					MyTools.CountIncrement(ref _taskNumber);
					_taskComm.ReportValue(_taskNumber, _taskCount, null);
					if (_timer != null)
					{
						_timer.Dispose();
						_timer = null;
					}
				}
				else if (_timer == null)
				{
					// Due time 0 and period -1 fire one tick at once; TimerAction re-arms it for
					// each further tick.
					_timer = new Timer(TimerAction, null, 0, -1);
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("任务执行进度失败", ex);
			}
		}

		/// <summary>
		/// 任务执行进度定时器
		/// </summary>
		private void TimerAction(object obj)
		{
			try
			{
				if (_taskComm != null && _timer != null)
				{
					// Raising both makes the bar creep without reaching the end: from 1 of 4, a
					// tick gives 2 of 5, then 3 of 6.
					MyTools.CountIncrement(ref _taskCount);
					MyTools.CountIncrement(ref _taskNumber);
					_taskComm.ReportValue(_taskNumber, _taskCount, null);
				}
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error(ex);
			}
			finally
			{
				// Re-arms only while the timer exists and the task is neither cancelled nor
				// complete.
				if (_taskComm != null && _timer != null && !_taskComm.IsCancel && !_taskComm.IsComplate)
				{
					_timer.Change(_taskExecuteTime, -1);
				}
			}
		}

		/// <summary>
		/// 移除数据库
		/// </summary>
		/// <returns>true 数据库资源未被释放</returns>
		private bool MoveToOlDbFile(string dbFilePath)
		{
			try
			{
				if (DalFactory.DBManager.DBConn.GetConn(_dbkey).State == ConnectionState.Open)
				{
					DalFactory.DBManager.DBConn.CloseConn(_dbkey);
				}
				bool flag = false;
				// Waits 1 s, then checks the lock up to three times, with a 1 s pause and a
				// progress step after each locked check, so it sleeps about 4 s at most.
				System.Threading.Thread.Sleep(1000);
				for (int i = 0; i < 3; i++)
				{
					flag = FileHelper.IsFaileInUse(dbFilePath);
					if (!flag)
					{
						break;
					}
					System.Threading.Thread.Sleep(1000);
					MyTools.CountIncrement(ref _taskCount);
					TaskExecuteTimerStart();
				}
				MyTools.CountIncrement(ref _taskCount);
				TaskExecuteTimerStart();
				return flag;
			}
			catch (Exception ex)
			{
				LogContext.GetLogger().Print.Error("关闭数据库失败", ex);
				// Any failure is treated as the file still being in use.
				return true;
			}
		}
	}
}
