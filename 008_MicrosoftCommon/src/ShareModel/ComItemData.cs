/*
 * Plain item record with text, value, data type, a checked flag held as a string, and an untyped
 * tag.
 */
namespace Microsoft.Common.ShareModel
{
    public class ComItemData
    {
        public string Text { get; set; }

        public string Value { get; set; }

        public string DataType { get; set; }

        public string Checked { get; set; }

        public object Tag { get; set; }
    }
}
