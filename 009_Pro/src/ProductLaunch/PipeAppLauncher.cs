using Diagnostics3;
using Resources2;
using Jw.Common;
using Privonex.IPC.Core;
using Privonex.IPC.Core.Enums;
using Privonex.IPC.SDK.Model.Soft;
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace ProductLaunch
{
	/// <summary>
	/// Asks an already running product over a local pipe to bring itself forward; true only means
	/// the request was sent.
	/// </summary>
	internal class PipeAppLauncher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GotoAppByPipe(EProduct product)
		{
			try
			{
				PipeClient pipeClient = new PipeClient(StringTable.UEYV8xkk1s(17640), autoReconnect: false, debug: false);
				// Waits up to 3000 ms; false when nothing is listening, so the caller can start
				// the product itself.
				if (!pipeClient.Connect(3000))
				{
					return false;
				}
				string value = MyJson.SerializeObject(new ReqGotoApp
				{
					ProductID = (int)product
				}, "");
				byte[] bytes = Encoding.UTF8.GetBytes(value);
				pipeClient.SendMsg(EIpcMsgType.String, bytes, StringTable.UEYV8xkk1s(17686));
				return true;
			}
			catch (Exception ex)
			{
				// Any pipe or serialization failure is logged and reported as false rather than
				// thrown.
				AppLog.Log.Print.Error(StringTable.UEYV8xkk1s(17720), ex);
				return false;
			}
		}
	}
}
