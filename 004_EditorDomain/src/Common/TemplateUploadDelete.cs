/*
 * Plain data holder for deleting a creative template, with the same UUID and ID pairs as the add
 * and update holders for the item, Plan and Group. It carries no Creative payload, only the
 * creativeTemplateId number. Every property just stores and returns its value, with no checks or
 * notification.
 */
namespace Editor.Domain.Common
{
    public class TemplateUploadDelete
    {
        /// <summary>
        /// Stays zero until set, and nothing here checks its value before it is passed on.
        /// </summary>
        private long _creativeTemplateId;

        public long creativeTemplateId
        {
            get { return _creativeTemplateId; }
            set { _creativeTemplateId = value; }
        }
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
