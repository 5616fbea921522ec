/*
 * Holds the latest copy or cut selection (edit type, data type, DB key, row indexes, timestamp,
 * database path, platform) in one static model. When the IPC client is initialised, SetData also
 * sends the selection over IPC, and GetModel picks the newer of the local and remote selections.
 * Clear resets the model to an empty one.
 */
using App.Logging;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.DalSQLite.Manager;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Editor.BLL.Factory
{
	/// <summary>
	/// 複製貼上工具輔助用Factory
	/// 
	/// 主要作用:可將本次編輯器啟動後的複製列為全域可互相複製貼上
	/// 
	/// 因為可能會有2隻以上的編輯器對資料進行複製貼上
	/// 故需透過IPC來進行通訊確認是否有其他編輯器的複製行為
	/// （如有則以時間戳最新的為主）
	/// </summary>
	public class CopyCutPasteHelper
	{
		/// <summary>
		/// 紀錄本次編輯器啟動後的資料複製資訊
		/// </summary>
		private static CopyCutPasteModel _model = new CopyCutPasteModel();

		/// <summary>
		/// 清除資料狀態
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Clear()
		{
			try
			{
				_model = new CopyCutPasteModel();
			}
			catch (Exception e)
			{
				LogContext.GetLogger().Print.Error(e);
			}
		}

		/// <summary>
		/// 設定複製資料狀態
		/// </summary>
		/// <param name="aType">複製/貼上</param>
		/// <param name="aDataType">資料表類別/Json</param>
		/// <param name="aKey">返回DB所需的KEY</param>
		/// <param name="aIndex">資料的Index清單。</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetData(CopyCutPasteType aType, Editor.Domain.CommEnum.EDataType aDataType, DBKey aKey, List<long> aIndex)
		{
			try
			{
				// Clear runs first so Indexs starts empty; otherwise the AddRange below would
				// append to the previous selection.
				Clear();

				_model.EditType = aType;
				_model.DataType = aDataType;
				_model.Key = aKey;
				_model.Indexs.AddRange(aIndex);
				// This millisecond timestamp is what GetModel compares with the remote copy to
				// choose the newer one.
				_model.TimeStamp = MyTools.GetDatatimeToJavaCalendarTimeInMillis(DateTime.Now);
				_model.SourcePath = DBFileManager.GetDatabasePath(aKey);
				_model.Platform = EditorConfig.CurrentPlarform;

				//送出IPC
				if (IpcClient.IsInited)
				{
					// The IPC send runs on a thread-pool thread, so SetData returns without
					// waiting for the request.
					ThreadPool.QueueUserWorkItem((o) =>
					{
						// The model that is sent is a separate object, and its edit type is always
						// CopyOn.
						var aModel = new CopyCutPasteModel()
						{
							EditType = CopyCutPasteType.CopyOn,
							DataType = aDataType,
							Key = aKey,
						};
						aModel.Indexs.AddRange(aIndex);
						aModel.TimeStamp = _model.TimeStamp;
						aModel.SourcePath = _model.SourcePath;
						aModel.Platform = _model.Platform;

						//傳出IPC
						var aReq = new ReqSetCopy();
						// The IPC request carries the copy as a JSON string, which GetModel
						// deserializes back.
						aReq.CopyData = MyJson.SerializeObject(aModel);
						IpcClient.Request.Edit.SetCopy(aReq);
					});
				}
			}
			catch (Exception e)
			{
				LogContext.GetLogger().Print.Error(e);
			}
		}

		/// <summary>
		/// 獲取複製資料狀態
		/// </summary>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CopyCutPasteModel GetModel()
		{
			try
			{
				// A snapshot is returned so callers cannot change the shared static model or its
				// index list.
				var aLocalModel = new CopyCutPasteModel();
				aLocalModel.DataType = _model.DataType;
				aLocalModel.EditType = _model.EditType;
				aLocalModel.Indexs.AddRange(_model.Indexs);
				aLocalModel.Key = _model.Key;
				aLocalModel.TimeStamp = _model.TimeStamp;
				aLocalModel.SourcePath = _model.SourcePath;
				aLocalModel.Platform = _model.Platform;

				//如有IPC機制則詢問是否有其他最新資料
				if (IpcClient.IsInited)
				{
					var aResult = IpcClient.Request.Edit.GetCopy();

					if (aResult != null && aResult.Status == EIpcStatus.Success)
					{
						//檢查是否有資料
						if (!string.IsNullOrEmpty(aResult.Body.CopyData))
						{
							var aRemoteMode = MyJson.Deserialize<CopyCutPasteModel>(aResult.Body.CopyData);

							// Remote wins only with a strictly later timestamp; with 1000 versus
							// 1000 the local snapshot is returned.
							if (aRemoteMode.TimeStamp > _model.TimeStamp)
								return aRemoteMode;
							else
								return aLocalModel;
						}
						else
						{
							// With IPC on, an empty remote entry gives an empty model, not the
							// local one.
							return new CopyCutPasteModel();
						}
					}
					else
					{
						// A failed or null IPC reply also gives an empty model.
						return new CopyCutPasteModel();
					}
				}
				else
				{
					return aLocalModel;
				}
			}
			catch (Exception e)
			{
				// Errors are logged and an empty model is returned, so callers never receive null.
				LogContext.GetLogger().Print.Error(e);
				return new CopyCutPasteModel();
			}
		}
	}
}
