/*
 * A field type with a key, a title and the prefix that FieldDTO puts before a field key, compared
 * by value over those three.
 */
namespace MYLetterPlugin.Common.Data
{
    public class FieldTypeDTO : DTO
    {
        private string prefix;

        public FieldTypeDTO(string key, string title, string prefix) : base(key, title)
        {
            this.prefix = prefix;
        }

        public override string DisplayName
        {
            get
            {
                return Title;
            }
        }

        public string Prefix
        {
            get
            {
                return prefix;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is FieldTypeDTO)
            {
                FieldTypeDTO other = (FieldTypeDTO)obj;
                return other.Key == Key && other.Title == Title && other.prefix == prefix;
            }
            return false;
        }

        /// <summary>
        /// Uses the same three fields as Equals, so equal instances hash alike. It starts at 91 and
        /// multiplies by 7 before adding each next hash, wrapping on overflow; all three fields
        /// must be non-null.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode;
            unchecked
            {
                hashCode = (13 * 7);
                hashCode += key.GetHashCode();
                hashCode = hashCode * 7 + title.GetHashCode();
                hashCode = hashCode * 7 + prefix.GetHashCode();
            }
            return hashCode;
        }

    }
}
