/*
 * Numeric kinds of pushed data, stored as plain ints by PushService and RabbitClientArgs. Several
 * later names are aliases that share the value of an earlier member and compare equal to it; for
 * example, DishStockMsg equals ItemQty, which is 11.
 */
using System.Collections.Generic;

namespace RabbitQMClient
{
   public enum PushDataType
    {
        Item=0,
        AllItem = 1,
        PromotionItem = 2,
        MobileOrder = 3,
        MeituanOrder = 4,
        ItemDetail = 5,
        OperatorPwd = 6,
        Member = 7,
        MemberCategory = 8,
        ELM = 9,
        RpcWct3=10,
        ItemQty=11,
        ServerOrder=12,
        TakeawayOrder=13,
        WmOrder=14,
        Queue=15, //队列推送
        RpcWct4=16, //rabbitmq rpc 不用Rabbit自带方法

        Wct4=17,
        PullLog=18,

        RpcWmOrder4=19,
        WmOrder4=20,
        WmSXMTOrder=21, //增量盛享卖提订单
        BadComment = 22,
        PushRpcMsg = 23, //RPC推送的基类默认类型
        /// <summary>
        /// These aliases add no new values; only TableBillSyncMsg and TableBillMessageChange extend
        /// the range, to 24 and 25.
        /// </summary>
        OperatorMessage = OperatorPwd,
        OperatorPositionMessage = ServerOrder,
        TakeawayFlow = TakeawayOrder,
        DishStockMsg = ItemQty,
        OrderDerMessage = MobileOrder,
        WxOrderDerMessage = Wct4,
        Wct3 = RpcWct3,
        TableBillSyncMsg = 24,
        TableBillMessageChange = 25


    }
}
