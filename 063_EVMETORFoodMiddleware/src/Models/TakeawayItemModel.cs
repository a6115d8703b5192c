/*
 * Holds one dish as flat strings: its own id, name and spec, origin SKU and SPU ids, the
 * tp_-prefixed counterparts, and action and dishState; every id is kept as text.
 */
namespace EVMETOR.Food.Middleware.Models
{
    public class TakeawayItemModel
    {
        public string id { get; set; }

        public string name { get; set; }

        public string spec_id { get; set; }

        public string origin_sku_id { get; set; }

        public string origin_spu_id { get; set; }

        public string spec_name { get; set; }

        public string tp_id { get; set; }

        public string tp_dishname { get; set; }

        public string tp_spec_name { get; set; }


        public string action { get; set; }

        public string dishState { get; set; }
    }
}
