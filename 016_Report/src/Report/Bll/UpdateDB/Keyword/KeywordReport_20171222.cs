/*
 * Returns two MySQL statements in a fixed order that add a word_type column after del_st in
 * customization_keyword and then clear any NULL values in it.
 */
using System.Collections.Generic;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.Bll.UpdateDB.Keyword
{
    /// <summary>
    /// 增加关键词字段
    /// </summary>
    public class KeywordReport_20171222 : IUpdateCommand
    {
        public List<string> GetCommand(DBKey aKey)
        {
            try
            {
                List<string> aList = new List<string>();

                //----增加关键词词性======
                string sql1 = @"ALTER TABLE `customization_keyword` ADD COLUMN `word_type`  varchar(100) NOT NULL DEFAULT '' AFTER `del_st`;";
                // This must follow sql1 because it reads the new column. Any word_type still NULL
                // becomes an empty string, which matches the column's NOT NULL rule.
                string sql2 = @"update customization_keyword set word_type='' where word_type is NULL";

                aList.Add(sql1);
                aList.Add(sql2);

                return aList;
            }
            catch (System.Exception ex)
            {
                Report.Bll.Log.BllLog.Bll.Print.Error(ex);
                return null;
            }
        }
    }
}
