using System;
using System.Collections.Generic;
using System.Data.Common;
using Editor.DalInterface.Basic;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The state of UpdateDefaultTag (BSeniorTagAbstract.ValidationAndEdits), whose worker no piece holds: declared as
    /// .ValidationAndEdits sets it; UpdateIndexs resets the change tag of one split of the rows through the data
    /// layer's default-tag command (as the holography's DefaultTagState).
    /// </summary>
    public partial class BSeniorTagAbstract
    {
        private sealed class UpdateDefaultTagState
        {
            public DbConnection aConn;
            public List<long> aIndexs;

            internal void UpdateIndexs(List<long> aSplit)
            {
                try
                {
                    using (DbCommand defaultTagCommand = iDal.GetDefaultTagCommand(this.aConn, aSplit))
                        iDal.ExecuteNonQuery(defaultTagCommand);
                }
                catch (Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                }
            }
        }
    }
}
