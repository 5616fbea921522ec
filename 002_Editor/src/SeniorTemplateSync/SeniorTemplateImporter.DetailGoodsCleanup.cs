/*
 * Deletes rows from eight goods and detail tables where a column matches any of the owner's
 * selected plan IDs. The column name comes from string-table entry 117934. Each method takes the
 * same path: it checks the owner's cancel flag, builds a single And-joined "contains" condition,
 * turns that into a delete command on aConn, and runs it through the same table's data-access
 * object. No method calls another, so the caller chooses which tables are cleared and in what
 * order. They share only aConn and the owner's command and selection state.
 */
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Enum;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        private sealed partial class CleanupContext
        {
            /// <summary>
            /// Clears goods-window rows for the selected plans. The cancel flag is read only on
            /// entry, so a cancel raised while the delete runs does not stop it. The affected-row
            /// count from ExecuteNonQuery is discarded, so the caller cannot tell whether anything
            /// was deleted.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteGoodsWindowRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorGoodsWindow.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorGoodsWindow.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorGoodsWindow.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears article-detail rows using the same plan-ID filter. The condition list holds
            /// one entry, so the And sign has nothing to join it with here.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteArticleDetailRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorArticleDetail.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorArticleDetail.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorArticleDetail.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears Android-detail rows for the selected plans. If cancellation is already
            /// requested, it returns without building a command or touching aConn.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteAndroidDetailRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorAndroidDetail.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorAndroidDetail.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears iOS-detail rows for the selected plans. The filter has the same shape as the
            /// Android delete, so a plan is cleared on both platforms only if the caller invokes
            /// both methods.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteIosDetailRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorIosDetail.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorIosDetail.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears header-atlas rows whose filter column is in the owner's PlanIDs collection,
            /// using the shared string-table column name.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteHeaderAtlasRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorHeaderAtlas.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorHeaderAtlas.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorHeaderAtlas.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears goods-card sub-chain rows for the selected plans. This runs as a separate
            /// command, independent of the slogan delete below.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteGoodsCardSubChainRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorGoodsCardSubChain.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears goods-card slogan rows for the selected plans. A cancel between this and the
            /// previous call skips this delete but keeps the earlier one.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteGoodsCardSloganRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorGoodsCardSlogan.ExecuteNonQuery(importCommand); }

            /// <summary>
            /// Clears supreme-goods rows for the selected plans, following the same cancel-check,
            /// filter, command and execute steps as the other methods.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal void DeleteSupremeGoodsRows()
{ if (this.Owner.command.IsCancel) { return; } List<SqlWhere> whereAdd = new List<SqlWhere>(); SqlWhere where1 = DalFactory.EditorDB.SeniorSupremeGoods.GetWhereContain(ESqlConnectionSign.And, StringTable.StringTable.GetString(117934), this.Owner.selectInfo.PlanIDs); whereAdd.Add(where1); DbCommand importCommand = DalFactory.EditorDB.SeniorSupremeGoods.GetDeleteCommand(aConn, whereAdd); DalFactory.EditorDB.SeniorSupremeGoods.ExecuteNonQuery(importCommand); }
        }
    }
}
