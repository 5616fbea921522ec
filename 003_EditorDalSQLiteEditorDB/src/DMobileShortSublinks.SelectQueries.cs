/*
 * Builds SQLite SELECT commands over the mobile short sublinks table without executing them, each
 * joined by LEFT OUTER JOIN to the plan table on PlanNo and to the group table on GroupNo.
 * GetSelectUnionCommand returns that joined row set with optional caller columns, filters,
 * grouping and sorting. GetSelectFullCommand first builds a per-group summary query over the
 * sublinks report table, filtered by date and device type. It then places that summary inside the
 * same joined select and adds further computed columns. Both methods pass the caller's where,
 * group and sort lists to SqlClauseBuilder, which also fills the parameter list attached to the
 * returned command.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using Editor.Domain;
using Editor.Domain.SQL.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL.Enum;
using System.Data.SQLite;
using Sql;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DMobileShortSublinks : DBasic, IMobileShortSublinks, IBasic
    {
        #region IMobileShortSublinks 성원

        /// <summary>
        /// Returns a command bound to aConn that has not been run; the caller opens the connection,
        /// executes the command and disposes it. A null or empty aColumns selects every sublinks
        /// column.
        /// </summary>
        public System.Data.Common.DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            System.Data.Common.DbCommand pCmd; //리턴값

            StringBuilder pSQL = new StringBuilder();//SQL문을 만들어준다.

            // AppendWhere fills this list with the values from aWhere so they are bound as
            // parameters; the list is attached to the command at the end.
            List<System.Data.SQLite.SQLiteParameter> pParams = new List<System.Data.SQLite.SQLiteParameter>(); //프리페어드 스테이트먼트 사용

            pSQL.Append("SELECT ");

            // Each selected column is written with a trailing comma, which works because the fixed
            // plan and group columns always follow and the last of them ends without one.
            if (aColumns == null || aColumns.Length == 0)
            {
                pSQL.Append(" [" + JW_MobileShortSublinks.TableName + "].*,");
            }
            else
            {
                foreach (SqlColumn pColum in aColumns)
                {
                    if (string.IsNullOrEmpty(pColum.TableName)) //테이블 명이 없으면 그냥 해더 사용
                    {
                        // Column names without a table are written unbracketed and unqualified, so
                        // the caller can pass an expression or an alias; a bare name present in
                        // more than one joined table would be ambiguous.
                        pSQL.Append(pColum.ColumnName + ",");
                    }
                    else //이면 특수한 테이블(서브 쿼리일 경우가 있다.)
                    {
                        pSQL.Append("[" + pColum.TableName + "].[" + pColum.ColumnName + "],");
                    }
                }
            }

            pSQL.Append("[" + Editor.Domain.EditorDB.JW_Plan.TableName + "].[PlanNo]"); //시리얼 넘버
            pSQL.Append(",");

            pSQL.Append("[" + Editor.Domain.EditorDB.JW_Plan.TableName + "].[PlanTit]");
            pSQL.Append(",");

            pSQL.Append("[" + Editor.Domain.EditorDB.JW_Plan.TableName + "].[ProgCod]");
            pSQL.Append(",");

            pSQL.Append("[" + Editor.Domain.EditorDB.JW_Group.TableName + "].[GroupNo]"); //시리얼 넘버
            pSQL.Append(",");

            pSQL.Append("[" + Editor.Domain.EditorDB.JW_Group.TableName + "].[MediaNam]"); //매체명
            pSQL.Append(",");

            pSQL.Append("[" + Editor.Domain.EditorDB.JW_Group.TableName + "].[GroupCod]"); //그룹코드

            pSQL.Append(" FROM ");
            pSQL.Append("[" + JW_MobileShortSublinks.TableName + "]");

            // LEFT OUTER JOIN keeps sublinks whose PlanNo or GroupNo has no match; for those rows
            // the plan and group columns come back as NULL.
            pSQL.Append(" LEFT OUTER JOIN ");
            pSQL.Append("" + JW_Plan.TableName + "");
            pSQL.Append(" ON ");
            pSQL.Append("[" + JW_MobileShortSublinks.TableName + "].");
            pSQL.Append("[PlanNo]=");
            pSQL.Append("[" + JW_Plan.TableName + "].");
            pSQL.Append("[PlanNo]");

            pSQL.Append(" LEFT OUTER JOIN ");
            pSQL.Append("" + JW_Group.TableName + "");
            pSQL.Append(" ON ");
            pSQL.Append("[" + JW_MobileShortSublinks.TableName + "].");
            pSQL.Append("[GroupNo]=");
            pSQL.Append("[" + JW_Group.TableName + "].");
            pSQL.Append("[GroupNo]");

            SqlClauseBuilder.AppendWhere(pSQL, aWhere, pParams);

            // GROUP BY is appended before ORDER BY here, the order SQLite requires when both
            // lists are given.
            SqlClauseBuilder.AppendGroupBy(pSQL, aGroups);

            //소트
            SqlClauseBuilder.AppendOrderBy(pSQL, aSorts);

            pSQL.Append(" ;");

            // The command is typed as DbCommand but created as SQLiteCommand, so the
            // SQLiteParameter objects added below match its provider.
            pCmd = new SQLiteCommand();
            pCmd.Connection = aConn;
            pCmd.CommandText = pSQL.ToString();
            pCmd.Parameters.AddRange(pParams.ToArray());

            return pCmd;
        }

        /// <summary>
        /// Builds the same joined select as GetSelectUnionCommand, extended with five computed
        /// columns and a per-group summary over the report table. aStartDate, aEndDate and
        /// aDeviceType filter only that summary, while aWhere, aGroups and aSorts apply to the
        /// outer query.
        /// </summary>
        public System.Data.Common.DbCommand GetSelectFullCommand(DbConnection aConn, DateTime aStartDate, DateTime aEndDate, EDeviceType aDeviceType, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The summary query and the outer query both add to this list, so the command carries
            // the summary's date and device parameters as well as those from aWhere.
            List<System.Data.SQLite.SQLiteParameter> pParams = new List<System.Data.SQLite.SQLiteParameter>(); //프리페어드 스테이트먼트 사용

            #region 통계요약 만들기

            StringBuilder pInsertSQL = new StringBuilder();

            pInsertSQL.Append("SELECT ");

            {
                string t_TN = JW_MobileShortSublinksRpt.TableName;

                // Three column prefixes, each qualified with the report table name, are assembled
                // from StringTable fragments and reused to form the summary's select list; the
                // last item before FROM is GroupNo, the key the summary is grouped on.
                string pSQL0 = StringTable.StringTable.Get(6374) + t_TN + StringTable.StringTable.Get(7036);
                string pSQL1 = StringTable.StringTable.Get(6374) + t_TN + StringTable.StringTable.Get(6388);
                string pSQL2 = StringTable.StringTable.Get(6374) + t_TN + StringTable.StringTable.Get(23346);

                pInsertSQL.Append(pSQL0 + StringTable.StringTable.Get(7056));
                pInsertSQL.Append(",");
                pInsertSQL.Append(pSQL1 + StringTable.StringTable.Get(6406));
                pInsertSQL.Append(",");
                pInsertSQL.Append(pSQL2 + StringTable.StringTable.Get(23376));
                pInsertSQL.Append(",");
                // This computed column puts Pro.Common.MyTools.CtrMultiples into the SQL as text,
                // so the value it holds when the command is built becomes fixed in the query.
                pInsertSQL.Append(pSQL0 + StringTable.StringTable.Get(23408) + Pro.Common.MyTools.CtrMultiples.ToString() + StringTable.StringTable.Get(23418) + pSQL2 + StringTable.StringTable.Get(23426));
                pInsertSQL.Append(",");
                pInsertSQL.Append(pSQL1 + StringTable.StringTable.Get(23444) + pSQL0 + StringTable.StringTable.Get(23454));
                pInsertSQL.Append(",");
                pInsertSQL.Append(JW_MobileShortSublinks.GroupNo);
                pInsertSQL.Append(" FROM ");
                pInsertSQL.Append("[" + t_TN + "]");
            }

            //Date쿼리만들기
            IMobileShortSublinksRpt pTemp = new DMobileShortSublinksRpt();

            //쿼리문 만들기 어펜드
            List<SqlWhere> pWhereList = new List<SqlWhere>();

            //시작날짜가 오늘처럼 보이면
            if (aStartDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // The date tests compare only the calendar day, formatted the same way as today's,
                // so the time of day is ignored. When the start is today, the summary keeps only
                // rows whose DataDt equals a single StringTable value, and aEndDate is not used.
                SqlWhere pTempWhere = pTemp.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinksRpt.DataDt, StringTable.StringTable.Get(6452));
                pWhereList.Add(pTempWhere);
            }
            else if (aEndDate.ToShortDateString().Equals(DateTime.Now.ToShortDateString()))
            {
                // When only the end is today, the same equality condition is kept, and a range
                // from the start to the day before the end is joined to it with OR.
                SqlWhere pTempWhere = pTemp.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinksRpt.DataDt, StringTable.StringTable.Get(6452));
                pWhereList.Add(pTempWhere);

                //날짜검색은 아래와 같다.
                SqlWhere pTempWhere2 = pTemp.GetWhereBetweenAnd(ESqlConnectionSign.OR, JW_MobileShortSublinksRpt.DataDt, aStartDate, aEndDate.AddDays(-1));
                pWhereList.Add(pTempWhere2);
            }
            else
            {
                // Otherwise only the range is used, and its upper bound is aEndDate minus one day;
                // for an end one day after the start, both bounds are the start day.
                SqlWhere pTempWhere = pTemp.GetWhereBetweenAnd(ESqlConnectionSign.And, JW_MobileShortSublinksRpt.DataDt, aStartDate, aEndDate.AddDays(-1));
                pWhereList.Add(pTempWhere);
            }

            //디바이스 종류에 따른 쿼리 만들기
            if (aDeviceType != EDeviceType.All)
            {
                // EDeviceType.All adds no device condition; any other value is compared as its
                // integer value against DeviceType.
                SqlWhere pTmepWhereDevice = pTemp.GetWhereEqual(ESqlConnectionSign.And, JW_MobileShortSublinksRpt.DeviceType, (int)aDeviceType);
                pWhereList.Add(pTmepWhereDevice);
            }

            List<SqlGroup> pSortList = new List<SqlGroup>();

            //group by 를 그룹 시리얼 넘버로 한다.
            SqlGroup pGroupSerial = new SqlGroup();
            // The summary is grouped by GroupNo qualified with the report table name, which gives
            // one summary row per group.
            pGroupSerial.ColumnName = JW_MobileShortSublinks.GroupNo;
            pGroupSerial.TableName = JW_MobileShortSublinksRpt.TableName;

            pSortList.Add(pGroupSerial);

            //GROUP BY 및 디테일 정보
            SqlClauseBuilder.AppendWhere(pInsertSQL, pWhereList, pParams);

            // WHERE is appended before GROUP BY so the date and device filters apply to rows
            // before grouping; the summary gets no ORDER BY.
            SqlClauseBuilder.AppendGroupBy(pInsertSQL, pSortList);

            #endregion

            //15.11.09 - 유니온 문자열 만들기
            #region [유니온]문자열 만들기 - GetSelectUnionCommand에서 뽑아옴
            StringBuilder pSQLUnion = new StringBuilder();//SQL문을 만들어준다.

            pSQLUnion.Append("SELECT ");

            if (aColumns == null || aColumns.Length == 0)
            {
                // From here the outer select repeats GetSelectUnionCommand's column list and
                // joins, so a change to one copy must be made in the other by hand.
                pSQLUnion.Append(" [" + JW_MobileShortSublinks.TableName + "].*,");
            }
            else
            {
                foreach (SqlColumn pColum in aColumns)
                {
                    if (string.IsNullOrEmpty(pColum.TableName)) //테이블 명이 없으면 그냥 해더 사용
                    {
                        pSQLUnion.Append(pColum.ColumnName + ",");
                    }
                    else //이면 특수한 테이블(서브 쿼리일 경우가 있다.)
                    {
                        pSQLUnion.Append("[" + pColum.TableName + "].[" + pColum.ColumnName + "],");
                    }
                }
            }

            pSQLUnion.Append("[" + Editor.Domain.EditorDB.JW_Plan.TableName + "].[PlanNo]"); //시리얼 넘버
            pSQLUnion.Append(",");

            pSQLUnion.Append("[" + Editor.Domain.EditorDB.JW_Plan.TableName + "].[PlanTit]");
            pSQLUnion.Append(",");

            pSQLUnion.Append("[" + Editor.Domain.EditorDB.JW_Plan.TableName + "].[ProgCod]");
            pSQLUnion.Append(",");

            pSQLUnion.Append("[" + Editor.Domain.EditorDB.JW_Group.TableName + "].[GroupNo]"); //시리얼 넘버
            pSQLUnion.Append(",");

            pSQLUnion.Append("[" + Editor.Domain.EditorDB.JW_Group.TableName + "].[MediaNam]"); //매체명
            pSQLUnion.Append(",");

            pSQLUnion.Append("[" + Editor.Domain.EditorDB.JW_Group.TableName + "].[GroupCod]"); //그룹코드
            // Unlike in GetSelectUnionCommand, GroupCod is followed by a comma because five more
            // columns taken from StringTable come after it.
            pSQLUnion.Append(",");

            pSQLUnion.Append(StringTable.StringTable.Get(23474));
            pSQLUnion.Append(",");

            pSQLUnion.Append(StringTable.StringTable.Get(23538));
            pSQLUnion.Append(",");

            pSQLUnion.Append(StringTable.StringTable.Get(23598));
            pSQLUnion.Append(",");

            pSQLUnion.Append(StringTable.StringTable.Get(23682));
            pSQLUnion.Append(",");

            pSQLUnion.Append(StringTable.StringTable.Get(23738));

            pSQLUnion.Append(" FROM ");
            pSQLUnion.Append("[" + JW_MobileShortSublinks.TableName + "]");

            pSQLUnion.Append(" LEFT OUTER JOIN ");
            pSQLUnion.Append("" + JW_Plan.TableName + "");
            pSQLUnion.Append(" ON ");
            pSQLUnion.Append("[" + JW_MobileShortSublinks.TableName + "].");
            pSQLUnion.Append("[PlanNo]=");
            pSQLUnion.Append("[" + JW_Plan.TableName + "].");
            pSQLUnion.Append("[PlanNo]");

            pSQLUnion.Append(" LEFT OUTER JOIN ");
            pSQLUnion.Append("" + JW_Group.TableName + "");
            pSQLUnion.Append(" ON ");
            pSQLUnion.Append("[" + JW_MobileShortSublinks.TableName + "].");
            pSQLUnion.Append("[GroupNo]=");
            pSQLUnion.Append("[" + JW_Group.TableName + "].");
            pSQLUnion.Append("[GroupNo]");

            #endregion

            // The summary query text is placed between two StringTable fragments after the joins,
            // followed by a fragment that contains the sublinks table name; the summary's
            // parameters are already in pParams.
            pSQLUnion.Append(StringTable.StringTable.Get(6728) + pInsertSQL.ToString() + StringTable.StringTable.Get(6766));
            pSQLUnion.Append(StringTable.StringTable.Get(6790) + JW_MobileShortSublinks.TableName + StringTable.StringTable.Get(6802));

            // The caller's filters, grouping and sorting are written after the summary, so they
            // apply to the outer query and not to the summary.
            SqlClauseBuilder.AppendWhere(pSQLUnion, aWhere, pParams);

            SqlClauseBuilder.AppendGroupBy(pSQLUnion, aGroups);

            SqlClauseBuilder.AppendOrderBy(pSQLUnion, aSorts);

            pSQLUnion.Append(" ;");

            // As in GetSelectUnionCommand, the connection is only assigned, not opened, and the
            // caller executes and disposes the command.
            DbCommand pCmd = new SQLiteCommand();
            pCmd.Connection = aConn;
            pCmd.CommandText = pSQLUnion.ToString();
            pCmd.Parameters.AddRange(pParams.ToArray());

            return pCmd;
        }

        #endregion IMobileShortSublinks 성원
    }
}
