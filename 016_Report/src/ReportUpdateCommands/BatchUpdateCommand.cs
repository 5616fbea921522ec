/*
 * Supplies a fixed batch of three SQL update statements through the update-command interface,
 * returning them as a list in the order they are added.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Report.Bll.Log;
using Report.Model.Common;
using Editor.Domain.Common;
namespace ReportUpdateCommands
{
    class BatchUpdateCommand : Report.Bll.UpdateDB.IUpdateCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<string> GetCommand(DBKey key)
        {
            try
            {
                #region 7.0.0
                // Each statement picks its rows by fixed id values, so it changes nothing on a
                // database where those rows are absent.
                string cmd1 = @"update report set height=297 where id='90316ee4-9e2b-4c5b-ba81-73e44cf48788'";
                string cmd2 = @"update dataitem set formula='ReportButtonRecordCount([ButtonForm1])' where id='b1f678a4-e264-11ea-b2a0-0a58ac1254ee';";
                string cmd3 = @"UPDATE StageItem SET Statu=1,ErroReson='' WHERE WorkFlowId ='819f8d14-41e3-4bd5-99eb-e048e5d8d844' AND StageID ='6aa244b2-2eb1-4849-87ab-833d564a7bb7' AND NextID ='f955f028-4596-4f73-b005-84afb680fb12'";
                List<string> cmds = new List<string>();
                cmds.Add(cmd1);
                cmds.Add(cmd2);
                cmds.Add(cmd3);
                return cmds;
                #endregion
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and null is returned instead of a list, so
                // callers must handle a null result.
                BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
