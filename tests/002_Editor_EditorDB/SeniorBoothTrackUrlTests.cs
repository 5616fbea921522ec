using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// The tracking-URL edit of the booth advanced component (BSeniorBooth.TrackURL, which the batch tracking
    /// command calls, around BSeniorBooth.AudioModifyUrlTask's URL worker) on a real SQLite file: the template's parameters,
    /// built from the plan and unit names, go into the chosen address; the row is marked edited.
    /// </summary>
    public class SeniorBoothTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public SeniorBoothTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-booth-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30053", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring", PriceRatio = 1.0 };
            BPlan.SetAddDefault(mKey, plan);
            mPlan = plan.UUID;
            Assert.Equal(1, BPlan.Insert(helper.Conn, new List<MPlan> { plan }));
            mGroup = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(helper.Conn, new List<MGroup> { new MGroup { UUID = mGroup, PlanUUID = mPlan, Name = "Roses", Price = 2.0, Tag = ETagType.Add } }));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long Booth(string aTargetUrl, string aSubpathUrl)
        {
            var model = new MSeniorBooth { Title = "Booth", TargetUrl = aTargetUrl, SubpathUrl1 = aSubpathUrl };
            BSeniorBooth.SetAddDefault(mKey, model);
            model.PlanUUID = mPlan;
            model.GroupUUID = mGroup;
            BSeniorBooth.UpdateBak(model);
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, JW_SeniorBooth.TableName, model));
            return model.UUID;
        }

        private MSeniorBooth Read(long aUUID)
        {
            var dal = DalFactory.EditorDB.SeniorBooth;
            var wheres = new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID) };
            using (DbCommand select = dal.GetSelectCommand(new DBHelper(mKey).Conn, wheres, null, null))
            using (DbDataReader reader = dal.ExecuteReader(select))
            {
                Assert.True(reader.Read());
                var model = new MSeniorBooth();
                BSeniorBooth.ReaderToModel(reader, model);
                return model;
            }
        }

        [Fact]
        public void ATrackingTemplatePutsThePlanAndUnitIntoTheChosenAddressAndMarksTheRowEdited()
        {
            long booth = Booth("http://a.com/x?old=1", "http://b.com/y");
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { "TargetUrl" };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "plan", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.计划名称列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = BSeniorBooth.TrackURL(new TaskCommand(), mKey, new List<long> { booth }, template);

            Assert.True(result.Result);
            MSeniorBooth read = Read(booth);
            Assert.Equal("http://a.com/x?plan=Spring&unit=Roses", read.TargetUrl);
            Assert.Equal("http://b.com/y", read.SubpathUrl1);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains(mGroup, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorBooth));
        }
    }
}
