/*
 * Turns a QSO record into a flat tag string and back again. Reflection over the public fields of
 * VariablesQSORecord gives both directions the same field set in the same order. Each field is
 * written as <name>value</name>. ParseStringRecord uses ReadTag to pull each value back out and
 * converts it to the field's type with the invariant culture.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace ZalleDor
{
    public static class NetworkLogging
    {
        public static bool TCPNetworkLogging = false;
        public static bool TCPNetworkClient = false;

        /// <summary>
        /// Carriage returns and line feeds in a value become spaces, so a multi-line comment field
        /// is sent as a single line.
        /// </summary>
        public static string CreateStringRecord(VariablesQSORecord record)
        {
            string text = "";
            foreach (FieldInfo field in typeof(VariablesQSORecord).GetFields())
            {
                string value = Convert.ToString(field.GetValue(record), CultureInfo.InvariantCulture);
                text = text + "<" + field.Name + ">" + value.Replace("\r", " ").Replace("\n", " ") + "</" + field.Name + ">";
            }
            return text;
        }

        public static VariablesQSORecord ParseStringRecord(string text)
        {
            VariablesQSORecord record = new VariablesQSORecord();
            foreach (FieldInfo field in typeof(VariablesQSORecord).GetFields())
            {
                // A missing tag gives "". That stays "" for string fields, but Convert.ChangeType
                // throws FormatException when converting "" to fldPrimaryKey or fldPoints.
                field.SetValue(record, Convert.ChangeType(ReadTag(text, field.Name), field.FieldType, CultureInfo.InvariantCulture));
            }
            return record;
        }

        /// <summary>
        /// Finds the first &lt;tag&gt; and returns the text up to the next &lt;/tag&gt;. Without an
        /// opening tag it returns "", and without a closing tag it returns the rest of the string.
        /// Example: ReadTag("&lt;BAND&gt;20&lt;/BAND&gt;", "BAND") starts at 0 + 4 + 2 = 6 and
        /// returns "20".
        /// </summary>
        public static string ReadTag(string text, string tag)
        {
            int start = text.IndexOf("<" + tag + ">");
            if (start < 0) return "";
            start = start + tag.Length + 2;
            int end = text.IndexOf("</" + tag + ">", start);
            return end < 0 ? text.Substring(start) : text.Substring(start, end - start);
        }
    }
}
