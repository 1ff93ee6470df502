/*
 * A single field with a description and a FieldTypeDTO; the type's prefix put before the key forms
 * the field's merge tag.
 */
using MYLetterPlugin.Common.Data;

namespace MYLetterPlugin.Common.Data
{
    public class FieldDTO : DTO
    {
        private string description;
        private FieldTypeDTO fieldType;

        public override string DisplayName
        {
            get
            {
                return Title;
            }
        }

        public string Tooltip
        {
            get
            {
                // Parts are separated by \n, and a null description shows as empty text.
                return "Key: " + key + "\nTitle: " + title + "\nDescription: " + description;
            }
        }
        public string MergeFieldTag
        {
            get
            {
                // For prefix "p_" and key "city" this gives "p_city"; a field built without a
                // FieldType throws here.
                return FieldType.Prefix + Key;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
        }
        public FieldTypeDTO FieldType
        {
            get
            {
                return fieldType;
            }
        }

        public FieldDTO(string key, string title, string description, FieldTypeDTO fieldType) : base(key, title)
        {
            this.key = key;
            this.title = title;
            this.description = description;
            this.fieldType = fieldType;
        }
    }
}
