using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Advertising.ModelsExtended;
using App.Batching;
using App.Content;
using DownloadColumnLayouts;
using DownloadSync;
using Editor.BLL.Factory;
using Editor.DalSQLite.Manager;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.OnlineDataMapping;
using Newtonsoft.Json;
using Pro.Common.Log;
using Privonex.qh360api.Model.FengWu;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The account download's file written into a new account database (DownloadWorker). Its
    /// constructor starts the saving thread and its progress messages carry WPF brushes, so the rows
    /// are built as ReadCsvFile builds them (the catalog's columns of the row's kind, in the
    /// catalog's order) and handed to the insert steps that DoWork's switch calls for each kind, in
    /// one transaction, with the worker's fields set as its constructor and initialisers set them.
    /// </summary>
    [Collection("EditorDB folder")]
    public class AccountDownloadTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly DownloadWorker mWorker;

        public AccountDownloadTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "account-download-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            EditorConfig.FengWuImageFilePath = Path.Combine(mDir, "fengwu");
            mKey = new DBKey { Key = "40019", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, true));

            mWorker = (DownloadWorker)RuntimeHelpers.GetUninitializedObject(typeof(DownloadWorker));
            Set("taskCommand", new TaskCommand { Key = mKey });
            Set("downloadSelectInfo", new DownloadSelectInfo());
            Set("insertCommandCache", new ConcurrentDictionary<AdEntityKindV2, DbCommand>());
            Set("updateCommandCache", new ConcurrentDictionary<AdEntityKindV2, DbCommand>());
            Set("imgids", new List<long>());
            Set("dataMapper", new OnlineDataMapper());
            Set("doWorkAction", new Action<double, double, EDataType>((a, b, c) => { }));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private void Set(string aField, object aValue)
        {
            typeof(DownloadWorker).GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mWorker, aValue);
        }

        /// <summary>A file row of the kind: its cells in the order of the catalog's columns.</summary>
        private static ContentBatch Row(AdEntityKindV2 aKind, params string[] aCells)
        {
            var row = new ContentBatch();
            row.SetOptions(aKind);
            row.SetItems(new List<ContentItem>());
            for (int i = 0; i < aCells.Length; i++)
            {
                if (aCells[i] == null)
                {
                    continue;
                }
                var column = ItemCatalog.ItemsByKey[aKind][i];
                var item = new ContentItem { Title = column.Title, Data = aCells[i] };
                item.SetContent(column.Summary);
                row.GetItems().Add(item);
            }
            return row;
        }

        private static readonly Dictionary<AdEntityKindV2, string> Steps = new Dictionary<AdEntityKindV2, string>
        {
            { AdEntityKindV2.Campaign, "InsertPlan" },
            { AdEntityKindV2.AdGroup, "InsertGroup" },
            { AdEntityKindV2.Keyword, "InsertKeyword" },
            { AdEntityKindV2.Showcase, "InsertWindows" },
        };

        private List<bool> Download(params ContentBatch[] aRows)
        {
            var results = new List<bool>();
            DBHelper helper = new DBHelper(mKey);
            helper.BeginTransaction();
            foreach (ContentBatch row in aRows)
            {
                MethodInfo step = typeof(DownloadWorker).GetMethod(Steps[row.GetOptions()], BindingFlags.Instance | BindingFlags.NonPublic);
                results.Add((bool)step.Invoke(mWorker, new object[] { row, helper.Conn }));
            }
            helper.Commit();
            helper.ReleaseWriter();
            return results;
        }

        private List<string> Read(string aSql)
        {
            var rows = new List<string>();
            using (DbCommand command = new DBHelper(mKey).Conn.CreateCommand())
            {
                command.CommandText = aSql;
                using (DbDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(string.Join("|", values));
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void PlanGroupKeywordAndWindowRows_AreWrittenUnderEachOther_AsDownloaded()
        {
            string window = JsonConvert.SerializeObject(new FengWuWindows
            {
                windows = new List<Window> { new Window { title = "Trail shoes", url = "http://example.com/trail", price = "199" } },
            });

            List<bool> saved = Download(
                Row(AdEntityKindV2.Campaign, "11", "Spring sale", "300"),
                Row(AdEntityKindV2.AdGroup, "21", "Shoes", "1.5"),
                Row(AdEntityKindV2.Keyword, "31", "running shoes", null, "2.25"),
                Row(AdEntityKindV2.Showcase, "41", window));

            Assert.Equal(new[] { true, true, true, true }, saved);
            Assert.Equal(new[] { "11|Spring sale|300|" + (int)ETagType.Default }, Read("SELECT ID, Name, Budget, Tag FROM JW_Plan"));
            Assert.Equal(new[] { "21|Shoes|1.5|1|" + (int)ETagType.Default }, Read("SELECT g.ID, g.Name, g.Price, g.PlanUUID = p.UUID, g.Tag FROM JW_Group g, JW_Plan p"));
            Assert.Equal(new[] { "31|running shoes|2.25|1|1" },
                Read("SELECT k.ID, k.Word, k.Price, k.PlanUUID = p.UUID, k.GroupUUID = g.UUID FROM JW_Keyword k, JW_Plan p, JW_Group g"));
            // the window's backup columns hold the downloaded values (UpdateBak), its tag Default
            Assert.Equal(new[] { "41|Trail shoes|Trail shoes|http://example.com/trail|199|199|" + (int)ETagType.Default + "|" + (int)ETagType.Default + "|1" },
                Read("SELECT w.ID, w.Title1, w.Title1Bak, w.Url1Bak, w.Description1, w.Description1Bak, w.Tag, w.TagBak, w.GroupUUID = g.UUID FROM JW_Windows w, JW_Group g"));
            // the groups whose pictures the end of the download fetches
            Assert.Equal(new List<long> { 21 }, typeof(DownloadWorker).GetField("imgids", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mWorker));
        }

        [Fact]
        public void AKeywordRowBeforeAnyGroup_FailsItsStep_AndWritesNoRow()
        {
            List<bool> saved = Download(Row(AdEntityKindV2.Keyword, "31", "running shoes", null, "2.25"));

            Assert.Equal(new[] { false }, saved);
            Assert.Empty(Read("SELECT ID FROM JW_Keyword"));
        }
    }
}
