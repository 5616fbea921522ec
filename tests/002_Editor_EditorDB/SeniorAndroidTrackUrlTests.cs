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
    /// The Android download component's tracking-URL edit (BSeniorAndroid.TrackURL, the entry BatchTrackPara calls
    /// for this kind) on a real SQLite file: the template's parameters replace the landing address's query, the
    /// download address of a row bound to the app library stays, the row is marked changed.
    /// </summary>
    public class SeniorAndroidTrackUrlTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;

        public SeniorAndroidTrackUrlTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "editordb-seniorandroid-" + Guid.NewGuid().ToString("N"));
            DBFileManager.DBFolder = mDir;
            mKey = new DBKey { Key = "30043", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, false));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        [Fact]
        public void TrackUrlEditsTheLandingAddressAndLeavesTheAppLibrarysDownloadAddress()
        {
            var helper = new DBHelper(mKey);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "INSERT INTO " + JW_SeniorAndroid.TableName + " (UUID, ID, PlanUUID, PlanID, GroupUUID, GroupID, Tag, TargetUrl, AndroiddownloadUrl, AppLibRelations, LastUpdateTime) VALUES (@u, 0, 4, 0, 5, 0, " + (short)ETagType.Default + ", 'a.com/p?old=1', 'b.com/app.apk', '[{\"catalog_name\":\"app_1\"}]', @t)";
                comm.Parameters.Add(new SQLiteParameter("@u", 931L));
                comm.Parameters.Add(new SQLiteParameter("@t", DateTime.Now));
                Assert.Equal(1, comm.ExecuteNonQuery());
            }
            var template = new MConditionTemplate { IsTransCode = false, TargetURL = "" };
            template.URLModel.URLOpt = EURLEditOpt.Parameter;
            template.URLModel.Coloums = new List<string> { nameof(MSeniorAndroid.TargetUrl), nameof(MSeniorAndroid.AndroiddownloadUrl) };
            template.Conditionitems = new List<MConditionItem>
            {
                new MConditionItem { ParameterName = "unit", ParameterType = new MConditionParameter { ColumnName = EDTypeColumn.推广单元列.ToString(), SpellType = ETrackSpellType.NoSpell } },
            };

            AdvEditResult result = BSeniorAndroid.TrackURL(new TaskCommand(), mKey, new List<long> { 931L }, template);

            Assert.True(result.Result);
            Assert.Equal(1, result.SuccessCount);
            using (var comm = helper.Conn.CreateCommand())
            {
                comm.CommandText = "SELECT TargetUrl, AndroiddownloadUrl, Tag FROM " + JW_SeniorAndroid.TableName + " WHERE UUID=931";
                using (var reader = comm.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.StartsWith("http://a.com/p?unit=", reader.GetString(0));
                    Assert.DoesNotContain("old=1", reader.GetString(0));
                    Assert.Equal("b.com/app.apk", reader.GetString(1));
                    Assert.Equal((long)ETagType.Update, Convert.ToInt64(reader[2]));
                }
            }
        }
    }
}
