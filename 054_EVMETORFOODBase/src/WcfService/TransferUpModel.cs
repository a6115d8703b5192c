/*
 * Groups a receipt's sale lines, payment lines and one accumulation record into a single object
 * for upload. The properties have no initializers, so each stays null until assigned and readers
 * must null-check them.
 */
using System.Collections.Generic;
using EVMETOR.FOOD.Base;


namespace EVMETOR.FOOD.Base.WcfService
{
    /// <summary>
    /// 上传的model
    /// </summary>
    public class TransferUpModel
    {
        public List<t_rm_saleflow> SaleData { get; set; }//销售数据
        public List<t_rm_payflow> PayData { get; set; }//付款数据
        public t_rm_vip_acclist RalvibexList { get; set; }//累积数据
    }
}
