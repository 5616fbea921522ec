using System;
using System.IO;
using App.Logging;
using Pro.Common.Log;
using Xunit;

namespace Tests.AppLogging
{
    public class LogRegistryTests
    {
        [Fact]
        public void AnErrorLoggedThroughTheRegistryIsReadBackFromItsFile()
        {
            MyLogParent.LogFolder = Path.Combine(Path.GetTempPath(), "suite-tests-" + Guid.NewGuid().ToString("N"));
            LogRegistry.SetLogParent(null);
            LogRegistry.GetLogParent().Print.Error("upload failed", new InvalidOperationException("disk full"));

            string text = File.ReadAllText(Path.Combine(MyLogParent.LogFolder, "App.Logging.log"));
            Assert.Contains("ERROR", text);
            Assert.Contains("upload failed", text);
            Assert.Contains("disk full", text);
        }

        [Fact]
        public void AMessageBelowTheLevelCurrentAtFirstUseIsNotWritten()
        {
            MyLogParent.LogFolder = Path.Combine(Path.GetTempPath(), "suite-tests-" + Guid.NewGuid().ToString("N"));
            LogRegistry.SetLogParent(null);
            LogRegistry.SetCurrentLogLevel(LogLevel.Error);
            var log = LogRegistry.GetLogParent();
            LogRegistry.SetCurrentLogLevel(LogLevel.Debug);
            log.Print.Info("not written");
            log.Print.Error("written");

            string text = File.ReadAllText(Path.Combine(MyLogParent.LogFolder, "App.Logging.log"));
            Assert.DoesNotContain("not written", text);
            Assert.Contains("written", text);
        }
    }
}
