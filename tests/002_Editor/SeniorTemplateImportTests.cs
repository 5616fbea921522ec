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
using Editor.Domain.Common.Download;
using Editor.Domain.Config;
using Editor.Domain.EditorDB.TableColumn;
using Editor.OnlineDataMapping;
using Pro.Common.Log;
using SeniorTemplateSync;
using Xunit;

namespace Tests.Editor
{
    /// <summary>
    /// The template files' import (SeniorTemplateImporter). Its constructor starts the saving
    /// thread and its progress messages carry WPF brushes, so the rows are handed to the saving
    /// steps the queue loop (ProcessQueue) calls for each row, in its order and in one transaction
    /// on the account's database, with the importer's fields set as its constructor sets them.
    /// </summary>
    [Collection("EditorDB folder")]
    public class SeniorTemplateImportTests : IDisposable
    {
        private readonly string mDir;
        private readonly DBKey mKey;
        private readonly SeniorTemplateImporter mImporter;

        public SeniorTemplateImportTests()
        {
            mDir = Path.Combine(Path.GetTempPath(), "template-import-" + Guid.NewGuid().ToString("N"));
            MyLogParent.LogFolder = mDir;
            DBFileManager.DBFolder = Path.Combine(mDir, "db");
            EditorConfig.DelEditorDBDataPath = Path.Combine(mDir, "del");
            mKey = new DBKey { Key = "40004", DBType = EDBType.EditorDB };
            Assert.True(DBFileManager.InitDatabase(mKey, true));

            mImporter = (SeniorTemplateImporter)RuntimeHelpers.GetUninitializedObject(typeof(SeniorTemplateImporter));
            Set("command", new TaskCommand { Key = mKey });
            Set("selectInfo", new DownloadSelectInfo { IsDownloadSenior = 1 });
            Set("insertCommands", new ConcurrentDictionary<EDataType, DbCommand>());
            Set("updateCommands", new ConcurrentDictionary<EDataType, DbCommand>());
            Set("planCache", new ConcurrentDictionary<long, global::Editor.Domain.EditorDB.MPlan>());
            Set("groupCache", new ConcurrentDictionary<long, global::Editor.Domain.EditorDB.MGroup>());
            Set("enumParser", new OnlineDataMapper());
            Set("progress", new Action<double, double, EDataType>((a, b, c) => { }));
        }

        public void Dispose()
        {
            DalFactory.DBManager.DBConn.CloseConn(mKey);
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(mDir, true); } catch (IOException) { }
        }

        private void Set(string aField, object aValue)
        {
            typeof(SeniorTemplateImporter).GetField(aField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(mImporter, aValue);
        }

        private static RecordSource Row(ConfigKey aKey, params string[] aFieldsAndData)
        {
            var row = new RecordSource();
            row.SetKey(aKey);
            row.SetFields(new List<ContentItem>());
            for (int i = 0; i < aFieldsAndData.Length; i += 2)
            {
                var cell = new ContentItem { Data = aFieldsAndData[i + 1] };
                cell.SetContent(aFieldsAndData[i]);
                row.GetFields().Add(cell);
            }
            return row;
        }

        /// <summary>
        /// Sends the rows to the save step that ProcessQueue's switch picks for each row's kind,
        /// in one transaction, committed when every save succeeded.
        /// </summary>
        private List<bool> Save(params RecordSource[] aRows)
        {
            var results = new List<bool>();
            DBHelper helper = new DBHelper(mKey);
            helper.BeginTransaction();
            foreach (RecordSource row in aRows)
            {
                string step = row.GetKey() == ConfigKey.Plan ? "SavePlan" : row.GetKey() == ConfigKey.Group ? "SaveGroup" : row.GetKey() == ConfigKey.Keyword ? "SaveKeyword" : "ImportRecord";
                MethodInfo save = typeof(SeniorTemplateImporter).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic);
                results.Add((bool)save.Invoke(mImporter, new object[] { row, helper.Conn }));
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
        public void PlanGroupAndKeywordRowsAreSavedUnderTheirParents()
        {
            List<bool> saved = Save(
                Row(ConfigKey.Plan, CPlan.ID, "11", CPlan.Name, "Spring sale", CPlan.Budget, "300", CPlan.Pause, "pause"),
                Row(ConfigKey.Group, CGroup.ID, "21", CGroup.PlanID, "11", CGroup.Name, "Shoes", CGroup.Price, "1.5"),
                Row(ConfigKey.Keyword, CKeyword.ID, "31", CKeyword.PlanID, "11", CKeyword.GroupID, "21", CKeyword.Word, "running shoes", CKeyword.Price, "2.25"));

            Assert.Equal(new[] { true, true, true }, saved);
            Assert.Equal(new[] { "11|Spring sale|300|" + (int)EPause.pause + "|" + (int)ETagType.Default },
                Read("SELECT ID, Name, Budget, Pause, Tag FROM JW_Plan"));
            Assert.Equal(new[] { "21|Shoes|1.5|1" }, Read("SELECT g.ID, g.Name, g.Price, g.PlanUUID = p.UUID FROM JW_Group g, JW_Plan p"));
            Assert.Equal(new[] { "31|running shoes|2.25|1|1" },
                Read("SELECT k.ID, k.Word, k.Price, k.PlanUUID = p.UUID, k.GroupUUID = g.UUID FROM JW_Keyword k, JW_Plan p, JW_Group g"));
        }

        /// <summary>
        /// A row whose parent was not imported in this run is passed over (no row written) without
        /// failing the import; so is a secondary row whose level names no data type.
        /// </summary>
        [Fact]
        public void RowsWithoutImportedParentOrKnownLevelArePassedOver()
        {
            RecordSource unknownLevel = Row(ConfigKey.Secondary, "ID", "51");
            unknownLevel.SetLevel(100000);

            List<bool> saved = Save(
                Row(ConfigKey.Plan, CPlan.ID, "11", CPlan.Name, "Plan"),
                Row(ConfigKey.Group, CGroup.ID, "22", CGroup.PlanID, "12", CGroup.Name, "Orphan group"),
                Row(ConfigKey.Keyword, CKeyword.ID, "32", CKeyword.PlanID, "11", CKeyword.GroupID, "22", CKeyword.Word, "orphan word"),
                unknownLevel);

            Assert.Equal(new[] { true, true, true, true }, saved);
            Assert.Single(Read("SELECT ID FROM JW_Plan"));
            Assert.Empty(Read("SELECT ID FROM JW_Group"));
            Assert.Empty(Read("SELECT ID FROM JW_Keyword"));
        }

        /// <summary>
        /// A secondary row of an advanced style (its level is the style's data type) is saved, with
        /// its template JSON spread over the style's columns, only when the download asks for
        /// advanced styles (IsDownloadSenior = 1); otherwise it is passed over.
        /// </summary>
        [Fact]
        public void AdvancedStyleRowsAreSavedOnlyWhenChosen()
        {
            Func<RecordSource> style = () =>
            {
                RecordSource row = Row(ConfigKey.Secondary, ModelParamName.PlanID, "11", ModelParamName.GroupID, "21", ModelParamName.ID, "71",
                    ModelParamName.Template_Create, "{\"title\":\"Big sale\",\"desc_text\":\"Line one\",\"target_url\":\"http://a.com/s\"}");
                row.SetLevel((int)EDataType.SeniorImgLink);
                return row;
            };
            RecordSource plan = Row(ConfigKey.Plan, CPlan.ID, "11", CPlan.Name, "Plan");
            RecordSource group = Row(ConfigKey.Group, CGroup.ID, "21", CGroup.PlanID, "11", CGroup.Name, "Group");

            Set("selectInfo", new DownloadSelectInfo { IsDownloadSenior = 0 });
            Assert.Equal(new[] { true, true, true }, Save(plan, group, style()));
            Assert.Empty(Read("SELECT ID FROM JW_SeniorImgLink"));

            Set("selectInfo", new DownloadSelectInfo { IsDownloadSenior = 1 });
            Assert.Equal(new[] { true }, Save(style()));
            Assert.Equal(new[] { "71|Big sale|Line one|http://a.com/s|1" },
                Read("SELECT c.ID, c.Title, c.DescText, c.TargetUrl, c.GroupUUID = g.UUID FROM JW_SeniorImgLink c, JW_Group g"));
        }

        /// <summary>
        /// An Android creative row (saved when the download asks for extended creatives) keeps its
        /// template's package name and package version each in its own column.
        /// </summary>
        [Fact]
        public void AnAndroidCreativeKeepsItsPackageNameAndVersion()
        {
            Set("selectInfo", new DownloadSelectInfo { IsDownloadExIdea = 1 });
            RecordSource android = Row(ConfigKey.Secondary, ModelParamName.PlanID, "11", ModelParamName.GroupID, "21", ModelParamName.ID, "81",
                ModelParamName.Template_Create, "{\"package_name_h1\":\"com.example.shop\",\"package_version_h1\":\"2.1.0\"}");
            android.SetLevel((int)EDataType.Android);

            Assert.Equal(new[] { true, true, true }, Save(
                Row(ConfigKey.Plan, CPlan.ID, "11", CPlan.Name, "Plan"),
                Row(ConfigKey.Group, CGroup.ID, "21", CGroup.PlanID, "11", CGroup.Name, "Group"),
                android));
            Assert.Equal(new[] { "81|com.example.shop|2.1.0" }, Read("SELECT ID, PackageNameH1, PackageVersionH1 FROM JW_Android"));
        }

        /// <summary>
        /// A navigation creative whose template text is not JSON fails its save, and no partly
        /// read row is written.
        /// </summary>
        [Fact]
        public void ANavigationRowWithABrokenTemplateFailsAndIsNotSaved()
        {
            RecordSource navigation = Row(ConfigKey.Secondary, "planid", "11", "groupid", "21", "id", "91", "descjson", "{\"title\":");
            navigation.SetLevel((int)EDataType.SeniorNavigationSupremacy);

            Assert.Equal(new[] { true, true, false }, Save(
                Row(ConfigKey.Plan, CPlan.ID, "11", CPlan.Name, "Plan"),
                Row(ConfigKey.Group, CGroup.ID, "21", CGroup.PlanID, "11", CGroup.Name, "Group"),
                navigation));
            Assert.Empty(Read("SELECT ID FROM " + global::Editor.Domain.EditorDB.JW_SeniorNavigationSupremacy.TableName));
        }

        /// <summary>
        /// The file check before any row is read: a missing file and an empty one are refused with
        /// a message; a file with a heading line passes.
        /// </summary>
        [Fact]
        public void TemplateFileCheckRefusesMissingAndEmptyFiles()
        {
            string empty = Path.Combine(mDir, "empty.csv");
            File.WriteAllText(empty, "");
            string good = Path.Combine(mDir, "plan.csv");
            File.WriteAllText(good, "ID,Name\n11,Plan\n");

            Assert.NotEqual("", mImporter.ValidateFile(Path.Combine(mDir, "missing.csv")));
            Assert.NotEqual("", mImporter.ValidateFile(empty));
            Assert.Equal("", mImporter.ValidateFile(good));
        }
    }
}
