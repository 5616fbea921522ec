/*
 * Sends a pipe request asking for the given product to be opened, and reports whether the request
 * went out.
 */
using Diagnostics;
using Resources2;
using Jw.Common;
using Prilarix.Control.IPC;
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace ProductLaunch
{
	internal class PipeAppLauncher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GotoAppByPipe(EProduct product)
		{
			try
			{
				PipeClient pipeClient = new PipeClient(Resources2.StringTable.UEYV8xkk1s(17640), autoReconnect: false, debug: false);
				// Returns false without sending anything if the connection fails.
				if (!pipeClient.Connect(3000))
				{
					return false;
				}
				// The product enum goes into the JSON body as its integer value.
				string value = MyJson.SerializeObject(new ReqGotoApp
				{
					ProductID = (int)product
				}, "");
				byte[] bytes = Encoding.UTF8.GetBytes(value);
				pipeClient.SendMsg(EIpcMsgType.String, bytes, Resources2.StringTable.UEYV8xkk1s(17686));
				// True means only that the message was sent; no reply is read.
				return true;
			}
			catch (Exception ex)
			{
				AppLog.Log.Print.Error(Resources2.StringTable.UEYV8xkk1s(17720), ex);
				return false;
			}
		}
	}
}
