using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Xunit;

namespace Tests.EditorDB
{
    /// <summary>
    /// A word replace on ideas (BIdea.WordReplace around the first commit's IdeaRepeatContext), and
    /// the tracking edit's batches, on a real SQLite file.
    /// </summary>
    public class IdeaWordReplaceTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public IdeaWordReplaceTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-wr-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30011", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private long AddIdea(SQLiteConnection aConn, long aPlan, long aGroup, string aTitle, string aDesc1)
        {
            long uuid = GuidFactory.GetGuid(mKey);
            using (var insert = new SQLiteCommand("INSERT INTO JW_Idea(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,ConflictsStatus,RepeatStatus,OnlineStatus,MobileOnlineStatus,LocalStatus,Tag,TagBak,Title,TitleBak,Desc1,Desc1Bak,Desc2,Desc2Bak,MobileVisitUrl,MobileVisitUrlBak,VisitUrl,VisitUrlBak,MobileShowUrl,MobileShowUrlBak,ShowUrl,ShowUrlBak,Pause,PauseBak,Repeat,RepeatBak,LastUpdateTime,IsMedical,IsMedicalBak)"
                + " VALUES(@u,7,@p,0,@g,0,0,0,0,0,'',0,0,@t,@t,@d,@d,'','','','','','','','','','',0,0,0,0,@now,'','')", aConn))
            {
                insert.Parameters.AddWithValue("u", uuid);
                insert.Parameters.AddWithValue("p", aPlan);
                insert.Parameters.AddWithValue("g", aGroup);
                insert.Parameters.AddWithValue("t", aTitle);
                insert.Parameters.AddWithValue("d", aDesc1);
                insert.Parameters.AddWithValue("now", DateTime.Now);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
            return uuid;
        }

        private static (string Title, string Desc1, long Tag) Read(SQLiteConnection aConn, long aUuid)
        {
            using (var select = new SQLiteCommand("SELECT Title, Desc1, Tag FROM JW_Idea WHERE UUID=@u", aConn))
            {
                select.Parameters.AddWithValue("u", aUuid);
                using (var reader = select.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    return (reader.GetString(0), reader.GetString(1), reader.GetInt64(2));
                }
            }
        }

        /// <summary>
        /// Each batch of the tracking edit works on its own copy of the template: a copy that shared
        /// the source's address settings let one batch's address land on another batch's idea.
        /// </summary>
        [Fact]
        public void ATrackingEditInBatchesOfOneGivesEachIdeaTheNameOfItsOwnGroup()
        {
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            var conn = (SQLiteConnection)new DBHelper(mKey).Conn;
            Assert.Equal(1, BPlan.Insert(conn, new List<MPlan> { plan }));
            var ideas = new Dictionary<long, string>();
            for (int i = 0; i < 8; i++)
            {
                long group = GuidFactory.GetGuid(mKey);
                Assert.Equal(1, BGroup.Insert(conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "g" + i, Tag = ETagType.Default } }));
                long idea = AddIdea(conn, plan.UUID, group, "t" + i, "d");
                using (var url = new SQLiteCommand("UPDATE JW_Idea SET VisitUrl='http://a.com/' WHERE UUID=@u", conn))
                {
                    url.Parameters.AddWithValue("u", idea);
                    url.ExecuteNonQuery();
                }
                ideas[idea] = "g" + i;
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { "VisitUrl" };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };
            int taskCount = EditorConfig.TaskCount;
            EditorConfig.TaskCount = 1;
            try
            {
                Assert.True(BIdea.TrackURL(new TaskCommand(), mKey, new List<long>(ideas.Keys), template).Result);
            }
            finally
            {
                EditorConfig.TaskCount = taskCount;
            }
            Assert.Null(template.URLModel.URLString);
            foreach (var idea in ideas)
            {
                using (var select = new SQLiteCommand("SELECT VisitUrl FROM JW_Idea WHERE UUID=@u", conn))
                {
                    select.Parameters.AddWithValue("u", idea.Key);
                    Assert.Equal("http://a.com/?unit=" + idea.Value, select.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void AReplaceOnTheTitlesChangesTheMatchingIdeasOnlyAndTagsThemUpdated()
        {
            var plan = new MPlan { Name = "Spring" };
            BPlan.SetAddDefault(mKey, plan);
            var conn = (SQLiteConnection)new DBHelper(mKey).Conn;
            Assert.Equal(1, BPlan.Insert(conn, new List<MPlan> { plan }));
            long group = GuidFactory.GetGuid(mKey);
            Assert.Equal(1, BGroup.Insert(conn, new List<MGroup> { new MGroup { UUID = group, PlanUUID = plan.UUID, Name = "Roses", Tag = ETagType.Default } }));
            long red = AddIdea(conn, plan.UUID, group, "Red Roses", "roses for you");
            long white = AddIdea(conn, plan.UUID, group, "White lilies", "roses for you");

            var data = new WordReplaceEditModel { Coloums = new List<string> { "Title" }, FindString = "roses", ReplaceString = "tulips", ROpt = EWordReplaceOpt.IgnoreCase };
            AdvEditResult result = BIdea.WordReplace(new TaskCommand(), mKey, new List<long> { red, white }, data);

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            Assert.Equal(("Red tulips", "roses for you", (long)ETagType.Update), Read(conn, red));
            Assert.Equal(("White lilies", "roses for you", (long)ETagType.Default), Read(conn, white));
            Assert.Contains(group, TreeEditStatusFactory.GetEditedParents(mKey, EDataType.Idea));

            // case-sensitive: "Tulips" is not found in "Red tulips"
            data = new WordReplaceEditModel { Coloums = new List<string> { "Title" }, FindString = "Tulips", ReplaceString = "x", ROpt = EWordReplaceOpt.Normal };
            Assert.Equal(0, BIdea.WordReplace(new TaskCommand(), mKey, new List<long> { red }, data).SuccessCount);

            // a plain find text with regex characters matches itself: "(Red)" is not the group "Red"
            long marked = AddIdea(conn, plan.UUID, group, "Roses (Red)", "roses for you");
            data = new WordReplaceEditModel { Coloums = new List<string> { "Title" }, FindString = "(Red)", ReplaceString = "x", ROpt = EWordReplaceOpt.Normal };
            Assert.True(BIdea.WordReplace(new TaskCommand(), mKey, new List<long> { marked }, data).Result);
            Assert.Equal("Roses x", Read(conn, marked).Item1);
        }
    }
}
