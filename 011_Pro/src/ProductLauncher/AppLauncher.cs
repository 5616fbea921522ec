/*
 * Asks another process over a named pipe to switch to a given product and reports whether the
 * request was sent.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using AppLogging;
using Prilarix.Common;
using Prilarix.Control.IPC;
using Privonex.MainSDK.V2.MyEnums;

namespace ProductLauncher
{
	internal class AppLauncher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SendGotoAppRequest(EProduct product)
		{
			try
			{
				PipeClient pipeClient = new PipeClient(MessageStrings.cMv8S6vS1b(17038), false, false);
				int time = 3000;
				// Connect is given 3000 as its timeout; if the connection fails, nothing is sent
				// and false is returned.
				bool flag = !pipeClient.Connect(time);
				bool result;
				if (flag)
				{
					result = false;
				}
				else
				{
					ReqGotoApp objToSerialize = new ReqGotoApp
					{
						ProductID = (int)product
					};
					// The product enum is sent as its integer value inside a JSON-serialized
					// ReqGotoApp, encoded as UTF-8.
					string s = MyJson.SerializeObject(objToSerialize);
					byte[] bytes = Encoding.UTF8.GetBytes(s);
					pipeClient.SendMsg(EIpcMsgType.CrossRequest, bytes, MessageStrings.cMv8S6vS1b(17084));
					// True only means SendMsg returned without throwing; no reply is read.
					result = true;
				}
				return result;
			}
			catch (Exception ex)
			{
				LogProvider.Log.Print.Error(MessageStrings.cMv8S6vS1b(17118), ex);
			}
			// Reached only after an exception has been logged.
			return false;
		}
	}
}
