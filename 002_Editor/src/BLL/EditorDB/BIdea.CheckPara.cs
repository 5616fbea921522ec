using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using App.Logging;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BIdea
    {
        /// <summary>
        /// 上传前检查: the account's tracking parameter (DefaultXLPara) set in each creative's
        /// visit URLs, as the components' CheckPara pieces do; a changed creative is tagged for upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
        {
            DBHelper helper = new DBHelper(aKey);
            helper.BeginTransaction();
            try
            {
                SqlColumn[] cols = { new SqlColumn { TableName = JW_Idea.TableName, ColumnName = CIdea.UUID }, new SqlColumn { TableName = JW_Idea.TableName, ColumnName = CIdea.Tag }, new SqlColumn { TableName = JW_Idea.TableName, ColumnName = CIdea.VisitUrl }, new SqlColumn { TableName = JW_Idea.TableName, ColumnName = CIdea.MobileVisitUrl } };
                string[] updateCols = { CIdea.VisitUrl, CIdea.MobileVisitUrl, CIdea.Tag, CIdea.LastUpdateTime };
                string para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1);
                DateTime now = DateTime.Now;
                using (DbCommand selectCmd = IdeaDal.GetSelectCommand(helper.Conn, null, null, null, cols))
                using (DbCommand updateCmd = IdeaDal.GetUpdateCommand(helper.Conn, 0, updateCols))
                using (DbDataReader reader = IdeaDal.ExecuteReader(selectCmd))
                {
                    while (reader != null && reader.Read() && !aComm.IsCancel)
                    {
                        MIdea model = new MIdea();
                        ReaderToModel(reader, model, cols);
                        URLEditResult url = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(model.VisitUrl, para);
                        URLEditResult mobileUrl = UrlParameterEditing.UrlParameterEditor.ReplaceUrlParameter(model.MobileVisitUrl, para);
                        if (!url.Result && !mobileUrl.Result)
                        {
                            continue;
                        }
                        if (url.Result) model.VisitUrl = url.NewValue;
                        if (mobileUrl.Result) model.MobileVisitUrl = mobileUrl.NewValue;
                        if (model.Tag == ETagType.Default) model.Tag = ETagType.Update;
                        model.LastUpdateTime = now;
                        IdeaDal.SetParameter(updateCmd, CIdea.UUID, model.UUID);
                        IdeaDal.SetParameter(updateCmd, model, updateCols);
                        IdeaDal.ExecuteNonQuery(updateCmd);
                    }
                }
                if (aComm.IsCancel)
                {
                    helper.Rollback();
                    return;
                }
                helper.Commit();
            }
            catch (Exception ex)
            {
                helper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
            }
            finally
            {
                helper.ReleaseWriter();
                aComm.ReportValue(aCurrentCount, aComm.MaxValue);
            }
        }
    }
}
