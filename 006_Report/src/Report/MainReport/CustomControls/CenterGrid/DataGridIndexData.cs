/*
 * Pairs a DBKey with a long index in one mutable record whose constructor only stores both values.
 */
using System;
using Report.Model.Common;
using Editor.Domain.Common;

namespace Report.MainReport.CustomControls.CenterGrid
{
    //dic:<INDEX,DATA>
    public class DataGridIndexData
    {
        public DBKey Key;
        public long Index;
        public DataGridIndexData(DBKey aKey, long aIndex)
        {
            Index = aIndex;
            Key = aKey;
        }
    }
}
