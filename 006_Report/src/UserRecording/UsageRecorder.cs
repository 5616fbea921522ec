/*
 * Sends DataReport usage records to a user service in the background. The two internal entry
 * points build a record and pass it to QueueRecord. An anonymous record uses platform -1 and
 * account 0, and an account record uses platform 0 and the given id. QueueRecord runs SendRecord
 * on a thread-pool thread. SendRecord logs any non-ok status and turns exceptions and
 * invalid-session replies into Result objects, but the queued caller discards that result.
 */
using Report.Model.Log;
using System;

namespace UserRecording
{
    internal class UsageRecorder
    {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static Privonex.MainSDK.V2.Result SendRecord(Privonex.MainSDK.V2.MyModels.User.RecordUsing reqModel)
		{
			try
			{
				Privonex.MainSDK.V2.Result result = new Privonex.MainSDK.V2.Api.UserService().RecordUsing(reqModel);
				if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.ok)
				{
					return result;
				}
				// An invalid session returns a new Result with only the relogin message, so other
				// fields of the service's reply are dropped.
				if (result.status == Privonex.MainSDK.V2.MyEnums.ResutStatus.fail_session_invalid)
				{
					MyLog.Log.Print.Error("记录失败：" + Prilarix.Common.MyJson.SerializeObject(result, ""));
					return new Privonex.MainSDK.V2.Result
					{
						status = Privonex.MainSDK.V2.MyEnums.ResutStatus.fail_session_invalid,
						head = new Privonex.MainSDK.V2.ResultHeader
						{
							des = Lang.Lang.DataReport_Upload_Relogin
						}
					};
				}
				MyLog.Log.Print.Error("记录错误：" + result.head.des);
				return result;
			}
			catch (Exception ex)
			{
				// Any exception from the service call becomes a fail Result with the upload error
				// message and s set to 3.
				MyLog.Log.Print.Error("记录错误：", ex);
				return new Privonex.MainSDK.V2.Result
				{
					status = Privonex.MainSDK.V2.MyEnums.ResutStatus.fail,
					head = new Privonex.MainSDK.V2.ResultHeader
					{
						des = Lang.Lang.DataReport_Upload_Error,
						s = 3L
					}
				};
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void QueueRecord(Privonex.MainSDK.V2.MyModels.User.RecordUsing aRecord)
		{
			// Returns at once; the local function captures aRecord, and its catch keeps exceptions
			// from escaping the pool thread.
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Execute));
			void Execute(object o)
			{
				try
				{
					SendRecord(aRecord);
				}
				catch (Exception ex)
				{
					MyLog.Log.Print.Error("记录错误－－－－－", ex);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RecordAnonymousUsage()
		{
			QueueRecord(new Privonex.MainSDK.V2.MyModels.User.RecordUsing
			{
				Proid = Prilarix.Common.EProduct.DataReport,
				Plat = -1,
				Accid = 0
			});
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RecordForAccount(long id)
		{
			QueueRecord(new Privonex.MainSDK.V2.MyModels.User.RecordUsing
			{
				Proid = Prilarix.Common.EProduct.DataReport,
				Plat = 0,
				Accid = id
			});
		}
	}
}
