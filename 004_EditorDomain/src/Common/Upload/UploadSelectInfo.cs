using System.Collections.Generic;
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.Upload
{
    /// <summary>
    /// 上传选择：要上传的数据类型及其UUID（为null时上传整个类型）
    /// </summary>
    public class UploadSelectInfo
    {
        public EDataType DataType { get; set; }

        public List<long> UUID { get; set; }
    }
}
