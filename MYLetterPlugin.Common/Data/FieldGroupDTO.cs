/*
 * A titled group of fields; Fields returns the same list object passed to the constructor, so
 * changes made through either reference are shared.
 */
using System.Collections.Generic;

namespace MYLetterPlugin.Common.Data
{
    public class FieldGroupDTO : DTO
    {
        private List<FieldDTO> fields;

        public FieldGroupDTO(string key, string title, List<FieldDTO> fields) : base(key, title)
        {
            this.fields = fields;
        }

        public List<FieldDTO> Fields
        {
            get
            {
                return fields;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Title;
            }
        }
    }
}
