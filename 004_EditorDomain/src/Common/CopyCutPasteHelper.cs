/*
 * Keeps a single process-wide record of the last copy or cut selection (operation, data type, key
 * and index list) in a static field. SetData replaces that record, Clear resets it, and GetModel
 * returns a separate model filled from its fields. Errors are logged and not rethrown, so callers
 * never see an exception.
 */
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using System;
using System.Collections.Generic;
 
using System.Runtime.CompilerServices;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 复制剪切助手
    /// </summary>
    public class CopyCutPasteHelper
    {
        /// <summary>
        /// This is the helper's only state. Clear swaps in a fresh instance instead of emptying
        /// this one.
        /// </summary>
        private static CopyCutPasteModel copycutpaste = new CopyCutPasteModel();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Clear()
        {
            try
            {
                copycutpaste = new CopyCutPasteModel();
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }
        
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="aType">操作类型</param>
        /// <param name="aDataType">数据类型</param>
        /// <param name="aKey">数据键</param>
        /// <param name="aIndex">数据索引</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetData(CopyCutPasteType aType, EDataType aDataType, DBKey aKey, List<long> aIndex)
        {
            try
            {
                // Clearing first means the stored index list holds only aIndex, with no indices
                // left over from an earlier selection.
                Clear();
                copycutpaste.EditType = aType;
                copycutpaste.DataType = aDataType;
                copycutpaste.Key = aKey;
                // If aIndex is null, AddRange throws and the error is logged. The three fields
                // above stay set, and the index list stays empty.
                copycutpaste.Indexs.AddRange(aIndex);
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取数据模型
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CopyCutPasteModel GetModel()
        {
            CopyCutPasteModel copycutpaste1 = new CopyCutPasteModel();

            try
            {
                copycutpaste1.DataType = copycutpaste.DataType;
                copycutpaste1.EditType = copycutpaste.EditType;
                // A new list is filled here, so changes the caller makes to the returned Indexs do
                // not reach the stored selection.
                copycutpaste1.Indexs.AddRange(copycutpaste.Indexs);
                copycutpaste1.Key = copycutpaste.Key;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            }

            return copycutpaste1;
        }
    }
}
