/*
 * Base for the data objects, with a key and title set at construction and a DisplayName that
 * subclasses may override. It also offers a list formatter used in log messages and an ordering by
 * DisplayName.
 */
using System;
using System.Collections.Generic;


namespace MYLetterPlugin.Common.Data
{
    public class DTO : IComparable<DTO>
    {
        protected string key;
        protected string title;
     
        public string Title
        {
            get
            {
                return title;
            }
        }
        public string Key
        {
            get
            {
                return key;
            }
        }

        public virtual string DisplayName
        {
            get
            {
                return Title;
            }
        }

        public DTO(string key, string title)
        {
            this.key = key;
            this.title = title;
        }

        public override string ToString()
        {
            return "[Key: " + Key + ", Title: " + Title + "]";
        }

        /// <summary>
        /// Example: two items give " [Key: a, Title: A], [Key: b, Title: B]", with a leading space;
        /// a null list gives an empty string.
        /// </summary>
        public static string ListToString<T>(List<T> list)
        {
            string listString = "";
            if (list != null)
            {
                list.ForEach(x => listString += " " + x + ",");
                listString = listString.TrimEnd(',');
            }
            return listString;
        }

        // COMPARE
        public int CompareTo(DTO other)
        {
            // A null other sorts after this object; otherwise the order follows DisplayName,
            // ignoring case under the current culture.
            if (other == null)
                return -1;
            return String.Compare(this.DisplayName, other.DisplayName, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
