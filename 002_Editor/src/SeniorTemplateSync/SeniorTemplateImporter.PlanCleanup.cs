/*
 * Clears stored rows ahead of an import, one table per method, each as a single DELETE run on the
 * shared connection aConn through a DalFactory.EditorDB table accessor. Every method first reads
 * Owner.command.IsCancel and returns without touching the database if it is set, so a cancel stops
 * the methods that come after it but not a statement already sent. The plan-scoped methods build
 * their condition from Owner.selectInfo.PlanIDs. The first two methods pass no condition list at
 * all. Apart from aConn and the owner's fields, the methods share no state, so their order and
 * grouping are left to the caller.
 */
using System.Collections.Generic;
using System.Data.Common;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// 删除旧数据
        /// </summary>
        private sealed partial class CleanupContext
        {
            #region 计划-分组-关键词-创意
            //高级-专业功能-超级板式
            internal void DeleteSeniorSupremeGoods()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // The condition list here is null, so unlike the plan-scoped deletes below, this
                // command carries no PlanID condition from selectInfo. Which SeniorSupremeGoods
                // rows go is decided by how GetDeleteCommand treats a null list.
                DbCommand cmd = DalFactory.EditorDB.SeniorSupremeGoods.GetDeleteCommand(aConn, null);
                // The method returns void and makes no use of any result from this call, so the
                // caller gets no count of deleted rows.
                DalFactory.EditorDB.SeniorSupremeGoods.ExecuteNonQuery(cmd);
            }

            //否定词设置
            internal void DeleteNegativeWords()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // As in DeleteSeniorSupremeGoods, a null condition list is passed, so this method
                // does not narrow the negative-word rows to the selected plans.
                DbCommand cmd = DalFactory.EditorDB.NegativeWord.GetDeleteCommand(aConn, null);
                // An exception thrown here is not caught in this method and goes to the caller.
                // Any cleanup the caller would run after this step is then skipped unless the
                // caller handles it.
                DalFactory.EditorDB.NegativeWord.ExecuteNonQuery(cmd);
            }

            //计划
            internal void DeletePlans()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Plans match on their own "Id" column. Every child table below matches on
                // "PlanID" instead. The condition is built with ESqlConnectionSign.And against the
                // same selectInfo.PlanIDs list, so all tables select rows by plan in the same way.
                // Changing the sign or the list here without doing the same in the child deletes
                // would leave child rows out of step with their plans.
                DbCommand cmd = DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Plan.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "Id", this.Owner.selectInfo.PlanIDs)});
                // After this runs, selectInfo.PlanIDs is still unchanged, because nothing here
                // modifies it. The child deletes read their IDs from that list and not from the
                // Plan table, so they still find their rows by PlanID even if they run after the
                // plans are gone.
                DalFactory.EditorDB.Plan.ExecuteNonQuery(cmd);
            }

            //分组
            internal void DeleteGroups()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Groups are selected by their parent "PlanID" and the same sign and list as
                // DeletePlans. That way a group goes together with its plan and does not rely on
                // the database to cascade. Each method runs its own command on aConn, so the
                // caller decides the order and whether they share one transaction.
                DbCommand cmd = DalFactory.EditorDB.Group.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Group.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Example: with PlanIDs holding 7 and 9, the condition covers groups whose PlanID
                // is 7 or 9, and a group under plan 8 is left alone.
                DalFactory.EditorDB.Group.ExecuteNonQuery(cmd);
            }

            //关键词
            internal void DeleteKeywords()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Keywords are matched directly on "PlanID", not through their group. This needs
                // a Plan_Id on every keyword row; a keyword without one is not matched by this
                // condition.
                DbCommand cmd = DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Keyword.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // The match uses the keyword's own PlanID column and does not join through groups.
                // This method therefore gives the same result whether it runs before or after
                // DeleteGroups.
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(cmd);
            }

            //创意
            internal void DeleteIdeas()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Ideas follow the same rule as keywords. The idea row's PlanID column is tested
                // against selectInfo.PlanIDs, so an idea goes with its plan whichever group it sat
                // under.
                DbCommand cmd = DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Idea.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // The IsCancel check above happens only before the command is built. Once this
                // call starts, a cancel request does not interrupt it.
                DalFactory.EditorDB.Idea.ExecuteNonQuery(cmd);
            }
            #endregion


            #region 物料
            //物料 移动设备创意
            internal void DeleteAndroid2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Each material table is cleared by one DELETE built from the same "PlanID"
                // condition as the other plan-scoped deletes. A new material table needs a
                // matching method here, or its old rows stay behind when fresh data is written.
                DbCommand cmd = DalFactory.EditorDB.Android.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Android.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Android and Ios rows are cleared by separate methods, DeleteAndroid2 and
                // DeleteIos2. A caller that skips one of them leaves that table's rows in place.
                DalFactory.EditorDB.Android.ExecuteNonQuery(cmd);
            }

            //物料 移动设备创意
            internal void DeleteIos2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // The same accessor builds both the condition and the command, so the "PlanID"
                // column name given here has to exist on the Ios table for the statement to run.
                DbCommand cmd = DalFactory.EditorDB.Ios.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Ios.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Same single-statement execution as the other deletes. Nothing is retried if it
                // fails.
                DalFactory.EditorDB.Ios.ExecuteNonQuery(cmd);
            }

            //物料 电话
            internal void DeletePhone2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Phone rows are matched by PlanID alone. No other field of selectInfo takes part
                // in this condition.
                DbCommand cmd = DalFactory.EditorDB.Phone.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Phone.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Runs on aConn like every other method here. Whether it shares a transaction with
                // them depends on how the caller set up that connection.
                DalFactory.EditorDB.Phone.ExecuteNonQuery(cmd);
            }

            //物料 附加链接
            internal void DeleteSublinks()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same "PlanID" condition and list as the other material deletes.
                DbCommand cmd = DalFactory.EditorDB.Sublink.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Sublink.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.Sublink.ExecuteNonQuery(cmd);
            }

            //物料 高亮字 
            internal void DeleteHighlights()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // The condition is built afresh on each call from the current contents of
                // selectInfo.PlanIDs. If the list changed between calls, different tables would be
                // cleared for different sets of plans.
                DbCommand cmd = DalFactory.EditorDB.Highlight.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.Highlight.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Runs at once, before the method returns. Nothing is queued or batched with the
                // other material deletes.
                DalFactory.EditorDB.Highlight.ExecuteNonQuery(cmd);
            }

            //物料 高级配图 
            internal void DeleteSeniorCss2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // SeniorCss, like the other Senior* materials below, is matched on PlanID and not
                // on an idea or group key. Clearing it therefore does not depend on DeleteIdeas
                // having run first.
                DbCommand cmd = DalFactory.EditorDB.SeniorCss.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorCss.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorCss.ExecuteNonQuery(cmd);
            }

            //物料 高级配图--移动版--通用型配图
            internal void DeleteSeniorAndroid2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // DeleteSeniorAndroid2 and DeleteSeniorAndroidMulti2 each clear only their own
                // table, so both must be called to empty both tables for the selected plans.
                DbCommand cmd = DalFactory.EditorDB.SeniorAndroid.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorAndroid.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(cmd);
            }

            //物料 高级配图-点击跳转图片链接地址
            internal void DeleteSeniorImgLink2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same PlanID condition as the sibling material deletes, against the SeniorImgLink
                // accessor.
                DbCommand cmd = DalFactory.EditorDB.SeniorImgLink.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorImgLink.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorImgLink.ExecuteNonQuery(cmd);
            }

            //物料 高级配图-收藏夹推广-图文创意样式图
            internal void DeleteSeniorGolden2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same plan-scoped condition, against SeniorGolden. Rows of plans outside the list
                // are not in the condition.
                DbCommand cmd = DalFactory.EditorDB.SeniorGolden.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorGolden.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorGolden.ExecuteNonQuery(cmd);
            }

            //物料 高级配图-移动版-通用型配图上层图片
            internal void DeleteSeniorAndroidMulti2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // The second half of the pair begun by DeleteSeniorAndroid2. It uses its own
                // accessor and the same PlanIDs list.
                DbCommand cmd = DalFactory.EditorDB.SeniorAndroidMulti.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorAndroidMulti.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorAndroidMulti.ExecuteNonQuery(cmd);
            }

            // 高级版位
            internal void DeleteSeniorBooth2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // SeniorBooth rows are selected by the same And-joined PlanID condition as the
                // other methods in this region.
                DbCommand cmd = DalFactory.EditorDB.SeniorBooth.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorBooth.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorBooth.ExecuteNonQuery(cmd);
            }

            // 高级页头
            internal void DeleteSeniorBanner2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same pattern: the IsCancel guard, then one plan-scoped DELETE on aConn for
                // SeniorBanner.
                DbCommand cmd = DalFactory.EditorDB.SeniorBanner.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorBanner.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorBanner.ExecuteNonQuery(cmd);
            }

            // 高级预约表单
            internal void DeleteSeniorBooking2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // SeniorBooking is cleared by PlanID like the other materials. Its rows are not
                // matched through ideas or groups.
                DbCommand cmd = DalFactory.EditorDB.SeniorBooking.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorBooking.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorBooking.ExecuteNonQuery(cmd);
            }

            // 高级产品详情
            internal void DeleteSeniorDetail2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // SeniorDetail follows the same plan-scoped delete as its siblings.
                DbCommand cmd = DalFactory.EditorDB.SeniorDetail.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorDetail.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorDetail.ExecuteNonQuery(cmd);
            }

            // 高级组件创意-程序化-iOS系统创意
            internal void DeleteSeniorIos2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // DeleteSeniorIos2 and DeleteSeniorIosMulti2 split their rows across two tables,
                // the same way the Android pair does.
                DbCommand cmd = DalFactory.EditorDB.SeniorIos.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorIos.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorIos.ExecuteNonQuery(cmd);
            }

            /// <summary>
            /// Pairs with DeleteSeniorIos2 the way DeleteSeniorAndroidMulti2 pairs with
            /// DeleteSeniorAndroid2. It has the same IsCancel guard and the same PlanID condition,
            /// against the SeniorIosMulti accessor.
            /// </summary>
            internal void DeleteSeniorIosMulti2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                DbCommand cmd = DalFactory.EditorDB.SeniorIosMulti.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorIosMulti.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Executes at once on aConn. The method returns nothing, so a skipped run after a
                // cancel and a completed delete look alike to the caller.
                DalFactory.EditorDB.SeniorIosMulti.ExecuteNonQuery(cmd);
            }

            // 高级来访猎手
            internal void DeleteSeniorHunter2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // SeniorHunter rows are cleared by the same PlanID condition as the rest of this
                // region.
                DbCommand cmd = DalFactory.EditorDB.SeniorHunter.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorHunter.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorHunter.ExecuteNonQuery(cmd);
            }

            // 高级行业化高级样式
            internal void DeleteSeniorIndustryAdvancedStyle2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same plan-scoped delete, against SeniorIndustryAdvancedStyle. The column name
                // "PlanID" is passed as a literal string and must match that table.
                DbCommand cmd = DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorIndustryAdvancedStyle.ExecuteNonQuery(cmd);
            }

            // 高级口碑无界画-口碑无界画_全景无界画样式
            internal void DeleteSeniorPanorama2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // SeniorPanorama, SeniorHolography, SeniorCard and SeniorHotspotGuide each have
                // their own method. Each one must be called for its table to be cleared.
                DbCommand cmd = DalFactory.EditorDB.SeniorPanorama.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorPanorama.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorPanorama.ExecuteNonQuery(cmd);
            }

            // 高级口碑无界画-全息海报样式
            internal void DeleteSeniorHolography2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same plan-scoped condition, against SeniorHolography.
                DbCommand cmd = DalFactory.EditorDB.SeniorHolography.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorHolography.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(cmd);
            }

            // 高级口碑无界画-首焦流媒体卡样式
            internal void DeleteSeniorCard2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Same plan-scoped condition, against SeniorCard.
                DbCommand cmd = DalFactory.EditorDB.SeniorCard.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorCard.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                DalFactory.EditorDB.SeniorCard.ExecuteNonQuery(cmd);
            }

            // 高级口碑无界画-首焦热点引导样式
            internal void DeleteSeniorHotspotGuide2()
            {
                //取消
                if (this.Owner.command.IsCancel) return;

                // Last delete in the material region. It uses the same guard and the same PlanID
                // condition as every other plan-scoped method here.
                DbCommand cmd = DalFactory.EditorDB.SeniorHotspotGuide.GetDeleteCommand(aConn, new List<SqlWhere> { 
                DalFactory.EditorDB.SeniorHotspotGuide.GetWhereContain(Editor.Domain.SQL.Enum.ESqlConnectionSign.And, "PlanID", this.Owner.selectInfo.PlanIDs)});
                // Like every method in this class, it returns nothing. A caller that needs to know
                // whether the cleanup finished must read IsCancel itself.
                DalFactory.EditorDB.SeniorHotspotGuide.ExecuteNonQuery(cmd);
            }
            #endregion
        }
    }
}
