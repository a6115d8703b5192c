using JALVINO.BCP;
using JalviNo.Dinner.SocketMiddleware.Model;

namespace JalviNo.Dinner.SocketMiddleware.Interface
{
    /// <summary>
    /// 排号接口
    /// </summary>
    public interface IShopConfigService : ISocketServiceBase
    {
        /// <summary>
        /// 门店营业检测
        /// </summary>
        /// <param name="tableno"></param>
        /// <param name="billno"></param>
        /// <returns></returns>
        APIResult ShopCheck(string billno = null, string tableno = null);
        /// <summary>
        /// 排号查询
        /// </summary>
        /// <param name="typeno"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        APIResult PaiHaoQuery(string typeno, string number);


        /// <summary>
        /// 排号
        /// </summary>
        /// <param name="typeno"></param>
        /// <param name="sxid"></param>
        /// <param name="memberno"></param>
        /// <param name="moblie"></param>
        /// <param name="persernum"></param>
        /// <returns></returns>
        APIResult PaiHao(string typeno, string sxid, string memberno, string moblie, int persernum);


        /// <summary>
        /// Adds a fixed address QR code for delivery.
        /// </summary>
        APIResult AddWMFixedAddressQrcode(t_wm_fixed_address_qrcode model);

        /// <summary>
        /// A true stopflag disables the code. False presumably enables it again.
        /// </summary>
        APIResult StopWMFixedAddressQrcode(string code, bool stopflag);
    }
}
