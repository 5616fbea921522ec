/*
 * Plain data holder for adding a creative: CreativeData carries the Creative, and three UUID and
 * ID pairs sit beside it, one for the item itself and one each labelled Plan and Group. The
 * properties only store and return values, with no checks and no change notification, so
 * CreativeData stays null and every number stays zero until set.
 */
using Privonex.shenmaapi.Model;

namespace Editor.Domain.Common
{
    public class TemplateUploadAdd
    {
        private Creative _creativeData;

        public Creative CreativeData
        {
            get { return _creativeData; }
            set
            {
                _creativeData = value;
            }
        }

        /// <summary>
        /// Nothing ties UUID to ID; each value of every pair is set on its own, and either may be
        /// left at zero.
        /// </summary>
        private long _uuid;

        public long UUID
        {
            get { return _uuid; }
            set
            {
                _uuid = value;
            }
        }
        private long _ID;

        public long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
            }
        }
        private long _planUUID;

        public long PlanUUID
        {
            get { return _planUUID; }
            set
            {
                _planUUID = value;
            }
        }
        private long _planID;

        public long PlanID
        {
            get { return _planID; }
            set
            {
                _planID = value;
            }
        }
        private long _groupUUID;

        public long GroupUUID
        {
            get { return _groupUUID; }
            set
            {
                _groupUUID = value;
            }
        }
        private long _groupID;

        public long GroupID
        {
            get { return _groupID; }
            set
            {
                _groupID = value;
            }
        }
    }
}
