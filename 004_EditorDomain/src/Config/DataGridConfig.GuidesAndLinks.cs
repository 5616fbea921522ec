using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System.Collections.Generic;

namespace Editor.Domain.Config
{
    /// <summary>
    /// 数据表格配置
    /// </summary>
    public partial class DataGridConfig
    {
        /// <summary>
        /// 导引图
        /// </summary>
        public class Guides
        {

            /// <summary>
            /// 默认排序规则
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
            /// <summary>
            /// 显示字段
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>() { 
                new SqlColumn { ColumnName = IJW_Guides.ID, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.Treeid, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GUIDEID, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.id, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZIP, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.Tmh, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.Dll, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DHCS, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JGDM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCJ2000, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCS2000, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.MapType, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YSDWMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JBNTMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZQTBMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.TBMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.EDITDATE, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XMMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ADMINISTRVDIVISION, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YSDWQCBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YSDWMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HjzpMc, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.TBXZ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.BACH, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HDDJNZBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HDDJ3ZBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.NFCS, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.TXHFBSW, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CITYMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XZROW, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.RZROW, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZYZPMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCDWQCBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCDWMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YGDWQCBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YGDWMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GDMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZDMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GDCBDKBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DKDJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XBR1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XB1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CREATETIME, TableName = JW_Guides.TableName }
            };
            /// <summary>
            /// 图斑序号字段
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn { ColumnName = IJW_Guides.ID, TableName = JW_Guides.TableName };
            /// <summary>
            /// 发包方合计
            /// </summary>
            public static List<string> UnionColumns = new List<string>() { "XZROW", "XBMJ", "ZYZPMJ", "SUM(HDDJNZBM)", "SUM(HDDJ3ZBM)", "DKDJ" };
            /// <summary>
            /// 发包方合计
            /// </summary>
            public static List<string> ReportColumns = new List<string>() { "HDDJNZBM", "HDDJ3ZBM", "YSDWMJ", "JBNTMJ", "ZQTBMJ" };
        }

        /// <summary>
        /// 线要素图层
        /// </summary>
        public partial class Links
        {
            /// <summary>
            /// 默认排序规则
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
            /// <summary>
            /// 显示字段
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>() { 
                new SqlColumn { ColumnName = IJW_Guides.ID, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.Treeid, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GUIDEID, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.id, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZIP, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.Tmh, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.Dll, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DHCS, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JGDM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCJ2000, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCS2000, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.MapType, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YSDWMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JBNTMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZQTBMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.TBMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.EDITDATE, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XMMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ADMINISTRVDIVISION, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YSDWQCBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YSDWMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HjzpMc, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.TBXZ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.BACH, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HDDJNZBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HDDJ3ZBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.NFCS, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.TXHFBSW, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CITYMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XZROW, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.RZROW, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZYZPMJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCDWQCBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.JCDWMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YGDWQCBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.YGDWMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GDMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZDMC, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GDCBDKBM, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DKDJ, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XBR1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.XB1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWQCBM5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.GZDWMC5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CAC5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.HTCTRQ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQQ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQX5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQZ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBFS5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQQ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQX5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DBJZQZ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBLB5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBJYQSMJ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CBQBLX5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CZR1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJZL1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJH1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.SJTZZ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZHYB1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZGDH1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZYDH1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZYJ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZ1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZLXRSZQHP1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZWTDLRXM1, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CZR2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJZL2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJH2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.SJTZZ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZHYB2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZGDH2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZYDH2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZYJ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZ2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZLXRSZQHP2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZWTDLRXM2, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CZR3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJZL3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJH3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.SJTZZ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZHYB3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZGDH3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZYDH3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZYJ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZ3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZLXRSZQHP3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZWTDLRXM3, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CZR4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJZL4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJH4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.SJTZZ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZHYB4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZGDH4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZYDH4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZYJ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZ4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZLXRSZQHP4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZWTDLRXM4, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CZR5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJZL5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.ZJH5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.SJTZZ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZHYB5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZGDH5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZYDH5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZYJ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZDZ5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZLXRSZQHP5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.LXDZWTDLRXM5, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.DKYT, TableName = JW_Guides.TableName },
                new SqlColumn { ColumnName = IJW_Guides.CREATETIME, TableName = JW_Guides.TableName }
            };
            /// <summary>
            /// 图斑序号字段
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn { ColumnName = IJW_Guides.ID, TableName = JW_Guides.TableName };
            /// <summary>
            /// 发包方合计
            /// </summary>
            public static List<string> UnionColumns = new List<string>() { "XZROW", "XBMJ", "ZYZPMJ", "SUM(HDDJNZBM)", "SUM(HDDJ3ZBM)", "DKDJ" };
            /// <summary>
            /// 发包方合计
            /// </summary>
            public static List<string> ReportColumns = new List<string>() { "HDDJNZBM", "HDDJ3ZBM", "YSDWMJ", "JBNTMJ", "ZQTBMJ" };
        }
    }
}
