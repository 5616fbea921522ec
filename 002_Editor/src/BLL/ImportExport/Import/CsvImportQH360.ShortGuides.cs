/*
 * Imports QH360 CSV packages for two record kinds: short guides and mobile short sublinks. For
 * short guides, ImportShortGuides finds the parent group and has MapShortGuideColumns turn the
 * package's column/value pairs into an entity. It can then apply tracking parameters to twelve URL
 * columns, looks for an existing row by its repeat value, and hands off to DiscardOperat or
 * UpdateOperat. UpdateMobileShortSublinks rewrites a stored sublink row in place, merging fresh
 * validation errors into its LocalStatus JSON and then running an update command and, when
 * configured, a tag command. Both commands are kept per data type in the class-level
 * updateCommands and defaultTagCommands dictionaries, so later calls see what earlier calls left
 * there. Every method catches exceptions, logs them and returns an ImportReportModel with isError
 * set and the package line, rather than throwing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data.Common;
using System.Runtime.CompilerServices;

using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;

using Editor.BLL.Factory;
using Editor.BLL.EditorDB;

using Editor.Domain.Config;
using App.Logging;

using Editor.Domain.EditorDB.TableColumn;
using EditorTableColumn = Editor.Domain.EditorDB.TableColumn.CShortGuides;
namespace Editor.BLL.ImportExport.Import
{
    //青花360导入处理
    public partial class CsvImportQH360
    {
        //数据包操作的唯一入口
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel UpdateMobileShortSublinks(ImportPackageModel pPackage, DbConnection conn, TreeEditStatusFactory pTreeEditStatusFactory, MMobileShortSublinks pMMobileShortSublinks, MMobileShortSublinks pMMobileShortSublinks_Old, MGroup pMGroup)
        {
            // The report starts as a success and is returned unchanged when every step below
            // completes without throwing.
            ImportReportModel vImportReportModel = new ImportReportModel();
            vImportReportModel.DataType = EDataType.MobileShortSublinks;
            vImportReportModel.isError = false;
            try
            {
                // Tag, LocalStatus and UUID are always written because this method sets them
                // itself; a package column is appended only when it is a key of
                // QH360Column.MobileShortSublinksColumn, so other properties of the entity are
                // never written by this update.
                List<string> vUpdateColumns = new List<string>
                {
                CShortGuides.Tag,
                CShortGuides.LocalStatus,
                CShortGuides.UUID
                };

                foreach (var vImportData in pPackage.Package)
                {
                    // Each matching package entry is appended, so a column that appears twice in
                    // the package appears twice in the list.
                    if (ImportUpdateColumn.QH360Column.MobileShortSublinksColumn.ContainsKey(vImportData.Column))
                    {
                        vUpdateColumns.Add(vImportData.Column);
                    }
                }

                DbCommand vCmd = null;
                // The update command is built from this package's columns; the one kept from an
                // earlier package holds that package's columns and values, so it is released, and
                // the one kept last is disposed when the import ends.
                if (updateCommands.ContainsKey(EDataType.MobileShortSublinks))
                {
                    updateCommands[EDataType.MobileShortSublinks].Dispose();
                }
                // The command's columns and the parameters bound below both come from
                // vUpdateColumns, so the two stay in step as long as the same list is used for
                // both.
                vCmd = DalFactory.EditorDB.MobileShortSublinks.GetUpdateCommand(conn, 0, vUpdateColumns.ToArray());
                updateCommands[EDataType.MobileShortSublinks] = vCmd;

                DbCommand vTagCmd = null;
                // The tag command does not depend on the package's columns, so it is built on the
                // first call and reused afterwards; it stays bound to the connection of the call
                // that created it.
                if (defaultTagCommands.ContainsKey(EDataType.MobileShortSublinks))
                {
                    vTagCmd = defaultTagCommands[EDataType.MobileShortSublinks];
                }
                else
                {
                    vTagCmd = DalFactory.EditorDB.MobileShortSublinks.GetDefaultTagCommand(conn, 0);
                    defaultTagCommands[EDataType.MobileShortSublinks] = vTagCmd;
                }

                // UUID and Tag come from the stored row, not from the import: the update is keyed
                // by this UUID, and the tag rule below starts from the stored tag.
                pMMobileShortSublinks.UUID = pMMobileShortSublinks_Old.UUID;
                pMMobileShortSublinks.Tag = pMMobileShortSublinks_Old.Tag;

                // Each validation error becomes a LocalStatusModel holding just its column name
                // and code; a null or empty result leaves vLocalStatusArray null, which selects
                // the no-new-errors branch below.
                var vErrorList = BMobileShortSublinks.ToValid(taskCommand.Key, pMMobileShortSublinks);
                List<LocalStatusModel> vLocalStatusArray = null;
                if (vErrorList != null && vErrorList.Count > 0)
                {
                    vLocalStatusArray = new List<LocalStatusModel>();
                    foreach (var vErrorResult in vErrorList)
                    {
                        LocalStatusModel vLocalStatus = new LocalStatusModel();
                        vLocalStatus.ColumnName = vErrorResult.ColumnName;
                        vLocalStatus.ErrorCode = vErrorResult.ErrorCode;
                        vLocalStatusArray.Add(vLocalStatus);
                    }
                }

                // LocalStatus holds the row's stored error list as JSON; a null result is handled
                // in both branches below.
                var vOldLocalStatusArray = JsonHelper.Deserialize<List<LocalStatusModel>>(pMMobileShortSublinks_Old.LocalStatus);

                // When validation found errors, the stored list is cut down to its
                // UUID_NullOrEmpty and DomainURL_NullOrEmpty entries and the new errors are
                // appended after them.
                if (vLocalStatusArray != null && vLocalStatusArray.Count > 0)
                {
                    if (vOldLocalStatusArray == null)
                    {
                        vOldLocalStatusArray = new List<LocalStatusModel>();
                    }
                    else
                    {
                        // Example: stored [X, UUID_NullOrEmpty] with new errors [Y] becomes
                        // [UUID_NullOrEmpty, Y]; X is dropped because it is neither of the two
                        // kept codes.
                        vOldLocalStatusArray.RemoveAll((a) => { return a.ErrorCode != ErrorCode.QH360.UUID_NullOrEmpty && a.ErrorCode != ErrorCode.QH360.DomainURL_NullOrEmpty; });
                    }
                    vOldLocalStatusArray.AddRange(vLocalStatusArray);
                }
                //如果有旧错误，则直接去掉UUID为空和企业官网链接为空的错误
                else if (vOldLocalStatusArray != null)
                {
                    vOldLocalStatusArray.RemoveAll((a) => { return a.ErrorCode == ErrorCode.QH360.UUID_NullOrEmpty || a.ErrorCode == ErrorCode.QH360.DomainURL_NullOrEmpty; });
                }

                // A missing or emptied list is stored as an empty string instead of serialized
                // JSON.
                if (vOldLocalStatusArray == null || vOldLocalStatusArray.Count == 0)
                {
                    pMMobileShortSublinks.LocalStatus = "";
                }
                else
                {
                    pMMobileShortSublinks.LocalStatus = JsonHelper.SerializeObject(vOldLocalStatusArray);
                }

                // Only a Default tag is changed, to Update; any other stored tag is written back
                // as it was.
                if (pMMobileShortSublinks.Tag == ETagType.Default)
                {
                    pMMobileShortSublinks.Tag = ETagType.Update;
                }

                // The UUID is recorded before the command runs, so it stays recorded even if the
                // update below throws.
                updatedMobileShortSublinkUuids.Add(pMMobileShortSublinks.UUID);
                // The UUID is bound as the key parameter first; then every column in
                // vUpdateColumns is bound from the entity.
                DalFactory.EditorDB.MobileShortSublinks.SetParameter(vCmd, EditorTableColumn.UUID, pMMobileShortSublinks.UUID);
                DalFactory.EditorDB.MobileShortSublinks.SetParameter(vCmd, pMMobileShortSublinks, vUpdateColumns.ToArray());
                DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(vCmd);

                // The default-tag command runs only when IgnoreTagCheck is 0; any other value
                // skips it, and the row keeps the tag set above.
                if (EditorConfig.IgnoreTagCheck == 0)
                {
                    DalFactory.EditorDB.MobileShortSublinks.SetParameter(vTagCmd, EditorTableColumn.UUID, pMMobileShortSublinks.UUID);
                    DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(vTagCmd);
                }

                // Records that the parent group now holds MobileShortSublinks edits, keyed by the
                // group's UUID.
                pTreeEditStatusFactory.Add(EDataType.MobileShortSublinks, pMGroup.UUID);

            }
            catch (Exception e)
            {
                // Title and data are passed as null because the failure is not tied to one column;
                // only the line and exception message identify it.
                LogContext.GetLogger().Print.Error(e);
                vImportReportModel.isError = true;
                vImportReportModel.ErrorData = getErrorData(pPackage.Line, null, null, e.Message);
                return vImportReportModel;
            }

            return vImportReportModel;
        }

        //数据包操作的唯一入口
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel ImportShortGuides(DbConnection conn, GridIndexFactory pGridIndexFactory, TreeEditStatusFactory pTreeEditStatusFactory, ImportPackageModel pPackage)
        {
            // The report starts as a success; an empty package or unknown group returns it as is.
            ImportReportModel vImportReportModel = new ImportReportModel();
            vImportReportModel.DataType = EDataType.ShortGuides;
            vImportReportModel.isError = false;

            try
            {
                // Twelve URL columns receive tracking parameters: Url11 to Url14, Url21 to Url24
                // and Url31 to Url34; Url41 to Url44 are mapped below but are not in this list.
                List<string> vParaUpdateColumns = new List<string>
                {
                CShortGuides.Url11,
                CShortGuides.Url12,
                CShortGuides.Url13,
                CShortGuides.Url14,
                CShortGuides.Url21,
                CShortGuides.Url22,
                CShortGuides.Url23,
                CShortGuides.Url24,
                CShortGuides.Url31,
                CShortGuides.Url32,
                CShortGuides.Url33,
                CShortGuides.Url34
                };

                // An empty package, or one whose plan and group names match no group, returns a
                // non-error report, so nothing is written and nothing is reported as failed.
                var vMGroup = GetGroup(pPackage.ParentPlanName, pPackage.ParentGroupName);
                if (pPackage.Package == null || pPackage.Package.Count == 0 || vMGroup == null)
                {
                    return vImportReportModel;
                }

                MShortGuides vMShortGuides_Import = new MShortGuides();
                //文本转实体
                vImportReportModel = MapShortGuideColumns(pPackage, out vMShortGuides_Import);
                // On a mapping error the report from MapShortGuideColumns is returned as is, and
                // the partly filled entity is dropped.
                if (vImportReportModel.isError)
                {
                    return vImportReportModel;
                }

                //重复判断
                BShortGuides.UpdateRepeat(vMShortGuides_Import);

                //参数更新操作
                if (selectResult.Setting.ParameterOpt == Editor.Domain.Common.Import.ParameterOperat.Yes)
                {
                    //参数更新
                    BShortGuides.UpdateTrackPara(taskCommand.Key, vMShortGuides_Import, vParaUpdateColumns, TrackParamName, TrackParamValue);
                }

                // GetByRepeat fetches only UUID, Tag and LocalStatus, so the old entity carries
                // just those columns into DiscardOperat.
                MShortGuides vMShortGuides_Old = null;

                // A group tagged Delete skips the lookup, which sends the package to UpdateOperat
                // below.
                if (vMGroup.Tag == ETagType.Delete)
                {
                    //必须是新增，才进行重复判断
                    vMShortGuides_Old = null;
                }
                else
                {
                    // The search is limited to the group's plan and group and matched on the
                    // imported entity's Repeat value, which UpdateRepeat processed before any
                    // tracking parameters were applied.
                    vMShortGuides_Old = BShortGuides.GetByRepeat(taskCommand.Key, vMGroup.PlanUUID, vMGroup.UUID, vMShortGuides_Import.Repeat, EditorTableColumn.UUID, CShortGuides.Tag, CShortGuides.LocalStatus);
                }

                // Only an existing match combined with FengwuOpt Replace goes to DiscardOperat; a
                // match under any other setting, or no match, goes to UpdateOperat, which is given
                // no old row.
                if (vMShortGuides_Old != null && selectResult.Setting.FengwuOpt == FengwuOperat.Replace)
                {
                    vImportReportModel = DiscardOperat(pPackage, conn, pTreeEditStatusFactory, vMShortGuides_Import, vMShortGuides_Old, vMGroup);
                }
                else
                {
                    vImportReportModel = UpdateOperat(pPackage, conn, pGridIndexFactory, pTreeEditStatusFactory, vMShortGuides_Import, vMGroup);
                }
            }
            catch (Exception e)
            {
                // By this point vImportReportModel may be the one returned by mapping or by a
                // later operation; the error fields are set on whichever object it is.
                LogContext.GetLogger().Print.Error(e);
                vImportReportModel.isError = true;
                vImportReportModel.ErrorData = getErrorData(pPackage.Line, null, null, e.Message);
                return vImportReportModel;
            }
            return vImportReportModel;
        }

        //校验和数据转换
        [MethodImpl(MethodImplOptions.NoInlining)]
        ImportReportModel MapShortGuideColumns(ImportPackageModel vImportPackage, out MShortGuides vMShortGuides_Import)
        {
            // The report and the out entity are created before the try block, so the out parameter
            // is assigned on every exit, including error returns.
            ImportReportModel vImportReportModel = new ImportReportModel();
            vImportReportModel.DataType = EDataType.ShortGuides;
            vImportReportModel.isError = false;
            vMShortGuides_Import = new MShortGuides();

            try
            {
                // Entries are applied in package order: a column that appears twice keeps its
                // later value, and a column that matches no case is skipped without error.
                foreach (var vImportData in vImportPackage.Package)
                {
                    var vColumn = vImportData.Column;
                    switch (vColumn)
                    {
                        // Title and text columns store the cell text exactly as read.
                        case CShortGuides.Title1:
                            vMShortGuides_Import.Title1 = vImportData.Data;
                            break;
                        case CShortGuides.Text11:
                            vMShortGuides_Import.Text11 = vImportData.Data;
                            break;
                        // Each URL cell is passed to FormatUrl by reference and the possibly
                        // rewritten string is stored; every Url column below follows this same
                        // pattern.
                        case CShortGuides.Url11:
                            string vUrl11 = vImportData.Data;
                            FormatUrl(ref vUrl11);
                            vMShortGuides_Import.Url11 = vUrl11;
                            break;
                        case CShortGuides.Text12:
                            vMShortGuides_Import.Text12 = vImportData.Data;
                            break;
                        case CShortGuides.Url12:
                            string vUrl12 = vImportData.Data;
                            FormatUrl(ref vUrl12);
                            vMShortGuides_Import.Url12 = vUrl12;
                            break;
                        case CShortGuides.Text13:
                            vMShortGuides_Import.Text13 = vImportData.Data;
                            break;
                        case CShortGuides.Url13:
                            string vUrl13 = vImportData.Data;
                            FormatUrl(ref vUrl13);
                            vMShortGuides_Import.Url13 = vUrl13;
                            break;
                        case CShortGuides.Text14:
                            vMShortGuides_Import.Text14 = vImportData.Data;
                            break;
                        case CShortGuides.Url14:
                            string vUrl14 = vImportData.Data;
                            FormatUrl(ref vUrl14);
                            vMShortGuides_Import.Url14 = vUrl14;
                            break;
                        case CShortGuides.Title2:
                            vMShortGuides_Import.Title2 = vImportData.Data;
                            break;
                        case CShortGuides.Text21:
                            vMShortGuides_Import.Text21 = vImportData.Data;
                            break;
                        case CShortGuides.Url21:
                            string vUrl21 = vImportData.Data;
                            FormatUrl(ref vUrl21);
                            vMShortGuides_Import.Url21 = vUrl21;
                            break;
                        case CShortGuides.Text22:
                            vMShortGuides_Import.Text22 = vImportData.Data;
                            break;
                        case CShortGuides.Url22:
                            string vUrl22 = vImportData.Data;
                            FormatUrl(ref vUrl22);
                            vMShortGuides_Import.Url22 = vUrl22;
                            break;
                        case CShortGuides.Text23:
                            vMShortGuides_Import.Text23 = vImportData.Data;
                            break;
                        case CShortGuides.Url23:
                            string vUrl23 = vImportData.Data;
                            FormatUrl(ref vUrl23);
                            vMShortGuides_Import.Url23 = vUrl23;
                            break;
                        case CShortGuides.Text24:
                            vMShortGuides_Import.Text24 = vImportData.Data;
                            break;
                        case CShortGuides.Url24:
                            string vUrl24 = vImportData.Data;
                            FormatUrl(ref vUrl24);
                            vMShortGuides_Import.Url24 = vUrl24;
                            break;
                        case CShortGuides.Title3:
                            vMShortGuides_Import.Title3 = vImportData.Data;
                            break;
                        case CShortGuides.Text31:
                            vMShortGuides_Import.Text31 = vImportData.Data;
                            break;
                        case CShortGuides.Url31:
                            string vUrl31 = vImportData.Data;
                            FormatUrl(ref vUrl31);
                            vMShortGuides_Import.Url31 = vUrl31;
                            break;
                        case CShortGuides.Text32:
                            vMShortGuides_Import.Text32 = vImportData.Data;
                            break;
                        case CShortGuides.Url32:
                            string vUrl32 = vImportData.Data;
                            FormatUrl(ref vUrl32);
                            vMShortGuides_Import.Url32 = vUrl32;
                            break;
                        case CShortGuides.Text33:
                            vMShortGuides_Import.Text33 = vImportData.Data;
                            break;
                        case CShortGuides.Url33:
                            string vUrl33 = vImportData.Data;
                            FormatUrl(ref vUrl33);
                            vMShortGuides_Import.Url33 = vUrl33;
                            break;
                        case CShortGuides.Text34:
                            vMShortGuides_Import.Text34 = vImportData.Data;
                            break;
                        case CShortGuides.Url34:
                            string vUrl34 = vImportData.Data;
                            FormatUrl(ref vUrl34);
                            vMShortGuides_Import.Url34 = vUrl34;
                            break;
                        case CShortGuides.Title4:
                            vMShortGuides_Import.Title4 = vImportData.Data;
                            break;
                        case CShortGuides.Text41:
                            vMShortGuides_Import.Text41 = vImportData.Data;
                            break;
                        case CShortGuides.Url41:
                            string vUrl41 = vImportData.Data;
                            FormatUrl(ref vUrl41);
                            vMShortGuides_Import.Url41 = vUrl41;
                            break;
                        case CShortGuides.Text42:
                            vMShortGuides_Import.Text42 = vImportData.Data;
                            break;
                        case CShortGuides.Url42:
                            string vUrl42 = vImportData.Data;
                            FormatUrl(ref vUrl42);
                            vMShortGuides_Import.Url42 = vUrl42;
                            break;
                        case CShortGuides.Text43:
                            vMShortGuides_Import.Text43 = vImportData.Data;
                            break;
                        case CShortGuides.Url43:
                            string vUrl43 = vImportData.Data;
                            FormatUrl(ref vUrl43);
                            vMShortGuides_Import.Url43 = vUrl43;
                            break;
                        case CShortGuides.Text44:
                            vMShortGuides_Import.Text44 = vImportData.Data;
                            break;
                        case CShortGuides.Url44:
                            string vUrl44 = vImportData.Data;
                            FormatUrl(ref vUrl44);
                            vMShortGuides_Import.Url44 = vUrl44;
                            break;
                        // Pause is the only column whose value is checked; TryParsePause decides
                        // which cell texts are accepted.
                        case CShortGuides.Pause:
                            EPause vEPause;
                            if (helper.TryParsePause(vImportData.Data, out vEPause))
                            {
                                vMShortGuides_Import.Pause = vEPause;
                            }
                            else
                            {
                                // A Pause value that cannot be parsed ends mapping at once, so
                                // columns after it are not read; the report names the line, the
                                // column title and the rejected cell text.
                                vImportReportModel.isError = true;
                                vImportReportModel.ErrorData = getErrorData(vImportPackage.Line, vImportData.Title, vImportData.Data, "Wrong provisioning method, must be 1 to delete or modify, 2 to add");
                                return vImportReportModel;
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // An unexpected exception is reported against the line only, with no column title
                // or cell text.
                LogContext.GetLogger().Print.Error(e);
                vImportReportModel.isError = true;
                vImportReportModel.ErrorData = getErrorData(vImportPackage.Line, null, null, e.Message);
                return vImportReportModel;
            }

            // Reaching here means every Pause value parsed; the entity holds all mapped columns.
            return vImportReportModel;
        }
    }
}
