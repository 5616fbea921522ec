using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading.Tasks;
using Privonex.MainSDK.V2.MyEnums;
using ProductLauncher;
using Xunit;

namespace Tests.BaiduClient
{
    /// <summary>
    /// Switching to a companion app: the request goes over the local pipe that the companion
    /// listens on (its name is a hidden string, read through the same accessor).
    /// </summary>
    public class AppLauncherTests
    {
        [Fact]
        public void AListeningCompanionReceivesTheProductToSwitchTo()
        {
            using (var server = new NamedPipeServerStream(MessageStrings.cMv8S6vS1b(17038), PipeDirection.In))
            {
                Task<string> received = Task.Run(() =>
                {
                    server.WaitForConnection();
                    var reader = new BinaryReader(server, Encoding.UTF8);
                    reader.ReadInt32();
                    reader.ReadBytes(reader.ReadInt32());
                    return Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
                });

                bool sent = AppLauncher.SendGotoAppRequest(EProduct.Editor_Baidu);

                Assert.True(sent);
                Assert.Contains("\"ProductID\":" + (int)EProduct.Editor_Baidu, received.Result);
            }
        }
    }
}
