using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// BPlan.SetPriceRatio (through PriceRatioEdit) on a real SQLite file: a TvAndPc plan is skipped,
    /// the others take the ratio.
    /// </summary>
    public class PlanPriceRatioTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public PlanPriceRatioTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-ratio-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30009", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long Plan(EDeviceType aDevice)
        {
            var plan = new MPlan { Name = "P" + aDevice, PriceRatio = 1.0, DeviceType = aDevice };
            BPlan.SetAddDefault(mKey, plan);
            plan.Tag = ETagType.Default;
            BPlan.UpdateBak(plan);
            Assert.Equal(1, BPlan.Insert(new DBHelper(mKey).Conn, new List<MPlan> { plan }));
            return plan.UUID;
        }

        [Fact]
        public void ATvAndPcPlanKeepsItsRatioWhileTheOthersTakeTheNewOne()
        {
            long tv = Plan(EDeviceType.TvAndPc);
            long mobile = Plan(EDeviceType.Mobile);

            BPlan.PriceRatioEdit(new TaskCommand(), mKey, new List<long> { tv, mobile }, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 2 });

            MPlan readTv = BPlan.GetByIndex(new DBHelper(mKey).Conn, tv);
            Assert.Equal(1.0, readTv.PriceRatio);
            Assert.Equal(ETagType.Default, readTv.Tag);
            MPlan readMobile = BPlan.GetByIndex(new DBHelper(mKey).Conn, mobile);
            Assert.Equal(2.0, readMobile.PriceRatio);
            Assert.Equal(ETagType.Update, readMobile.Tag);
        }
    }
}
