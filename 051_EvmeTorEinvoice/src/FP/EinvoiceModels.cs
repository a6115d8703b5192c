using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web;
namespace EvmeTor.Einvoice.FP
{
    /// <summary>
    /// 南宁电子发票需要的model
    /// </summary>
    public class EinvoiceModel
    {
        #region 变量

        /// <summary>
        /// Lazily created singleton that shares the "para" section of Einvoice.ini with Config.
        /// Config.SaveNNSetting and ClearNNSetting update this instance in place, so the file and
        /// memory stay in step.
        /// </summary>
        private static EinvoiceModel instance;
        /// <summary>
        /// EinvoiceModel单实例引用
        /// </summary>
        public static EinvoiceModel Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EinvoiceModel();
                }
                return instance;
            }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string ConAdd { get; set; }

        /// <summary>
        /// 税号
        /// </summary>
        public string RateNo
        { get; set; }

        /// <summary>
        /// appid
        /// </summary>
        public string Identity { get; set; }

        /// <summary>
        /// AppSecret
        /// </summary>
        public string AppSecret { get; set; }


        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 开户行和账户信息
        /// </summary>
        public string BankNo { get; set; }

        /// <summary>
        /// 开票人
        /// </summary>
        public string clerk { get; set; }

        /// <summary>
        /// 商品详情
        /// </summary>
        public List<InvoiceItemDetailJosn> detail { get; set; }


        /// <summary>
        /// 负数发票时，红冲发票必须输入
        /// </summary>
        public string kptype { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { get; set; }

        /// <summary>
        /// 订单总价
        /// </summary>
        public string ordertotal { get; set; }


        #endregion

        /// <summary>
        /// EinvoiceModel构造函数
        /// </summary>
        public EinvoiceModel()
        {
            // This is the same folder and file that Config uses.
            string path = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName);
            string fliepath = Path.Combine(Directory.GetCurrentDirectory(), AssemblyResolve.DirectoryName, "Einvoice.ini");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // Seeding happens only when the file is missing. If Config created the file first,
            // this block is skipped and ConAdd, RateNo and the other keys here are never written;
            // they are then read back through the fallbacks below. The reverse also holds: if this
            // class creates the file, Config's EntId, CheckWord and UploadURL are not written.
            if (!File.Exists(fliepath))
            {
                IniHelper.SetLocalSysParam("para", "ConAdd", "https://nnfp.jss.com.cn/invoice/scan/syncData4SimpleScan.do", fliepath);
                IniHelper.SetLocalSysParam("para", "RateNo", "", fliepath);
                IniHelper.SetLocalSysParam("para", "Id", "", fliepath);
                IniHelper.SetLocalSysParam("para", "AppSecret", "", fliepath);
                IniHelper.SetLocalSysParam("para", "Address", "", fliepath);
                IniHelper.SetLocalSysParam("para", "Tel", "", fliepath);
                IniHelper.SetLocalSysParam("para", "BankNo", "", fliepath);
                IniHelper.SetLocalSysParam("para", "IsTest", "0", fliepath);
            }
            
            // The fallback keeps ConAdd non-empty when the key is absent.
            this.ConAdd =IniHelper.GetLocalSysParam("para", "ConAdd", "https://nnfp.jss.com.cn/invoice/scan/syncData4SimpleScan.do",fliepath);
            this.RateNo = IniHelper.GetLocalSysParam("para", "RateNo", "", fliepath);
            // The INI key is "Id", not "Identity".
            this.Identity = IniHelper.GetLocalSysParam("para", "Id", "", fliepath);
            this.AppSecret = IniHelper.GetLocalSysParam("para","AppSecret","",  fliepath);
            this.Address = IniHelper.GetLocalSysParam("para","Address","",  fliepath);
            this.Tel = IniHelper.GetLocalSysParam("para","Tel","",  fliepath);
            // clerk, detail, kptype, orderno and ordertotal are per-invoice values and are never
            // loaded from the file.
            this.BankNo = IniHelper.GetLocalSysParam("para","BankNo","",  fliepath);
        }
        
    }

    /// <summary>
    /// 南宁电子发票开票请求十详情商品单子需要的类
    /// </summary>
    [Serializable]
    public class InvoiceModelJosn
    { 
        /// <summary>
        /// 会员ID/ 商家接口返回的此参数，7天内调接口查会员详情信息接口时传此参数，过期再重新请求
        /// </summary>
        public string cardid { get; set; }

        /// <summary>
        /// 会员openid/ 商家接口返回的此参数，7天内调接口查会员详情信息接口时传此参数，过期再重新请求
        /// </summary>
        public string openid { get; set; }
        /// <summary>
        /// 00蓝字发票、01红字发票。如果该笔交易存在退货，则只能开红字发票
        /// </summary>
        public string kptype { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderno { get; set; }
        /// <summary>
        /// 销方税号
        /// </summary>
        public string saletaxnum { get; set; }
        /// <summary>
        /// 销方地址，只有特殊行业才填写
        /// </summary>
        public string saleaddress { get; set; }
        /// <summary>
        /// 销方电话，只有特殊行业才填写
        /// </summary>
        public string salephone { get; set; }
        /// <summary>
        /// 销方银行账户，只有特殊行业才填写
        /// </summary>
        public string saleaccount { get; set; }
        /// <summary>
        /// 开票人
        /// </summary>
        public string clerk { get; set; }
        /// <summary>
        /// 订单总金额，含税
        /// </summary>
        public string ordertotal { get; set; }
        /// <summary>
        /// 开票日期，红冲发票必填上商家原发票单日期
        /// </summary>
        public string invoicedate { get; set; }
        /// <summary>
        /// 收款人
        /// </summary>
        public string payee { get; set; }
        /// <summary>
        /// 复核人
        /// </summary>
        public string checker { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remark { get; set; }
        /// <summary>
        /// 购方抬头
        /// </summary>
        public string buyername { get; set; }
        /// <summary>
        /// 购方税号
        /// </summary>
        public string taxnum { get; set; }
        /// <summary>
        /// 购方银行账户，只有特殊行业才填写
        /// </summary>
        public string account { get; set; }
        /// <summary>
        /// 购方邮箱
        /// </summary>
        public string email { get; set; }
        /// <summary>
        /// 购方座机，只有特殊行业才填写
        /// </summary>
        public string telephone { get; set; }
        /// <summary>
        /// 购方地址,只有特殊行业才填写
        /// </summary>
        public string address { get; set; }
        /// <summary>
        /// 购方手机号
        /// </summary>
        public string phone { get; set; }
        /// <summary>
        /// 区分展示商家信息的页面问题， 
        /// 如果是0：抬头（可编辑）税号（可编辑） 是由用户在自己发票页面自己输入上去的
        /// 如果是1：抬头（可编辑） 税号（不可编辑）  但是要商家把税号传上来
        /// </summary>
        public string buyerinfoEditable { get; set; }
        /// <summary>
        /// 冲红原票 2 必传（ (本参数不可以单独传进来的，要结合kptype共同使用)
        /// </summary>
        public string cpybz { get; set; }
    }

    /// <summary>
    /// 南宁电子发票内部详情商品需要的类
    /// </summary>
    [Serializable]
    public class InvoiceItemDetailJosn
    {
        /// <summary>
        /// 商品名称
        /// </summary>
        public string goodsname { get; set; }
        /// <summary>
        /// 含税标志0：不含税；1：含税
        /// </summary>
        public string hsbz { get; set; }
        /// <summary>
        /// 商品个数
        /// </summary>
        public string num { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string spbm { get; set; }
        /// <summary>
        /// 规格型号
        /// </summary>
        public string spec { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }
        /// <summary>
        /// 优惠政策标识，不同城市有不同的优惠政策标识
        /// 目前深圳，惠州需要以下政策,其他城市请联系技术人员, 具体优惠政策详细见http://nnfp.jss.com.cn/nnfpcg/okfpxtml/1001.pdf
        /// </summary>
        public string yhzcbs { get; set; }
        /// <summary>
        /// 增值税特殊管理编码（如：10316-即征即退）
        /// </summary>
        public string zzstsgl { get; set; }
        /// <summary>
        /// 零税率标识 (若特殊管理未填写并且零税率标识不为空的情况下，商品行的项目编码需要特殊处理)
        /// 具体详情见http://nnfp.jss.com.cn/nnfpcg/okfpxtml/1001.pdf内第七条
        /// </summary>
        public string lslbs { get; set; }
        /// <summary>
        /// 实际税率
        /// </summary>
        public string taxrate { get; set; }
        /// <summary>
        /// 扣除
        /// </summary>
        public string kce { get; set; }
        /// <summary>
        /// 真实编码，用于解决未来编码变更问题
        /// </summary>
        public string zsbm { get; set; }


    }
}
