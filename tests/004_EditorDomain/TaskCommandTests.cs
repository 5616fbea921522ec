using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Xunit;

namespace Tests.EditorDomain
{
    public class TaskCommandTests
    {
        [Fact]
        public void CancelMarksTheCommandAndTellsTheListeners()
        {
            TaskCommand comm = new TaskCommand(new DBKey() { DBType = EDBType.EditorDB, Key = "1" }, "task", null, ETaskType.Edit);
            TaskCommand cancelled = null;
            comm.CancelEvent += c => cancelled = c;

            comm.Cancel();

            Assert.True(comm.IsCancel);
            Assert.Same(comm, cancelled);
        }

        [Fact]
        public void CompleteStoresTheResultBeforeTheListenersRun()
        {
            TaskCommand comm = new TaskCommand(new DBKey() { DBType = EDBType.EditorDB, Key = "1" }, "task", null);
            bool? seenResult = null;
            string seenMessage = null;
            bool completeWhenCalled = false;
            object dataWhenCalled = null;
            comm.CompleteEvent += (c, result, message, data) =>
            {
                seenResult = result;
                seenMessage = message;
                completeWhenCalled = c.IsComplate;
                dataWhenCalled = c.Data;
            };

            comm.Complate(false, "payload", "failed");

            Assert.True(comm.IsComplate);
            Assert.Equal(false, seenResult);
            Assert.Equal("failed", seenMessage);
            Assert.True(completeWhenCalled);
            Assert.Equal("payload", dataWhenCalled);
        }

        [Fact]
        public void ACommandRunsItsWorkOnceAndStartsFromACleanState()
        {
            List<object[]> runs = new List<object[]>();
            TaskCommand comm = new TaskCommand(new DBKey() { DBType = EDBType.EditorDB, Key = "1" }, "task", (c, p) => runs.Add(p));
            comm.Cancel();
            comm.ReportValue(5, 10);

            comm.Excute("first");
            comm.Excute("second");

            Assert.Single(runs);
            Assert.Equal("first", runs[0][0]);
            Assert.False(comm.IsCancel);
            Assert.Equal(0, comm.CurrrentValue);
            Assert.Equal(1, comm.MaxValue);
        }

        [Fact]
        public void TheCommandKeepsItsOwnCopyOfTheKey()
        {
            DBKey key = new DBKey() { DBType = EDBType.EditorDB, Key = "1", Tag = "t" };
            TaskCommand comm = new TaskCommand(key, "task", null);

            key.Key = "2";

            Assert.NotSame(key, comm.Key);
            Assert.Equal("EditorDB,1", comm.Key.GetName());
            Assert.Equal("t", comm.Key.Tag);
        }
    }
}
