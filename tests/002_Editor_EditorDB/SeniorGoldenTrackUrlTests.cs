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
    /// The tracking-URL edit of the golden advanced component (BSeniorGolden.TrackURL, which the batch tracking
    /// command calls, around BSeniorGolden.EditByCondition's URL worker) on a real SQLite file: the template's parameters,
    /// built from the plan and unit names, go into the chosen address; the row is marked edited.
    /// </summary>
    public class SeniorGoldenTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public SeniorGoldenTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-golden-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30051", DBType = EDBType.EditorDB };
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

        private long Golden(string aTargetUrl, string aSubpathUrl)
        {
            var model = new MSeniorGolden { Title = "Gold", TargetUrl = aTargetUrl, SubpathUrl11 = aSubpathUrl };
            BSeniorGolden.SetAddDefaultBase(mKey, model);
            model.PlanUUID = mPlan;
            model.GroupUUID = mGroup;
            BSeniorGolden.UpdateBak(model);
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, JW_SeniorGolden.TableName, model));
            return model.UUID;
        }

        private MSeniorGolden Read(long aUUID)
        {
            var dal = DalFactory.EditorDB.SeniorGolden;
            var wheres = new List<SqlWhere> { dal.GetWhereEqual(ESqlConnectionSign.And, "UUID", aUUID) };
            using (DbCommand select = dal.GetSelectCommand(new DBHelper(mKey).Conn, wheres, null, null))
            using (DbDataReader reader = dal.ExecuteReader(select))
            {
                Assert.True(reader.Read());
                var model = new MSeniorGolden();
                BSeniorGolden.ReaderToModel(reader, model);
                return model;
            }
        }

        [Fact]
        public void ATrackingTemplatePutsThePlanAndUnitIntoTheChosenAddressAndMarksTheRowEdited()
        {
            long golden = Golden("http://a.com/x?old=1", "http://b.com/y");
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { "TargetUrl" };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "plan", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.计划名称列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = BSeniorGolden.TrackURL(new TaskCommand(), mKey, new List<long> { golden }, template);

            Assert.True(result.Result);
            MSeniorGolden read = Read(golden);
            Assert.Equal("http://a.com/x?plan=Spring&unit=Roses", read.TargetUrl);
            Assert.Equal("http://b.com/y", read.SubpathUrl11);
            Assert.Equal(ETagType.Update, read.Tag);
            Assert.Contains(mGroup, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorGolden));
        }
    }
}
