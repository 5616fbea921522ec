using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;

namespace Editor.BLL.EditorDB
{
    public partial class BWindows
    {
        /// <summary>
        /// 增加追踪参数 (the call of the batch tracking commands): .4's AddTrackPara is another product's
        /// (SqlMaker, MWindows.C_* columns) and stays under its #if; over TrackParaEdit, on the four link
        /// addresses that DelTrackPara (.5) clears.
        /// </summary>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            return TrackParaEdit.Run(aCommand, aKey, aUUIDs, JW_Windows.TableName, EDataType.Windows, new string[] { CWindows.Url1, CWindows.Url2, CWindows.Url3, CWindows.Url4 }, true);
        }
    }
}
