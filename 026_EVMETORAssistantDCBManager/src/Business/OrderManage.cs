/*
 * Parses fixed-layout binary order requests, builds the matching order model and forwards it to an
 * order service from ServiceFactory, returning the service's ReturnModel as JSON. Whole-table
 * serving, single-dish serving, dish return and order placement are parsed here, and the other
 * actions answer through NoFunction with their label. ConfirmOrder reads a 40-byte header followed
 * by 57-byte dish records. For fast-food orders that the service reports as placed, it then checks
 * out the table through a checkout service and returns that outcome instead. Every parser checks a
 * minimum length before slicing fields at fixed offsets.
 */
using EVMETOR.Core;
using EVMETOR.Mobile.Common;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using JsonHelper = EVMETOR.DCBMiddlerWare.WebHelper;

namespace EVMETOR.Assistant.DCBManager.Business
{
    /// <summary>
    /// 订单管理
    /// </summary>
    public class OrderManage : BaseManage
    {
        /// <summary>
        /// 订单管理内存实例
        /// </summary>
        public static OrderManage Instance
        {
            get
            {
                // Lazily creates the shared instance the first time it is read.
                if (Singleton<OrderManage>.Instance == null)
                {
                    Singleton<OrderManage>.Instance = new OrderManage();
                }

                return Singleton<OrderManage>.Instance;
            }
        }

        /// <summary>
        /// 整单出品
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string TableMakeOut(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;

            IOrderService orderService = ServiceFactory.CreateService<IOrderService>();
            // An empty array decodes to an empty string and fails here. So does anything shorter
            // than the 4-byte table number plus the 4-byte operator id.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 8)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("整单出品失败！")
                });
            }

            var orderActionTable = new TableManageTable();
            byte[] tempTableNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tempTableNo, 0, 4);
            // NUL bytes are stripped, so a table number "12" sent as '1','2',0,0 becomes "12".
            orderActionTable.TableNo = Encoding.Default.GetString(tempTableNo).Replace("\0", "");

            byte[] tempOpereNo = new byte[4];
            Array.ConstrainedCopy(data, 4, tempOpereNo, 0, 4);
            orderActionTable.OperId = Encoding.Default.GetString(tempOpereNo).Replace("\0", "");



            return JsonHelper.ObjectToJsonString(orderService.TableMakeOut(orderActionTable));
        }

        /// <summary>
        /// 分类出品
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string TypeMakeOut(byte[] data)
        {
            return NoFunction("分类出品");
        }

        /// <summary>
        /// 菜品出品
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string DishMakeOut(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IOrderService orderService = ServiceFactory.CreateService<IOrderService>();
            // Layout: table number 4 bytes, dish number 5, operator id 4; 13 bytes in all.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 13)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("菜品出品失败！")
                });
            }
            var orderActionDish = new OrderActionDish();
            byte[] tempTableNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tempTableNo, 0, 4);
            orderActionDish.TableNo = Encoding.Default.GetString(tempTableNo).Replace("\0", "");

            byte[] tempTypeCode = new byte[5];
            Array.ConstrainedCopy(data, 4, tempTypeCode, 0, 5);
            // The dish number sits at offsets 4 to 8, so the operator id starts at offset 9.
            orderActionDish.DishNo = Encoding.Default.GetString(tempTypeCode).Replace("\0", "");

            byte[] tempOpereNo = new byte[4];
            Array.ConstrainedCopy(data, 9, tempOpereNo, 0, 4);
            orderActionDish.OperId = Encoding.Default.GetString(tempOpereNo).Replace("\0", "");

            return JsonHelper.ObjectToJsonString(orderService.DishMakeOut(orderActionDish));
        }

        /// <summary>
        /// 整桌叫起
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string TableCall(byte[] data)
        {
            return NoFunction("整桌叫起");
        }

        /// <summary>
        /// 类型叫起
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string TypeCall(byte[] data)
        {
            return NoFunction("类型叫起");
        }

        /// <summary>
        /// 菜品叫起
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string DishCall(byte[] data)
        {
            return NoFunction("菜品叫起");
        }

        /// <summary>
        /// 整桌催菜
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string TableHasten(byte[] data)
        {
            return NoFunction("整桌催菜");
        }

        /// <summary>
        /// 类型催菜
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string TypeHasten(byte[] data)
        {
            return NoFunction("类型催菜");
        }

        /// <summary>
        /// 菜品催菜
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string DishHasten(byte[] data)
        {
            return NoFunction("菜品催菜");
        }

        /// <summary>
        /// 退菜
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string ReturnDish(byte[] data)
        {
            var returnModel = new ReturnModel();
            var reqResult = string.Empty;
            IOrderService orderService = ServiceFactory.CreateService<IOrderService>();

            // Layout: table number 4 bytes, dish number 5, return quantity 4, reason 12, operator
            // id 4, which sums to the 29-byte minimum.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 29)
            {
                return JsonHelper.ObjectToJsonString(new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("退菜失败！")
                });
            }
            var orderRetuenDish = new OrderRetuenDish();
            byte[] tempTableNo = new byte[4];
            Array.ConstrainedCopy(data, 0, tempTableNo, 0, 4);
            orderRetuenDish.TableNo = Encoding.Default.GetString(tempTableNo).Replace("\0", "");
            byte[] tempDishNo = new byte[5];
            Array.ConstrainedCopy(data, 4, tempDishNo, 0, 5);
            orderRetuenDish.DishNo = Encoding.Default.GetString(tempDishNo).Replace("\0", "");
            byte[] tempReturnQty = new byte[4];
            Array.ConstrainedCopy(data, 9, tempReturnQty, 0, 4);
            // The quantity is a 4-byte IEEE single read by BitConverter in the platform's byte
            // order, then passed through TryDec. For example, bytes 00 00 C0 3F read little-endian
            // give 1.5.
            orderRetuenDish.ReturnQty = BitConverter.ToSingle(tempReturnQty, 0).TryDec();

            byte[] tempReason = new byte[12];
            Array.ConstrainedCopy(data, 13, tempReason, 0, 12);
            // The reason text spans offsets 13 to 24 and, like the other text fields, loses all
            // NUL padding.
            orderRetuenDish.Reason = Encoding.Default.GetString(tempReason).Replace("\0", "");
            byte[] tempOperId = new byte[4];
            Array.ConstrainedCopy(data, 25, tempOperId, 0, 4);
            orderRetuenDish.OperId = Encoding.Default.GetString(tempOperId).Replace("\0", "");
            ReturnModel returnModel1 = orderService.ReturnDish(orderRetuenDish);
            JsonHelper.ObjectToJsonString(returnModel1);
            return JsonHelper.ObjectToJsonString(returnModel1);
        }

        /// <summary>
        /// 重量确认
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string ConfirmWeight(byte[] data)
        {
            return NoFunction("重量确认");
        }

        /// <summary>
        /// 获取预点菜单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string GetBookDishs(byte[] data)
        {
            return NoFunction("预点菜单");
        }

        /// <summary>
        /// 落单
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public string ConfirmOrder(byte[] data)
        {
            EVMETOR.Mobile.Common.ReturnModel response = new ReturnModel();
            var reqResult = string.Empty;
            IOrderService instance = ServiceFactory.CreateService<IOrderService>();
            // Only the 40-byte header is required, so a request of exactly 40 bytes is accepted
            // and yields an order with an empty dish list.
            if (string.IsNullOrEmpty(Encoding.Default.GetString(data)) || data.Length < 40)
            {
                response = new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("上传点菜失败！")
                };
                return JsonHelper.ObjectToJsonString(response);
            }

            byte[] head = new byte[40];
            Array.ConstrainedCopy(data, 0, head, 0, 40);
            int num = data.Length - 40;
            byte[] dst = new byte[num];
            Array.ConstrainedCopy(data, 40, dst, 0, num);
            List<OrderDish> orderDishes = new List<OrderDish>();
            byte[] src1;
            // Dishes are 57-byte records, and integer division drops any trailing partial record.
            // For example, 160 bytes leaves 120 after the header, giving two dishes and 6 bytes
            // that are not read.
            for (int i = 0; i < num / 57; i++)
            {
                OrderDish orderDish = new OrderDish();
                byte[] temps = new byte[1];
                Array.ConstrainedCopy(dst, i * 57, temps, 0, 1);
                // Record byte 0 is the flow id, taken as an unsigned value from 0 to 255.
                orderDish.FLowId = Convert.ToInt32(temps[0]);
                temps = new byte[5];
                Array.ConstrainedCopy(dst, i * 57 + 1, temps, 0, 5);
                orderDish.DishNo = Encoding.Default.GetString(temps).Replace("\0", "");
                temps = new byte[20];
                Array.ConstrainedCopy(dst, i * 57 + 6, temps, 0, 20);
                // The dish number occupies record bytes 1 to 5 and the name bytes 6 to 25.
                orderDish.DishName = Encoding.Default.GetString(temps).Replace("\0", "");
                temps = new byte[20];
                Array.ConstrainedCopy(dst, i * 57 + 26, temps, 0, 4);
                // The unit comes from record bytes 26 to 29, and any zero bytes in the buffer are
                // removed along with the NUL padding.
                orderDish.Unit = Encoding.Default.GetString(temps).Replace("\0", "");
                temps = new byte[10];
                Array.ConstrainedCopy(dst, i * 57 + 30, temps, 0, 10);
                orderDish.Spec = Encoding.Default.GetString(temps).Replace("\0", "");
                temps = new byte[4];
                Array.ConstrainedCopy(dst, i * 57 + 40, temps, 0, 4);
                // Both quantities are 4-byte singles at record offsets 40 and 44, read the same
                // way as the return quantity in ReturnDish.
                orderDish.Num = BitConverter.ToSingle(temps, 0).TryDec();
                temps = new byte[4];
                Array.ConstrainedCopy(dst, i * 57 + 44, temps, 0, 4);
                orderDish.Num2 = BitConverter.ToSingle(temps, 0).TryDec();
                temps = new byte[4];
                Array.ConstrainedCopy(dst, i * 57 + 48, temps, 0, 4);
                // The price is a 32-bit integer in hundredths, so 1250 becomes 12.50.
                orderDish.Price = BitConverter.ToInt32(temps, 0).TryDec() / 100M;
                temps = new byte[1];
                Array.ConstrainedCopy(dst, i * 57 + 52, temps, 0, 1);
                // Offsets 52 to 56 hold one-byte flags for type, present, status, temporary and
                // double unit. Each is stored as its decimal text, so byte 1 becomes "1".
                orderDish.DishType = Convert.ToInt32(temps[0]).ToString();
                temps = new byte[1];
                Array.ConstrainedCopy(dst, i * 57 + 53, temps, 0, 1);
                orderDish.PresentFlag = Convert.ToInt32(temps[0]).ToString();
                temps = new byte[1];
                Array.ConstrainedCopy(dst, i * 57 + 54, temps, 0, 1);
                orderDish.DishStatus = Convert.ToInt32(temps[0]).ToString();
                temps = new byte[1];
                Array.ConstrainedCopy(dst, i * 57 + 55, temps, 0, 1);
                orderDish.TemporaryFlag = Convert.ToInt32(temps[0]).ToString();
                temps = new byte[1];
                Array.ConstrainedCopy(dst, i * 57 + 56, temps, 0, 1);
                orderDish.DoubleUnit = Convert.ToInt32(temps[0]).ToString();
                orderDishes.Add(orderDish);
            }
            OrderActionConfirmOrder actionConfirmOrder = new OrderActionConfirmOrder();
            src1 = new byte[4];
            Array.ConstrainedCopy(head, 0, src1, 0, 4);
            actionConfirmOrder.TableNo = Encoding.Default.GetString(src1).Replace("\0", "");
            src1 = new byte[4];
            Array.ConstrainedCopy(head, 4, src1, 0, 4);
            actionConfirmOrder.OperId = Encoding.Default.GetString(src1).Replace("\0", "");
            src1 = new byte[14];
            Array.ConstrainedCopy(head, 8, src1, 0, 14);
            // The header remark uses bytes 8 to 21. Its extra price follows at bytes 22 to 25 as
            // an int32 in hundredths, so 300 gives 3.00.
            actionConfirmOrder.Remark = Encoding.Default.GetString(src1).Replace("\0", "");
            src1 = new byte[4];
            Array.ConstrainedCopy(head, 22, src1, 0, 4);
            actionConfirmOrder.RemarkAddPrice = BitConverter.ToInt32(src1, 0).TryDec() / 100M;
            src1 = new byte[1];
            Array.ConstrainedCopy(head, 26, src1, 0, 1);
            // The fast-food flag at header byte 26 becomes text, and a value of "1" decides below
            // whether checkout follows.
            actionConfirmOrder.FastFoodFlag = Convert.ToInt32(src1[0]).ToString();
            src1 = new byte[4];
            Array.ConstrainedCopy(head, 27, src1, 0, 4);
            // The operation time is the local clock at this moment, and the format-and-parse round
            // trip drops any fraction of a second.
            actionConfirmOrder.OperTime = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            src1 = new byte[4];
            Array.ConstrainedCopy(head, 31, src1, 0, 4);
            // The machine code is header bytes 31 to 34, and the single dish-count byte at 35
            // gives a range of 0 to 255.
            actionConfirmOrder.MachineCode = Encoding.Default.GetString(src1).Replace("\0", "");
            src1 = new byte[1];
            Array.ConstrainedCopy(head, 35, src1, 0, 1);
            actionConfirmOrder.DishCount = Convert.ToInt32(src1[0]);
            src1 = new byte[4];
            Array.ConstrainedCopy(head, 36, src1, 0, 4);
            // The total amount is an int32 in hundredths at header bytes 36 to 39.
            actionConfirmOrder.Amount = BitConverter.ToInt32(src1, 0).TryDec() / 100M;
            actionConfirmOrder.Dishes = orderDishes;
            response = instance.ConfirmOrder(actionConfirmOrder);

            // Checkout is attempted only for fast-food orders whose response holds at least two
            // data entries, since the second entry carries the message text checked next.
            if (actionConfirmOrder.FastFoodFlag == "1" && response != null && (response.Datas != null && response.Datas.Count > 1))
            {
                string str = Encoding.Default.GetString(response.Datas[1].Data);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    // Matches the service's order-placed success message as a substring of the
                    // decoded text.
                    if (str.Contains("落单成功！"))
                    {
                        // Blocks the calling thread for two seconds before checking out the same
                        // table with the same operator.
                        System.Threading.Thread.Sleep(2000);

                        ICheckoutService checkoutService = ServiceFactory.CreateService<ICheckoutService>();
                        CashCheckModel cashCheckModel = new CashCheckModel();
                        cashCheckModel.TableNo = actionConfirmOrder.TableNo;
                        cashCheckModel.OperId = actionConfirmOrder.OperId;
                        response=  checkoutService.TableCheckout(cashCheckModel);

                        // A null checkout result becomes a checkout-failed error. A result whose
                        // second entry contains the checkout success text gets its data replaced
                        // by a fresh success response. Any other result is returned unchanged.
                        if (response == null)
                            response = new ReturnModel() { Code = 0, Datas = GetErrorResponse("结账失败！") };
                        else if (Encoding.Default.GetString(response.Datas[1].Data).Contains("结账成功"))
                            response.Datas = new ServiceBase().GetSuccessResponse("结账成功！");
                    }
                }

            }

             
            // Returns the order result, or the checkout result when the fast-food path ran.
            return JsonHelper.ObjectToJsonString(response);
        }


    }
}
