namespace ObneNex
{
    using GalriNex;
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// 支付宝客户端的入口：检查请求、设好本机文件和参数，然后由支付窗口按 interface_type 办理
    /// （0 显示收款窗口；其余在窗口加载时直接办理并关闭），返回写好的 rt。
    /// </summary>
    public class EvmetorAlipay2Main
    {
        public Ali2ReturnToProduct Main(AlipayV2PayInfo payinfo)
        {
            Ali2ReturnToProduct rt = new Ali2ReturnToProduct();
            try
            {
                GLog.WLog("--------------------------------");
                if (payinfo == null)
                {
                    rt.msg = "主参数不能为null";
                    return rt;
                }
                if (!string.IsNullOrEmpty(payinfo.total_amount_enc))
                {
                    try
                    {
                        payinfo.total_amount = DllChecker.RSADecrypt(payinfo.total_amount_enc);
                        GLog.WLog("金额_enc处理");
                    }
                    catch (Exception)
                    {
                        rt.msg = "金额_enc处理错误！";
                        GLog.WLog(rt.msg);
                        return rt;
                    }
                }
                if (string.IsNullOrEmpty(payinfo.server_ip))
                {
                    rt.msg = "server_ip不能为空";
                    GLog.WLog(rt.msg);
                    return rt;
                }
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                GParam.ResultIniFullName = Path.Combine(dir, GParam.ResultIniName);
                GParam.LastQueryOrderIniFname = Path.Combine(dir, GParam.LastQueryOrderIni);
                GParam.ZalreNoOtherIniFname = Path.Combine(dir, GParam.ZalreNoOtherIni);
                GParam.EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();
                if (string.IsNullOrEmpty(payinfo.branch_no))
                {
                    payinfo.branch_no = "99";
                }
                if (string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    payinfo.softdog_id = "00000000";
                }
                using (FrmMain frm = new FrmMain(payinfo, rt))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("main ex:" + ex.Message);
                rt.msg = ex.Message;
            }
            return rt;
        }
    }
}
