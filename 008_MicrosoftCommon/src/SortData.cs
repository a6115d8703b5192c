/*
 * Describes one sort column: field, caption, direction and position.
 */
namespace Microsoft.Common
{
	public class SortData
	{
		public SortData()
		{
		}

		public string FieldName{get;set;}
		public string FieldCaption{get;set;}
		public bool IsDesc { get; set; }
		public string OrderIndex { get; set; }
	}
}
