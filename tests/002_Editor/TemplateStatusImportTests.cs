using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Content;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.OnlineDataMapping;
using Pro.Common.Log;
using SeniorTemplateSync;
using Xunit;
using MGroup = global::Editor.Domain.EditorDB.MGroup;
using MPlan = global::Editor.Domain.EditorDB.MPlan;

namespace Tests.Editor
{
    /// <summary>
    /// The status import of the template files (SeniorTemplateStatusImporter): a secondary row's level picks
    /// the table, and the row's online status is written by ID to the row under a plan and group of
    /// this run. Its constructor starts the saving thread and its messages carry WPF brushes, so
    /// the row goes to the level dispatch that its queue loop calls, on a real SQLite file.
    /// </summary>
    [Collection("EditorDB folder")]
    public class TemplateStatusImportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly SeniorTemplateStatusImporter mImporter;

        public TemplateStatusImportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "template-status-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            EditorConfig.DelEditorDBDataPath = Path.Combine(mDir, "del");
            mKey = new DBKey { Key = "40005", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, true));

            mImporter = (SeniorTemplateStatusImporter)RuntimeHelpers.GetUninitializedObject(typeof(SeniorTemplateStatusImporter));
            Set("_taskCommand", new TaskCommand { Key = mKey });
            Set("_updateCommands", new ConcurrentDictionary<EDataType, DbCommand>());
            // The plan 11 and group 21 rows came earlier in this run.
            Set("_plans", new ConcurrentDictionary<long, MPlan>(new Dictionary<long, MPlan> { { 11, new MPlan { ID = 11 } } }));
            Set("_groups", new ConcurrentDictionary<long, MGroup>(new Dictionary<long, MGroup> { { 21, new MGroup { ID = 21 } } }));
            Set("_statusParser", new OnlineDataMapper());
            Set("_progressCallback", new Action<double, double, EDataType>((a, b, c) => { }));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private void Set(string aField, object aValue)
        {
            typeof(SeniorTemplateStatusImporter).GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mImporter, aValue);
        }

        private void AddIdea(long aID, long aGroupID)
        {
            var conn = (SQLiteConnection)new DBHelper(mKey).Conn;
            using (var insert = new SQLiteCommand("INSERT INTO JW_Idea(UUID,ID,PlanUUID,PlanID,GroupUUID,GroupID,OnlineStatus,LocalStatus,Tag,Title) VALUES(@u,@id,1,11,2,@g,@s,'',0,'Idea')", conn))
            {
                insert.Parameters.AddWithValue("u", GuidFactory.GetGuid(mKey));
                insert.Parameters.AddWithValue("id", aID);
                insert.Parameters.AddWithValue("g", aGroupID);
                insert.Parameters.AddWithValue("s", (int)EOnlineStatus.PlanEmpty);
                Assert.Equal(1, insert.ExecuteNonQuery());
            }
        }

        private bool Dispatch(long aID, long aGroupID)
        {
            var row = new RecordSource();
            row.SetKey(ConfigKey.Secondary);
            row.SetLevel((int)EDataType.Idea);
            row.SetFields(new List<ContentItem>());
            foreach (var cell in new[] { ("PlanID", "11"), ("GroupID", aGroupID.ToString()), ("ID", aID.ToString()), ("OnlineStatus", "") })
            {
                var item = new ContentItem { Data = cell.Item2 };
                item.SetContent(cell.Item1);
                row.GetFields().Add(item);
            }
            MethodInfo dispatch = typeof(SeniorTemplateStatusImporter).GetMethod("B6dkDAFFpP", BindingFlags.Instance | BindingFlags.NonPublic);
            return (bool)dispatch.Invoke(mImporter, new object[] { row, new DBHelper(mKey).Conn });
        }

        private long Status(long aID)
        {
            using (DbCommand command = new DBHelper(mKey).Conn.CreateCommand())
            {
                command.CommandText = "SELECT OnlineStatus FROM JW_Idea WHERE ID = " + aID;
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// A creative under the run's plan and group takes the row's status (an empty status gives
        /// the creative's empty status, None); one whose group is not of this run is left as it was.
        /// </summary>
        [Fact]
        public void CreativeStatusIsWrittenOnlyUnderTheRunsPlanAndGroup()
        {
            AddIdea(61, 21);
            AddIdea(62, 22);

            Assert.True(Dispatch(61, 21));
            Assert.True(Dispatch(62, 22));

            Assert.Equal((long)EOnlineStatus.None, Status(61));
            Assert.Equal((long)EOnlineStatus.PlanEmpty, Status(62));
        }
    }
}
