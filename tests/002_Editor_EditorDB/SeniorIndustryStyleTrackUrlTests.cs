using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Editor.Application.Manager;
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
    /// The tracking-URL edit on the industry style component (BSeniorIndustryAdvancedStyle.TrackURL, BatchTrackPara's call), which reads
    /// its rows itself, on a real SQLite file.
    /// </summary>
    public class SeniorIndustryStyleTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public SeniorIndustryStyleTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-seniorindustry-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30913", DBType = EDBType.EditorDB };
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

        /// <summary>
        /// A downloaded component: its online values (Bak) equal its own, tag Default.
        /// </summary>
        private long Component(string aTargetUrl)
        {
            var model = new MSeniorIndustryAdvancedStyle { VisitUrl = aTargetUrl };
            BSeniorIndustryAdvancedStyle.SetAddDefault(mKey, model);
            model.PlanUUID = mPlan;
            model.GroupUUID = mGroup;
            model.Tag = ETagType.Default;
            BSeniorIndustryAdvancedStyle.UpdateBak(model);
            Assert.Equal(1, ModelRows.Insert(new DBHelper(mKey).Conn, JW_SeniorIndustryAdvancedStyle.TableName, model));
            return model.UUID;
        }

        private object Column(long aUUID, string aColumn)
        {
            using (DbCommand select = new DBHelper(mKey).Conn.CreateCommand())
            {
                select.CommandText = "SELECT " + aColumn + " FROM " + JW_SeniorIndustryAdvancedStyle.TableName + " WHERE UUID = @UUID";
                select.Parameters.Add(new SQLiteParameter("UUID", aUUID));
                return select.ExecuteScalar();
            }
        }

        [Fact]
        public void ATrackingTemplatePutsThePlanAndUnitIntoTheComponentsAddressesAndMarksItEdited()
        {
            long component = Component("http://a.com/x?old=1");
            var template = new MConditionTemplate { IsTransCode = false };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { "VisitUrl" };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "plan", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.计划名称列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            TaskCommand command = CommandManager.CreateCommand(mKey, "正在批量修改...",
                (c, args) => c.Complate(true, BSeniorIndustryAdvancedStyle.TrackURL(c, args[0] as DBKey, args[1] as List<long>, args[2] as MConditionTemplate)), ETaskType.None, true);
            command.Excute(mKey, new List<long> { component }, template, EDataType.SeniorIndustryAdvancedStyle);
            var result = (AdvEditResult)command.Data;

            Assert.True(result.Result);
            Assert.Equal("http://a.com/x?plan=Spring&unit=Roses", Column(component, "VisitUrl"));
            Assert.Equal((long)ETagType.Update, Convert.ToInt64(Column(component, "Tag")));
            Assert.Contains(mGroup, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.SeniorIndustryAdvancedStyle));
        }
    }
}
