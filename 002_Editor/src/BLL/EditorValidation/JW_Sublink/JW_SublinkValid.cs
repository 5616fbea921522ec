using System.Collections.Generic;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorValidation.JW_Sublink
{
    /// <summary>
    /// 子链接的列验证 (BSublink.ToValid's Desc and Repeat checks). The codes are numbered here,
    /// as CommonValidate's: the first commit holds neither the numbers nor their texts.
    /// </summary>
    public static class JW_SublinkValid
    {
        /// <summary>
        /// 描述不能为空
        /// </summary>
        public const long DescRequiredError = 9902111;

        /// <summary>
        /// 同一推广组下子链接重复
        /// </summary>
        public const long RepeatUniqueError = 9902112;

        /// <summary>
        /// 描述必填: an error when the description is empty.
        /// </summary>
        public static List<ValidResult> Desc_Required(DBKey aKey, MSublink aItem)
        {
            var results = new List<ValidResult>();
            if (string.IsNullOrEmpty(aItem.Desc))
            {
                ValidResult valid = ErrorManager.GetValidationResult(DescRequiredError);
                results.Add(new ValidResult { UUID = aItem.UUID, ColumnName = nameof(MSublink.Desc), IsError = true, ErrorCode = valid.ErrorCode, Message = valid.Message });
            }
            return results;
        }

        /// <summary>
        /// 重复唯一: an error when another sublink of the same group has the same repeat key.
        /// </summary>
        public static List<ValidResult> Repeat_Unique(DBKey aKey, MSublink aItem)
        {
            var results = new List<ValidResult>();
            var dal = DalFactory.EditorDB.Sublink;
            var wheres = new List<SqlWhere>()
            {
                dal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSublink.GroupUUID), aItem.GroupUUID),
                dal.GetWhereEqual(ESqlConnectionSign.And, nameof(MSublink.Repeat), aItem.Repeat)
            };
            List<MSublink> same = BSublink.GetList(aKey, wheres, null, null, new SqlColumn() { ColumnName = nameof(MSublink.UUID), TableName = MSublink.TableName }, new SqlColumn() { ColumnName = nameof(MSublink.Tag), TableName = MSublink.TableName });
            if (same != null && same.Exists(s => s.UUID != aItem.UUID && s.Tag != Domain.CommEnum.ETagType.Delete))
            {
                ValidResult valid = ErrorManager.GetValidationResult(RepeatUniqueError);
                results.Add(new ValidResult { UUID = aItem.UUID, ColumnName = nameof(MSublink.Repeat), IsError = true, ErrorCode = valid.ErrorCode, Message = valid.Message });
            }
            return results;
        }
    }
}
