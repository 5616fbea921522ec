/*
 * Builds a SQLite REPLACE command that writes one row of the supreme-goods table from twenty named
 * parameters, but does not execute it. The caller supplies the connection, adds a value for every
 * parameter, then runs and disposes the command.
 */
using System.Data.Common;
using System.Data.SQLite;
using System.Text;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 至尊材料信息数据访问类。
    /// </summary>
    public partial class DSeniorSupremeGoods : Editor.DalSQLite.Basic.DBasic, Editor.DalInterface.EditorDB.ISeniorSupremeGoods, Editor.DalInterface.Basic.IBasic
    {
        #region ISeniorSupremeGoods 成员
        /// <summary>
        /// 返回替换数据的命令
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DbCommand GetReplaceCommand(DbConnection aConn)
        {
            StringBuilder sSql = new StringBuilder();
            // REPLACE INTO makes SQLite delete any row that conflicts on a unique or primary key
            // and insert the new one, so one command serves both insert and overwrite.
            sSql.Append(@"REPLACE INTO " + Domain.EditorDB.JW_SeniorSupremeGoods.TableName + @"(
            SeniorSupremeGoods, 
            GoodsID, 
            GoodsLevelEx, 
            Num, 
            IsBind, 
            EnduranceRate, 
            ShowPriority, 
            StrengThenLevelRate, 
            StrengThenLevel, 
            Level_GachaLevel, 
            Rate_GachaRate, 
            ItemLevel, 
            GACHAPermission, 
            Star, 
            Gem, 
            Quality, 
            OpenBagNeedInEditorEffective, 
            XmlSrc, 
            AdornmentSystemEditorEffective, 
            AdornmentNature) VALUES(@SeniorSupremeGoods, @GoodsID, @GoodsLevelEx, @Num, @IsBind, @EnduranceRate, @ShowPriority, @StrengThenLevelRate, @StrengThenLevel, @Level_GachaLevel, @Rate_GachaRate, @ItemLevel, @GACHAPermission, @Star, @Gem, @Quality, @OpenBagNeedInEditorEffective, @XmlSrc, @AdornmentSystemEditorEffective, @AdornmentNature);");

            // No parameters are attached here, so the caller must add all twenty @-named values
            // before executing.
            SQLiteCommand aCommand = new SQLiteCommand();
            // The cast throws InvalidCastException when aConn is not a SQLiteConnection; the
            // connection is neither opened nor closed here.
            aCommand.Connection = (SQLiteConnection)aConn;
            aCommand.CommandText = sSql.ToString();
            return aCommand;
        }
        #endregion
    }
}
