/*
 * Log kinds with fixed codes. 退菜 aliases 退项 at 1, Discount aliases 折扣 at 2, and 外送员提成 jumps to 87.
 */
namespace EVMETOR.Middleware.Models.Pos
{
    public enum OrderDishLogType
    {
        退项 = 1,
        退菜 = 退项,
        折扣 = 2,
        赠送 = 3,
        定折 = 4,
        推销员提成 = 5,
        服务员提成 = 6,
        点菜员提成 = 7,
        菜品促销 = 8,
        取消做法 = 9,
        退单 = 10,
        整单折扣 = 11,
        Discount = 折扣,
        外送员提成 = 87
    }
}
