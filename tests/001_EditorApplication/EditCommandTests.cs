using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.Application.Manager;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Xunit;

namespace Tests.EditorApplication
{
    /// <summary>
    /// The batch edit commands (PriceEditCommand, TrackURLCommand) down to part 002 on a real
    /// SQLite file: the command is made by CommandManager and run with the arguments its progress
    /// dialog hands on (key, selected UUIDs, the dialog's model), as the commands' workers unpack them.
    /// </summary>
    public class EditCommandTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly long mPlan;
        private readonly long mGroup;

        public EditCommandTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-cmd-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30008", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
            var helper = new DBHelper(mKey);
            var plan = new MPlan { Name = "Spring", PriceRatio = 1.0 };
            BPlan.SetAddDefault(mKey, plan);
            plan.Tag = ETagType.Default;
            BPlan.UpdateBak(plan);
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
        /// A downloaded keyword: its online values (Bak) equal its own, tag Default.
        /// </summary>
        private MKeyword Keyword(string aWord, double aPrice, string aVisitUrl)
        {
            var keyword = new MKeyword { Word = aWord, Price = aPrice, VisitUrl = aVisitUrl, MobileVisitUrl = "" };
            BKeyword.SetAddDefault(mKey, keyword);
            keyword.PlanUUID = mPlan;
            keyword.GroupUUID = mGroup;
            keyword.Tag = ETagType.Default;
            BKeyword.UpdateRepeat(keyword);
            BKeyword.UpdateBak(keyword);
            Assert.Equal(1, BKeyword.Insert(new DBHelper(mKey).Conn, new List<MKeyword> { keyword }));
            return keyword;
        }

        private static AdvEditResult Run(DBKey aKey, TaskCommand.WorkEventHandler aWork, params object[] aArgs)
        {
            TaskCommand command = CommandManager.CreateCommand(aKey, "正在批量修改...", aWork, ETaskType.None, true);
            command.Excute(aArgs);
            return (AdvEditResult)command.Data;
        }

        [Fact]
        public void AKeywordPriceEditRaisesEachBidAndAKeywordWithoutABidStartsFromItsGroupsPrice()
        {
            MKeyword own = Keyword("roses", 1.5, "");
            MKeyword none = Keyword("tulips", 0, "");
            var model = new PriceEditModel { EditType = PriceEditType.IncreasePercent, Value = 10 };

            AdvEditResult result = Run(mKey, (c, args) => c.Complate(true, BKeyword.PriceEdit(c, args[0] as DBKey, args[1] as List<long>, args[2] as PriceEditModel)),
                mKey, new List<long> { own.UUID, none.UUID }, model);

            Assert.True(result.Result);
            Assert.Equal(2, result.SuccessCount);
            var conn = new DBHelper(mKey).Conn;
            MKeyword ownRead = BKeyword.GetByIndex(conn, own.UUID);
            Assert.Equal(1.65, ownRead.Price);
            Assert.Equal(ETagType.Update, ownRead.Tag);
            Assert.Equal(2.2, BKeyword.GetByIndex(conn, none.UUID).Price);
            Assert.Contains(mGroup, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Keyword));
        }

        [Fact]
        public void AGroupPriceEditWritesTheNewPriceAndMarksAPriceOutOfRange()
        {
            AdvEditResult result = BGroup.PriceEdit(new TaskCommand(), mKey, new List<long> { mGroup }, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 3 });

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            MGroup read = BGroup.GetByIndex(new DBHelper(mKey).Conn, mGroup);
            Assert.Equal(3.0, read.Price);
            Assert.Equal("", read.LocalStatus);
            Assert.Equal(ETagType.Add, read.Tag);
            Assert.Contains(mPlan, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Group));

            BGroup.PriceEdit(new TaskCommand(), mKey, new List<long> { mGroup }, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 1000 });
            read = BGroup.GetByIndex(new DBHelper(mKey).Conn, mGroup);
            Assert.Equal(1000.0, read.Price);
            Assert.Contains(ErrorCode.GroupPriceError.ToString(), read.LocalStatus);
        }

        [Fact]
        public void APlanRatioIsWrittenWithNoRangeCheckAndSetBackReturnsTheTagToDefault()
        {
            var ids = new List<long> { mPlan };
            AdvEditResult result = BPlan.PriceRatioEdit(new TaskCommand(), mKey, ids, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 12 });

            Assert.True(result.Result);
            MPlan read = BPlan.GetByIndex(new DBHelper(mKey).Conn, mPlan);
            Assert.Equal(12, read.PriceRatio);
            // the first commit's SetPriceRatio makes no range check and files no error
            Assert.Equal("", read.LocalStatus);
            Assert.Equal(ETagType.Update, read.Tag);

            // set back to its online ratio: no error, and no edit left to upload
            BPlan.PriceRatioEdit(new TaskCommand(), mKey, ids, new PriceEditModel { EditType = PriceEditType.Fixed, Value = 1 });
            read = BPlan.GetByIndex(new DBHelper(mKey).Conn, mPlan);
            Assert.Equal(1.0, read.PriceRatio);
            Assert.Equal("", read.LocalStatus);
            Assert.Equal(ETagType.Default, read.Tag);
        }

        [Fact]
        public void ATrackingTemplateReplacesTheQueryOfEachKeywordAddressAndLeavesAnEmptyOneAlone()
        {
            MKeyword keyword = Keyword("roses", 1, "http://a.com/x?old=1");
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { "VisitUrl", "MobileVisitUrl" };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "kw", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.关键词列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "plan", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.计划名称列.ToString(), SpellType = ETrackSpellType.NoSpell } },
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = Run(mKey, (c, args) => c.Complate(true, BKeyword.TrackURL(c, args[0] as DBKey, args[1] as List<long>, args[2] as MConditionTemplate)),
                mKey, new List<long> { keyword.UUID }, template, EDataType.Keyword);

            Assert.True(result.Result);
            MKeyword read = BKeyword.GetByIndex(new DBHelper(mKey).Conn, keyword.UUID);
            Assert.Equal("http://a.com/x?kw=roses&plan=Spring&unit=Roses", read.VisitUrl);
            Assert.Equal("", read.MobileVisitUrl);
            Assert.Equal(ETagType.Update, read.Tag);

            // an idea of the same group, through the idea's entry (BIdea.TrackURL, as BatchTrackPara calls it)
            var idea = new MIdea { UUID = GuidFactory.GetGuid(mKey), PlanUUID = mPlan, GroupUUID = mGroup, Title = "Roses", VisitUrl = "http://a.com/i?old=1", MobileVisitUrl = "", LocalStatus = "", Tag = ETagType.Default };
            var conn = new DBHelper(mKey).Conn;
            using (var insert = new SQLiteCommand("INSERT INTO JW_Idea(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,Title,VisitUrl,MobileVisitUrl,LocalStatus,Tag) VALUES(@u,0,@p,0,@g,0,'Roses','http://a.com/i?old=1','','',0)", (SQLiteConnection)conn))
            {
                insert.Parameters.AddWithValue("u", idea.UUID);
                insert.Parameters.AddWithValue("p", mPlan);
                insert.Parameters.AddWithValue("g", mGroup);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }

            result = Run(mKey, (c, args) => c.Complate(true, BIdea.TrackURL(c, args[0] as DBKey, args[1] as List<long>, args[2] as MConditionTemplate)),
                mKey, new List<long> { idea.UUID }, template, EDataType.Idea);

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            using (var select = new SQLiteCommand("SELECT VisitUrl, MobileVisitUrl, Tag FROM JW_Idea WHERE UUID=@u", (SQLiteConnection)conn))
            {
                select.Parameters.AddWithValue("u", idea.UUID);
                using (var reader = select.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("http://a.com/i?kw=&plan=Spring&unit=Roses", reader.GetString(0));
                    Assert.Equal("", reader.GetString(1));
                    Assert.Equal((long)ETagType.Update, reader.GetInt64(2));
                }
            }
            Assert.Contains(mGroup, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Idea));
        }
    }
}
