/**
 * 文件名：DataGridConfig.cs
 * 文件功能描述： 平台和客户端编辑配置
 */

using System.Collections.Generic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;

namespace Editor.Domain.Config
{

    /// <summary>
    /// 平台和客户端编辑配置
    /// 为窗口，下级等编辑配置 默认排序、初始展示、关联查询、报表配置等
    /// </summary>
    public partial class DataGridConfig
    {
        /// <summary>
        /// 窗口编辑配置
        /// </summary>
        public class Windows
        {
            /// <summary>
            /// 窗口表默认排序
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
            /// <summary>
            /// 平台 默认展示的列
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>()
            {
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Google_Code,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Name,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.MVP_TemplateCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Rename,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.PC_TemplateCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Remark,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Mobile_ListXmlCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Mobile_HandleXmlCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.PC_DefaultViewXmlCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.App_ListXmlCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.API_Name,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.API_CodeFirstType,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.API_CodeSecondType,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Style_HandleMode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Purpose,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.TreeTableColumnId,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.TreeTableColumnText,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.TreeTableColumnParentId,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.TreeTableColumnLevel,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Icon_Code,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.IsBuildIn,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Help_MD_Path,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.ToolTip_MD_Path,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Mobile_IconCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Mobile_ListXmlExtendCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Mobile_HandleXmlExtendCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.MVP_ViewCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.MVP_PresenterCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.MVP_ExtendCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Style_GridColumnHandleCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Style_ConditionHandleCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.Style_ButtonHandleCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.PC_DefaultStyleXamlCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.PC_DefaultViewStyleXamlCode,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.TableName,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.IsLinksFilter,TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(10842),TableName=EditorDB.JW_Windows.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(5124),TableName=EditorDB.JW_Windows.TableName}
            };
            /// <summary>
            /// 关键的索引列
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn
            {
                ColumnName = EditorDB.JW_Windows.Google_Code,
                TableName = EditorDB.JW_Windows.TableName
            };
            /// <summary>
            /// 关联查询带出的表
            /// </summary>
            public static List<string> UnionColumns = new List<string>()
            {
                EditorDB.JW_WindowsSchema.Windows.CreateTime,
                EditorDB.JW_WindowsSchema.Windows.Creator,
                EditorDB.JW_WindowsSchema.Windows.LastModifyTime,
                EditorDB.JW_WindowsSchema.Windows.LastModifier,
                EditorDB.JW_WindowsSchema.Windows.LastModifyCause,
                EditorDB.JW_WindowsSchema.Windows.Flag
            };
            /// <summary>
            /// 报表编辑的展示配置
            /// </summary>
            public static List<string> ReportColumns = new List<string>()
            {
                EditorDB.JW_WindowsSchema.Windows.Code,
                EditorDB.JW_WindowsSchema.Windows.Name,
                EditorDB.JW_WindowsSchema.Windows.Rename,
                EditorDB.JW_WindowsSchema.Windows.IsBuildIn,
                EditorDB.JW_WindowsSchema.Windows.Purpose
            };
        }

        /// <summary>
        /// 手机短链接编辑配置
        /// </summary>
        public class MobileShortSublinks
        {
            /// <summary>
            /// 短连接表默认排序
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
            /// <summary>
            /// 展示的列
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>()
            {
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Google_Code,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Name,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.MVP_TemplateCode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Rename,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.PC_TemplateCode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Remark,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Mobile_ListXmlCode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Mobile_HandleXmlCode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.PC_DefaultViewXmlCode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.App_ListXmlCode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.API_Name,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.API_CodeFirstType,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.API_CodeSecondType,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Style_HandleMode,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Purpose,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.TreeTableColumnId,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.TreeTableColumnText,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.TreeTableColumnParentId,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.TreeTableColumnLevel,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Icon_Code,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.IsBuildIn,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_MobileShortSublinks.Help_MD_Path,TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12542),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12576),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12640),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12674),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12738),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12772),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12836),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12870),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12934),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(12968),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13032),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13066),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13130),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13164),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13228),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13262),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13326),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13360),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13428),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(13466),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(10842),TableName=EditorDB.JW_MobileShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(5124),TableName=EditorDB.JW_MobileShortSublinks.TableName}
            };
            /// <summary>
            /// 关键的索引列
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn
            {
                ColumnName = EditorDB.JW_MobileShortSublinks.Google_Code,
                TableName = EditorDB.JW_MobileShortSublinks.TableName
            };
            /// <summary>
            /// 关联查询带出的表
            /// </summary>
            public static List<string> UnionColumns = new List<string>()
            {
                EditorDB.JW_WindowsSchema.Windows.CreateTime,
                EditorDB.JW_WindowsSchema.Windows.Creator,
                EditorDB.JW_WindowsSchema.Windows.LastModifyTime,
                EditorDB.JW_WindowsSchema.Windows.LastModifier,
                EditorDB.JW_WindowsSchema.Windows.LastModifyCause,
                EditorDB.JW_WindowsSchema.Windows.Flag
            };
            /// <summary>
            /// 报表编辑的展示配置
            /// </summary>
            public static List<string> ReportColumns = new List<string>()
            {
                EditorDB.JW_WindowsSchema.Windows.Code,
                EditorDB.JW_WindowsSchema.Windows.Name,
                EditorDB.JW_WindowsSchema.Windows.Rename,
                EditorDB.JW_WindowsSchema.Windows.IsBuildIn,
                EditorDB.JW_WindowsSchema.Windows.Purpose
            };
        }

        /// <summary>
        /// 电脑短链接编辑配置
        /// </summary>
        public partial class PCShortSublinks
        {
            /// <summary>
            /// 短连接表默认排序
            /// </summary>
            public static List<SqlSort> DefaultSort = null;
            /// <summary>
            /// 展示的列
            /// </summary>
            public static List<SqlColumn> GridShowColumns = new List<SqlColumn>()
            {
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Google_Code,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Name,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.MVP_TemplateCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Rename,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.PC_TemplateCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Remark,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Mobile_ListXmlCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Mobile_HandleXmlCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.PC_DefaultViewXmlCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_Windows.App_ListXmlCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.API_Name,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.API_CodeFirstType,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.API_CodeSecondType,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Style_HandleMode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Purpose,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.TreeTableColumnId,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.TreeTableColumnText,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.TreeTableColumnParentId,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.TreeTableColumnLevel,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Icon_Code,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.IsBuildIn,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Help_MD_Path,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.ToolTip_MD_Path,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Mobile_IconCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Mobile_ListXmlExtendCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Mobile_HandleXmlExtendCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.MVP_ViewCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.MVP_PresenterCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.MVP_ExtendCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Style_GridColumnHandleCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Style_ConditionHandleCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.Style_ButtonHandleCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.PC_DefaultStyleXamlCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=EditorDB.JW_PCShortSublinks.PC_DefaultViewStyleXamlCode,TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(7768),TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(10842),TableName=EditorDB.JW_PCShortSublinks.TableName},
                new SqlColumn(){ColumnName=StringDecryptor.Decrypt(5124),TableName=EditorDB.JW_PCShortSublinks.TableName}
            };
            /// <summary>
            /// 关键的索引列
            /// </summary>
            public static SqlColumn IndexColumn = new SqlColumn
            {
                ColumnName = EditorDB.JW_PCShortSublinks.Google_Code,
                TableName = EditorDB.JW_PCShortSublinks.TableName
            };
            /// <summary>
            /// 关联查询带出的表
            /// </summary>
            public static List<string> UnionColumns = new List<string>()
            {
                EditorDB.JW_WindowsSchema.Windows.CreateTime,
                EditorDB.JW_WindowsSchema.Windows.Creator,
                EditorDB.JW_WindowsSchema.Windows.LastModifyTime,
                EditorDB.JW_WindowsSchema.Windows.LastModifier,
                EditorDB.JW_WindowsSchema.Windows.LastModifyCause,
                EditorDB.JW_WindowsSchema.Windows.Flag
            };
            /// <summary>
            /// 报表编辑的展示配置
            /// </summary>
            public static List<string> ReportColumns = new List<string>()
            {
                EditorDB.JW_WindowsSchema.Windows.Code,
                EditorDB.JW_WindowsSchema.Windows.Name,
                EditorDB.JW_WindowsSchema.Windows.Rename,
                EditorDB.JW_WindowsSchema.Windows.IsBuildIn,
                EditorDB.JW_WindowsSchema.Windows.Purpose
            };
        }
    }
}
