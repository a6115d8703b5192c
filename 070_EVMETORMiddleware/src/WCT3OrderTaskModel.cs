/*
 * Pairs an order master record with a VIP dish ticket so both travel together as one serializable
 * object.
 */
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Vip;
using System;

namespace EVMETOR.Middleware
{
    [Serializable]
    public class WCT3OrderTaskModel
    {
        public OrderTempMasterModel OrderTempMaster { get; set; }

        public VipDishTicketModel DishTicketModel { get; set; }

    }
}
