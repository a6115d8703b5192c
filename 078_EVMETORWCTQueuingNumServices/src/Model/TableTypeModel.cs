/*
 * Describes one table type by name, number and title, with integer bounds and a queue count;
 * nothing checks that MinPreson stays at or below MaxPreson.
 */
namespace EVMETOR.WCTQueuingNumServices.Model
{
    public class TableTypeModel
    {
        public string TableTypeName { get; set; }

        public string TableTypeNo { get; set; }

        public string TableTypePreson { get; set; }

        public int MinPreson { get; set; }

        public int MaxPreson { get; set; }

        public int TableTypeQueuingCount { get; set; }

        public string GoodsNoTitle { get; set; }
    }
}
