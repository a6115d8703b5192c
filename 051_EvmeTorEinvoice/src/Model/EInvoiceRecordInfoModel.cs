using System;

namespace EvmeTor.Einvoice.Model
{
   /// <summary>
   /// One issued invoice record. The PDF lives at URL + "/" + SerialNo + ".pdf", so URL "dir" and
   /// SerialNo "A1" give "dir/A1.pdf". DeviceType and UpFlag are text codes, and UpFlag marks an
   /// upload only when it is "1". CreateTime is DateTime.MinValue until set.
   /// </summary>
   public class EInvoiceRecordInfoModel
    {

        /// <summary>
        /// 门店
        /// </summary>
        public String BranchNo { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string BillNo { get; set; }

        /// <summary>
        /// 序列号(开票成功后返出)
        /// </summary>
        public String SerialNo { get; set; }

        /// <summary>
        /// 税号:在企业配置那边有，这边目前不用。预留
        /// </summary>
        public string TaxCode { get; set; }
        /// <summary>
        /// 发票地址(PDF文件保存地址:url + "/" + serialno + ".pdf")
        /// </summary>
        public string URL { get; set; }
        /// <summary>
        /// 开票(作废红冲等)金额
        /// </summary>
        public decimal EinvoiceAmt { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
       public string OperName { get; set; }

       public string Token { get; set; }
       /// <summary>
       /// 开票(作废红冲等)企业配置税率
       /// </summary>
       public decimal Rate { get; set; }
       /// <summary>
       /// 税控码（杭天）-开票(作废红冲等)企业配置使用
        /// </summary>
        public string GoodsCode { get; set; }
        /// <summary>
        /// 税目名称（至少25个汉字）（杭天）-开票(作废红冲等)企业配置使用
        /// </summary>
        public string GoodsName { get; set; }
        /// <summary>
        /// 开票时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 图片保存本地绝对路径地址（图片,内容:二维码图片）
        /// </summary>
        public string ImgPath { get; set; }
        /// <summary>
        /// 设备类型:百旺(0)和金财(1)
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// 电票票种编码.电票代码
        /// </summary>
        public string EInvoiceTicketTypeCode { get; set; }

        /// <summary>
        /// 开票总金额(不含税):销售时的整张单的商品金额
        /// </summary>
        public decimal InvoiceTotalPrice { get; set; }
        /// <summary>
        /// 开票总税额:销售时的整张单的折扣后销售金额
        /// </summary>
        public decimal InvoiceTotalTax { get; set; }

        /// <summary>
        /// 是否已上传服务器：1=是
        /// </summary>
        public string UpFlag { get; set; } 
    }
}
