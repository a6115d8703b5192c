using EVMETOR.UnionPay;

namespace dotNetPOS
{
    /// <summary>
    /// 交易方式选择（接口059）：普通消费、积分消费、银联消费、营销联盟
    /// </summary>
    public class FrmBankchoose059 : FrmBankchooseBase
    {
        public FrmBankchoose059()
            : base(new PayMode { Label = "普通消费", Value = "普通消费01" },
                   new PayMode { Label = "积分消费", Value = "积分消费02" },
                   new PayMode { Label = "银联消费", Value = "银联消费03" },
                   new PayMode { Label = "营销联盟", Value = "营销联盟04" })
        {
        }
    }

    /// <summary>
    /// 交易方式选择（接口091）：银联消费、钱包优惠券、钱包积分，或扫入付款码（"JMH/付款码"、"POS/付款码"）
    /// </summary>
    public class FrmBankchoose091 : FrmBankchooseBase
    {
        public FrmBankchoose091()
            : base(new PayMode { Label = "银联消费", Value = "银联消费01" },
                   new PayMode { Label = "钱包优惠券", Value = "钱包优惠卷02" },
                   new PayMode { Label = "钱包积分", Value = "钱包积分03" },
                   new PayMode { Label = "JMH扫码", Value = "JMH", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "POS扫码", Value = "POS", NeedsCode = true, CodeInValue = true })
        {
        }
    }

    /// <summary>
    /// 交易方式选择（接口316）：设备扫码、刷脸支付、银联消费
    /// </summary>
    public class FrmBankchoose316 : FrmBankchooseBase
    {
        public FrmBankchoose316()
            : base(new PayMode { Label = "设备扫码", Value = "01设备扫码" },
                   new PayMode { Label = "刷脸支付", Value = "02刷脸支付" },
                   new PayMode { Label = "银联消费", Value = "03银联消费" })
        {
        }
    }

    /// <summary>
    /// 交易渠道选择（接口355）：银联刷卡、银联人脸、微信人脸
    /// </summary>
    public class FrmBankchoose355 : FrmBankchooseBase
    {
        public FrmBankchoose355()
            : base(new PayMode { Label = "银联刷卡", Value = "银联刷卡" },
                   new PayMode { Label = "银联人脸", Value = "银联人脸" },
                   new PayMode { Label = "微信人脸", Value = "微信人脸" })
        {
        }
    }

    /// <summary>
    /// 交易方式选择（接口118）：银行卡（"01"）、二维码支付（"02/付款码"）、微信支付宝银联码（"03/付款码"）
    /// </summary>
    public class FrmBankchoose092 : FrmBankchooseBase
    {
        public FrmBankchoose092()
            : base(new PayMode { Label = "银行卡", Value = "01" },
                   new PayMode { Label = "二维码支付", Value = "02", NeedsCode = true, CodeInValue = true },
                   new PayMode { Label = "微信支付宝银联码", Value = "03", NeedsCode = true, CodeInValue = true })
        {
        }
    }

    /// <summary>
    /// 交易方式选择（接口155）：扫入付款码（"POS/付款码"）
    /// </summary>
    public class FrmBankchoose155 : FrmBankchooseBase
    {
        public FrmBankchoose155()
            : base(new PayMode { Label = "POS扫码", Value = "POS", NeedsCode = true, CodeInValue = true })
        {
        }
    }

    /// <summary>
    /// 银联接口选择（接口033）：收银宝、通联预付卡
    /// </summary>
    public class FrmBankSelect : FrmBankchooseBase
    {
        public FrmBankSelect()
            : base(new PayMode { Label = "收银宝", Value = "收银宝01" },
                   new PayMode { Label = "通联预付卡", Value = "通联预付卡02" })
        {
        }
    }

    /// <summary>
    /// 交易方式选择（接口122）：银联、支付宝、微信（付款码由终端读取）
    /// </summary>
    public class FrmBankchoose122 : FrmBankchooseBase
    {
        public FrmBankchoose122()
            : base(new PayMode { Label = "银联", Value = "银联" },
                   new PayMode { Label = "支付宝", Value = "支付宝" },
                   new PayMode { Label = "微信", Value = "微信" })
        {
        }
    }

    /// <summary>
    /// 扫入顾客付款码（接口240）：bankNo 即付款码（"11" 为查询未确认的异常订单），取消时为空
    /// </summary>
    public class FrmBankNOchoose : FrmBankchooseBase
    {
        public FrmBankNOchoose()
            : base(new PayMode { Label = "付款码", Value = "", NeedsCode = true })
        {
        }

        protected override void OnFormClosed(System.Windows.Forms.FormClosedEventArgs e)
        {
            bankNo = QrCode;
            base.OnFormClosed(e);
        }
    }
}
