using System.Collections.Generic;
using App.Content;

namespace SeniorTemplateSync
{
    /// <summary>
    /// One row of a template file, queued from the reader to the saving thread: the file kind, the
    /// mapped cells (title, field name, data) and, for a secondary file, the row's level.
    /// </summary>
    internal class RecordSource
    {
        private ConfigKey key;
        private List<ContentItem> fields;
        private int level;

        public ConfigKey GetKey()
        {
            return key;
        }

        public void SetKey(ConfigKey value)
        {
            key = value;
        }

        public List<ContentItem> GetFields()
        {
            return fields;
        }

        public void SetFields(List<ContentItem> value)
        {
            fields = value;
        }

        public int GetDataType()
        {
            return level;
        }

        public void SetLevel(int value)
        {
            level = value;
        }

        /// <summary>
        /// Called once the row is saved: its cells are let go.
        /// </summary>
        public void Complete()
        {
            if (fields != null)
            {
                fields.Clear();
            }
        }
    }
}
