/*
 * Holds an ETemplateType together with an ETempPicName value in one plain settable object.
 */
using Editor.Domain.CommEnum;
using System;

namespace Editor.Domain.Common
{
    public class MTempImageModel
    {
        public ETemplateType Type { get; set; }

        public ETempPicName ParaName { get; set; }
    }
}
