// Stand-in for the Alipay open-platform SDK (Aop.Api.Response), an outside SDK not served on
// NuGet: the Koubei order that the cloud pushes to 017 as JSON. Only the members 017 reads.
using System.Collections.Generic;
using Aop.Api.Domain;

namespace Aop.Api.Response
{
    public class KoubeiCateringOrderInfoQueryResponse
    {
        public string OrderId { get; set; }

        public string OrderTime { get; set; }

        public string TableTime { get; set; }

        public string Memo { get; set; }

        public string UserMobile { get; set; }

        public string DinnerType { get; set; }

        public string TakeNo { get; set; }

        public string BillAmount { get; set; }

        public string ServiceAmount { get; set; }

        public string TradeAmount { get; set; }

        public string PackingAmount { get; set; }

        public List<KbOrderPayChannel> PayChannels { get; set; }

        public List<KbOrderDishDetail> DishDetails { get; set; }
    }
}
