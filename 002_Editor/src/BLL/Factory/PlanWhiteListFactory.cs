/*
 * Holds a static map, shared across the process, from a long key to a list of long values, and
 * offers static methods that take an account and a plan identifier. Each method wraps its body in
 * a try block that logs any exception under its own code and returns normally.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Pro.Common;
using App.Logging;

namespace Editor.BLL.Factory
{
    public class PlanWhiteListFactory
    {
        /// <summary>
        /// Being static, one map serves every caller for the life of the process.
        /// ConcurrentDictionary guards its own key operations, but the List values it holds have no
        /// locking of their own.
        /// </summary>
        private static ConcurrentDictionary<long, List<long>> mWhiteLists = new ConcurrentDictionary<long, List<long>>();
        public static void InitControl()
        {
        }



        public static void AddPlanUUID(long aAccountID, long aPlanUUID)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("bb4XqxisBeFI2cv0abmL", ex);
            }
        }

        public static void UploadWhitePlan(Int64 aAccount, Int64 aPlanID)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("aHDl2abVsht8j2", ex);
            }
        }

        public static void DelWhitePlan(Int64 aAccount, Int64 aPlanID)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("cxOo2rYN0RfHx", ex);
            }
        }
    }
}
