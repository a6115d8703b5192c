/*
 * Runs one payment request for a caller-supplied ZalreNoInfo and returns the outcome in a
 * PayReturnToProduct. Main validates the input, sets process-wide values in the static GParam
 * (proxy use, cancel-button delay, HTTP timeout, connection limit), then branches on
 * interface_type to a handler, or opens the FrmMain dialog when no handler matches. Most handlers
 * post JSON either over http to server_ip and GParam._zalreNoPort, or over https to
 * GParam.ApiMainUrl with per-call random keys and echo strings. The last group of public methods
 * instead wraps the request as RSA-encrypted key material plus an AES payload, checks the reply's
 * signature and decrypts it. Handlers read the GParam values Main sets, so calling them directly
 * skips that setup, and they report through rt.tradeflag, rt.code and rt.msg in method-specific
 * combinations.
 */
using AliV2CR;
using Newtonsoft.Json;
using ZalreNo;
using GalriNex;
using GalriNex.Models;
using Jalvino.V2Https;
using EvmetorWxpayWCF;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;

namespace RenmeTo
{
    /// <summary>
    /// Declares no fields, so every value that outlives a call sits in the static GParam and GLog
    /// members, and one call's settings stay in effect for the next call in the same process.
    /// </summary>
    public class PayMain
    {
        /// <summary>
        /// Always returns rt: validation failures return early with rt.msg or a message box, and
        /// any exception thrown in the setup or by a handler is caught below and only its message
        /// is copied into rt.msg. The setup steps run in a fixed order because later ones depend on
        /// earlier ones: the config and override files are read relative to the assembly folder,
        /// and the timeouts are worked out before any handler that sends with GParam.httpTimeOut.
        /// </summary>
        public PayReturnToProduct Main(ZalreNoInfo payinfo)
        {
            PayReturnToProduct rt = new PayReturnToProduct();
            try
            {
                //动态库版本是通过参数payinfo.is_web=1指定的
                if (payinfo != null && payinfo.is_web == 1)
                {
                    // Set before the first WLog call so the whole call logs in web mode; nothing
                    // here sets it back to false, so once a web call sets it the flag stays on for
                    // the rest of the process.
                    GLog._isWeb = true;
                }
                GLog.WLog("--------------------------------");
                // Raises the framework's per-host connection limit to at least 200 and never
                // lowers it, so a higher value set elsewhere is kept.
                if (ServicePointManager.DefaultConnectionLimit < 200)
                {
                    ServicePointManager.DefaultConnectionLimit = 200;
                }
                GLog.WLog("ValidParam before");
                // On failure ValidParam has already filled rt.msg or shown a message box, so rt
                // goes back as is, with tradeflag at its default.
                if (!ValidParam(payinfo, rt))
                {
                    return rt;
                }
                GLog.WLog("ValidParam end");
                // The config and text files below are looked up beside the executing assembly, not
                // in the process working directory, so they must be deployed next to this library.
                string appFullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                GLog.MyDocLog("apppath:" + appFullPath);
                GLog.WLog("apppath:" + appFullPath);

                // Reset to true on every call before the config is read, so deleting the proxy
                // element from the config brings back system-proxy use on the next call.
                GParam.proxy_usesystemdefault = true;

                string pfullname = Path.Combine(appFullPath, "ZalreNoCR.exe.config");
                if (File.Exists(pfullname))
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        // With no resolver, Load does not fetch external DTDs or entities
                        // referenced by the config file.
                        doc.XmlResolver = null;
                        doc.Load(pfullname);

                        XmlNode xn = doc.SelectSingleNode("configuration/system.net/defaultProxy/proxy");
                        // Only an attribute whose trimmed, lower-cased value is exactly "false"
                        // turns system-proxy use off; a missing node, missing attribute or any
                        // other value such as "no" leaves it on.
                        if (xn != null && xn.Attributes["usesystemdefault"] != null && xn.Attributes["usesystemdefault"].Value.Trim().ToLower() == "false")
                        {
                            GParam.proxy_usesystemdefault = false;
                            GLog.WLog("proxy_usesystemdefault false");
                        }
                    }
                    catch (Exception myEx)
                    {
                        // A malformed config is only logged; the flag stays at whatever value it
                        // had when the error was thrown.
                        GLog.WLog("读取exReadOrgCfg出错：" + myEx);
                    }
                }

                //如果是微信人脸识别,wxFaceAuthInfo中需要用到门店信息，优先不处理
                if (payinfo.interface_type == 8)
                {
                    // Types 8 and 14 return here, before payc_ver, the branch and lock-number
                    // defaults, the server_ip override file and the timeout setup run, so they see
                    // whatever GParam values an earlier call left behind.
                    return GetMchName(payinfo, rt);
                }
                if (payinfo.interface_type == 14)
                {
                    return WxAddDevConfig(payinfo, rt);
                }

                // Any payc_ver sent by the caller is replaced with this assembly's file version.
                payinfo.payc_ver = GetAppVer();

                // ValidParam rejects an empty branch_no or softdog_id for most types, so these
                // defaults only take effect for the types it passes early, 16 and 92.
                if (string.IsNullOrEmpty(payinfo.branch_no))
                {
                    payinfo.branch_no = "99";
                }
                if (string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    payinfo.softdog_id = "00000000";
                }
                // Only lengths above 2 are applied; 0, 1 or 2 leave GParam.RandomNoLen at its
                // earlier value.
                if (payinfo.RandomNoLen > 2)
                {
                    GParam.RandomNoLen = payinfo.RandomNoLen;
                }

                // Logging only; a non-default server_ip is recorded but not changed here.
                if (!string.IsNullOrEmpty(payinfo.server_ip) && payinfo.server_ip.Trim().ToLower() != "api.gateway.example")
                {
                    GLog.WLog("传入的server_ip:" + payinfo.server_ip);
                }

                //读取修改的IP地址
                string exFileName = "ZalreNoReqIp.txt";
                string exFileFullname = Path.Combine(appFullPath, exFileName);
                // When the override file exists its trimmed content replaces server_ip for this
                // call, after validation has already checked the value passed in.
                if (File.Exists(exFileFullname))
                {
                    GLog.WLog("存在文件:" + exFileName);
                    payinfo.server_ip = File.ReadAllText(exFileFullname).Trim();
                    GLog.WLog(" server_ip被改为:" + payinfo.server_ip);
                }

                //如果传入的IP为127.0.0.1直接返回错误
                if (!string.IsNullOrEmpty(payinfo.server_ip) && payinfo.server_ip == "127.0.0.1")
                {
                    GLog.WLog(" 非法IP：" + payinfo.server_ip);
                    rt.msg = "非法IP";
                    rt.tradeflag = 0;
                    rt.code = "0";
                    return rt;
                }

                //可选的主动取消按钮
                if (!string.IsNullOrEmpty(payinfo.z_main_esc_cfm))
                {
                    // Overwritten only when a value is passed, so an earlier call's value stays in
                    // force otherwise.
                    GParam._MainEscCfm = payinfo.z_main_esc_cfm;
                }

                //对比出参与入参
                string comparestr = "";
                // Builds one log line of the identifying inputs that are present; empty fields are
                // left out entirely.
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    comparestr = comparestr + " out_trade_no:" + payinfo.out_trade_no;
                }
                if (!string.IsNullOrEmpty(payinfo.refund_amount))
                {
                    comparestr = comparestr + " refund_amount:" + payinfo.refund_amount;
                }
                if (!string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    comparestr = comparestr + " softdog_id:" + payinfo.softdog_id;
                }
                if (!string.IsNullOrEmpty(payinfo.branch_no))
                {
                    comparestr = comparestr + " branch_no:" + payinfo.branch_no;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_posid))
                {
                    comparestr = comparestr + " evmetor_posid:" + payinfo.evmetor_posid;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_oper_id))
                {
                    comparestr = comparestr + " evmetor_oper_id:" + payinfo.evmetor_oper_id;
                }
                if (!string.IsNullOrEmpty(payinfo.flow_no))
                {
                    comparestr = comparestr + " flow_no:" + payinfo.flow_no;
                }
                if (!string.IsNullOrEmpty(payinfo.lock_serial_no))
                {
                    comparestr = comparestr + " lock_serial_no:" + payinfo.lock_serial_no;
                }
                if (payinfo.goods_detail != null)
                {
                    comparestr = comparestr + " goods_detail count:" + payinfo.goods_detail.Count.ToString();
                    // Only marks whether the first goods line carries an item_subno; the value
                    // itself is not logged.
                    if (payinfo.goods_detail.Count > 0 && !string.IsNullOrEmpty(payinfo.goods_detail[0].item_subno))
                    {
                        comparestr = comparestr + " item_subno ";
                    }
                }

                GLog.WLog("传入的:" + comparestr);

                // Stored as the text of the caller's value so other parts of the program read it
                // as a string.
                GParam.EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();

                GParam.CfgIniFullName = Path.Combine(appFullPath, GParam.CfgIniName);
                // The channel saved by an earlier Precreate reply decides the default delay below;
                // an empty value keeps the previous GParam timeouts.
                string zalreno_channel = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "zalreno_channel", "", GParam.CfgIniFullName);
           
                GParam.zalreno_channel = zalreno_channel;
                // Example: a saved channel of "IPS" gives a 63-second trigger and any other
                // non-empty channel gives 30; both are recomputed below anyway.
                if (!string.IsNullOrEmpty(zalreno_channel) && zalreno_channel != "IPS")
                {
                    GParam.CancelButtonEnableTrigger = 30;
                    GParam.httpTimeOut = 30;//商调http超时时间
                }
                else if (!string.IsNullOrEmpty(zalreno_channel) && zalreno_channel == "IPS")
                {
                    GParam.CancelButtonEnableTrigger = 63;
                    GParam.httpTimeOut = 63;//商调http超时时间
                }
                //软件开发企业请通过其他途径配置ex参数，钱包设置界面应该进行隐藏
                GParam.ZalreNoOtherIniFname = Path.Combine(appFullPath, GParam.ZalreNoOtherIni);
                if (!File.Exists(GParam.ZalreNoOtherIniFname))
                {
                    // Writes a placeholder entry so the second ini file exists before the first
                    // read from it.
                    SIIniFile.SetLocalSysParam("ot", "ot", "ot", GParam.ZalreNoOtherIniFname);
                }
                // A non-empty EnableCancelBtnTimeOut in the second ini replaces the channel-based
                // trigger.
                string readv = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelBtnTimeOut", "", GParam.ZalreNoOtherIniFname);
                if (!string.IsNullOrEmpty(readv))
                {
                    GParam.CancelButtonEnableTrigger = readv.TryInt(30);
                }
                // Floor of 10 seconds: a configured 5 becomes 10.
                if (GParam.CancelButtonEnableTrigger < 10)
                {
                    GParam.CancelButtonEnableTrigger = 10;
                }
                // The HTTP timeout is always one second less than the trigger, replacing the
                // values set by the channel branch. Example: channel "IPS" with no ini override
                // gives trigger 63 and timeout 62; an ini value of 5 gives trigger 10 and timeout
                // 9.
                GParam.httpTimeOut = GParam.CancelButtonEnableTrigger - 1;

                GParam.z_use_proxy = payinfo.z_use_proxy;
                GParam.z_proxy_ip = payinfo.z_proxy_ip;
                GParam.z_proxy_port = payinfo.z_proxy_port;
                // Only an explicit "1" keeps the caller's proxy values as the whole setting;
                // otherwise the proxy settings are read from the ini instead.
                if (payinfo.z_use_proxy != "1")
                {
                    //钱包直接调用可能传进来的z_use_proxy是空的，需要进行读取
                    ZalreNoUtil.GetProxyFromINI();
                }

                // Each supported interface_type returns straight from its handler; any other
                // value, including 0 and 1, which ValidParam also checks, falls through to the
                // FrmMain dialog.
                if (payinfo.interface_type == 2)
                {
                    return Precreate(payinfo, rt);
                }
                if (payinfo.interface_type == 3)
                {
                    return OrderQuery(payinfo, rt);
                }
                if (payinfo.interface_type == 6)
                {
                    return BarcodePay(payinfo, rt);
                }
                if (payinfo.interface_type == 5)
                {
                    return OrderCancel(payinfo, rt);
                }
                if (payinfo.interface_type == 9)
                {
                    return OrderClose(payinfo, rt);
                }

                if (payinfo.interface_type == 10)
                {
                    return QrOrder(payinfo, rt);
                }
                if (payinfo.interface_type == 11)
                {
                    return RefundNoUI(payinfo, rt);
                }

                if (payinfo.interface_type == 12)
                {
                    return WxGzhPay(payinfo, rt);
                }
                if (payinfo.interface_type == 13)
                {
                    return RefundQuery(payinfo, rt);
                }
                if (payinfo.interface_type == 913)
                {
                    return RefundQueryHttps(payinfo, rt);
                }
                if (payinfo.interface_type == 92)
                {
                    return WxFaceAuthInfo(payinfo, rt);
                }
                if (payinfo.interface_type == 15)
                {
                    return ShowVerification(payinfo, rt);
                }
                if (payinfo.interface_type == 16)
                {
                    return AuthCodeToOpenId(payinfo, rt);
                }

                // The dialog is modal and fills rt itself; ShowDialog blocks until it closes, and
                // the using block disposes the form before rt is returned.
                Application.EnableVisualStyles();
                using (FrmMain fFrmMain = new FrmMain(payinfo, rt))
                {
                    fFrmMain.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; tradeflag and code keep whatever values the handler
                // had set before the failure.
                GLog.WLog("main ex:" + ex.Message);
                rt.msg = ex.Message;
            }
            // Logs the final message for every path that reaches this point; the early validation
            // returns skip it.
            if (!string.IsNullOrEmpty(rt.msg))
            {
                GLog.WLog("RT.msg:" + rt.msg);
            }
            return rt;
        }

        //验证参数
        private bool ValidParam(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Checks run in a fixed order and the first failure returns false. In web mode the
            // reason goes into rt.msg; in desktop mode most branches only log and show a blocking
            // MessageBox, leaving rt.msg empty, while the amount-decrypt, type 14 and type 16
            // branches set rt.msg in both modes, and type 16 never shows a box.
            bool isweb = false;
            if (payinfo != null && payinfo.is_web == 1)
            {
                isweb = true;
            }

            // A null payinfo is reported here rather than thrown, so Main can return rt without
            // touching payinfo.
            if (payinfo == null)
            {
                if (isweb)
                {
                    rt.msg = "主参数不能为null";
                }
                else
                {
                    GLog.WLog("主参数不能为null");
                    MessageBox.Show("主参数不能为null");
                }
                return false;
            }
            // When IsTdRWKJ is "1" both the Swfitpass merchant number and key must be present
            // before any other check.
            if ("1" == payinfo.IsTdRWKJ)
            {
                if (string.IsNullOrEmpty(payinfo.SwfitpassMchNo))
                {
                    if (isweb)
                    {
                        rt.msg = "SwfitpassMchNo不能为空！";
                    }
                    else
                    {
                        MessageBox.Show("SwfitpassMchNo不能为空！");
                    }
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.SwfitpassKey))
                {
                    if (isweb)
                    {
                        rt.msg = "SwfitpassKey不能为空！";
                    }
                    else
                    {
                        MessageBox.Show("SwfitpassKey不能为空！");
                    }
                    return false;
                }

            }

            //对total_amount_enc进行处理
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
                    if (!isweb)
                    {
                        MessageBox.Show(rt.msg);
                    }
                    return false;
                }
            }

            // Required for every interface type, including those that skip the checks below.
            if (string.IsNullOrEmpty(payinfo.zalreno_id))
            {
                if (isweb)
                {
                    rt.msg = "zalreno_id不能为空！";
                }
                else
                {
                    GLog.WLog("zalreno_id不能为空！");
                    MessageBox.Show("zalreno_id不能为空！");
                }
                return false;
            }
            // Type 16 needs only auth_code and sub_appid and skips every later check, including
            // server_ip and total_amount.
            if (payinfo.interface_type == 16)
            {
                if (string.IsNullOrEmpty(payinfo.auth_code))
                {
                    rt.msg = "auth_code不能为空！";
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.sub_appid))
                {
                    rt.msg = "sub_appid！";
                    return false;
                }
                return true;
            }


            // Types 8 and 92 need nothing beyond zalreno_id.
            if (payinfo.interface_type == 8)
            {
                //不需要验证其他参数
                return true;
            }
            if (payinfo.interface_type == 92)
            {
                //不需要验证其他参数
                return true;
            }
            if (payinfo.interface_type == 14)
            {
                // path and appid may not both be set; example: path "x" with appid empty passes,
                // path "x" with appid "y" fails.
                if (!string.IsNullOrEmpty(payinfo.path) && !string.IsNullOrEmpty(payinfo.appid))
                {
                    rt.msg = "path和appid不能同时请求！";
                    if (!isweb)
                    {
                        MessageBox.Show(rt.msg);
                    }
                    return false;
                }
                // At least one of path, appid and subscribeAppid is required; subscribeAppid may
                // be combined with either of the other two.
                if (string.IsNullOrEmpty(payinfo.path) && string.IsNullOrEmpty(payinfo.appid) && string.IsNullOrEmpty(payinfo.subscribeAppid))
                {
                    rt.msg = "path,appid,subscribeAppid不能同时为空！";
                    if (!isweb)
                    {
                        MessageBox.Show(rt.msg);
                    }
                    return false;
                }
                return true;
            }

            // From here on the checks apply to every remaining type.
            if (string.IsNullOrEmpty(payinfo.server_ip))
            {
                if (isweb)
                {
                    rt.msg = "server_ip不能为空";
                }
                else
                {
                    GLog.WLog("server_ip不能为空");
                    MessageBox.Show("server_ip不能为空");
                }
                return false;
            }

            if (string.IsNullOrEmpty(payinfo.app_name))
            {
                if (isweb)
                {
                    rt.msg = "app_name 产品简称不能为空";
                }
                else
                {
                    GLog.WLog("app_name 产品简称不能为空");
                    MessageBox.Show("app_name 产品简称不能为空");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                if (isweb)
                {
                    rt.msg = "softdog_id 锁号不能为空，取不到请传8个0。‘00000000’";
                }
                else
                {
                    GLog.WLog("softdog_id 锁号不能为空，取不到请传8个0。‘00000000’");
                    MessageBox.Show("softdog_id 锁号不能为空，取不到请传8个0。‘00000000’");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.flow_no))
            {
                if (isweb)
                {
                    rt.msg = "flow_no 流水号不能为空";
                }
                else
                {
                    GLog.WLog("flow_no 流水号不能为空");
                    MessageBox.Show("flow_no 流水号不能为空");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.branch_no))
            {
                if (isweb)
                {
                    rt.msg = "branch_no 门店号(机构号)不能为空";
                }
                else
                {
                    GLog.WLog("branch_no 门店号(机构号)不能为空");
                    MessageBox.Show("branch_no 门店号(机构号)不能为空");
                }
                return false;
            }
            if (payinfo.interface_type == 0 || payinfo.interface_type == 1 || payinfo.interface_type == 11
                || payinfo.interface_type == 2 || payinfo.interface_type == 3)
            {
                // Applies to types 0, 1, 2, 3 and 11: "0.00" or a negative amount fails, "0.01"
                // passes.
                if (payinfo.total_amount.TryDec() <= 0.00M)
                {
                    if (isweb)
                    {
                        rt.msg = "total_amount不能为0";
                    }
                    else
                    {
                        GLog.WLog("total_amount不能为0");
                        MessageBox.Show("total_amount不能为0");
                    }
                    return false;
                }
            }
            // Types 1, 3 and 11 must name the original trade time and payment method.
            if (payinfo.interface_type == 1 || payinfo.interface_type == 11 || payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.OrgTradeTime) || string.IsNullOrEmpty(payinfo.pay_way))
                {
                    if (isweb)
                    {
                        rt.msg = "OrgTradeTime,pay_way不能为空";
                    }
                    else
                    {
                        GLog.WLog("OrgTradeTime,pay_way不能为空！");
                        MessageBox.Show("OrgTradeTime,pay_way不能为空！");
                    }
                    return false;
                }
            }
            if (string.IsNullOrEmpty(payinfo.order_title))
            {
                if (isweb)
                {
                    rt.msg = "订单标题不能为空，以'条码支付-'开头";
                }
                else
                {
                    GLog.WLog("订单标题不能为空，以'条码支付-'开头");
                    MessageBox.Show("  订单标题不能为空，以'条码支付-'开头");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.branch_name))
            {
                if (isweb)
                {
                    rt.msg = "门店名称branch_name不能为空！";
                }
                else
                {
                    GLog.WLog("门店名称branch_name不能为空！");
                    MessageBox.Show("  门店名称branch_name不能为空！");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.evmetor_posid))
            {
                if (isweb)
                {
                    rt.msg = "evmetor_posid不能为空！";
                }
                else
                {
                    GLog.WLog("evmetor_posid不能为空！");
                    MessageBox.Show("  evmetor_posid不能为空！");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.evmetor_oper_id))
            {
                if (isweb)
                {
                    rt.msg = "操作员ID,evmetor_oper_id不能为空！";
                }
                else
                {
                    GLog.WLog("操作员ID,evmetor_oper_id不能为空！");
                    MessageBox.Show("  操作员ID,evmetor_oper_id不能为空！");
                }
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.evmetor_oper_name))
            {
                if (isweb)
                {
                    rt.msg = "操作员姓名，evmetor_oper_name不能为空！";
                }
                else
                {
                    GLog.WLog("操作员姓名，evmetor_oper_name不能为空！");
                    MessageBox.Show("  操作员姓名，evmetor_oper_name不能为空！");
                }
                return false;
            }
            if (payinfo.interface_type == 2 || payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.pay_way))
                {
                    if (isweb)
                    {
                        rt.msg = "pay_way不能为空！";
                    }
                    else
                    {
                        MessageBox.Show("  pay_way不能为空！");
                    }
                    return false;
                }
            }
            // An order query needs at least one identifier, either the merchant order number or
            // the trade number.
            if (payinfo.interface_type == 3 && string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.trade_no))
            {
                if (isweb)
                {
                    rt.msg = "out_trade_no和trade_no不能同时为空！";
                }
                else
                {
                    MessageBox.Show("out_trade_no和trade_no不能同时为空！");
                }
                return false;
            }
            // Barcode pay cannot proceed without the scanned payment code.
            if (payinfo.interface_type == 6 && string.IsNullOrEmpty(payinfo.auth_code))
            {
                if (isweb)
                {
                    rt.msg = "auth_code不能为空！";
                }
                else
                {
                    MessageBox.Show("  auth_code不能为空！");
                }
                return false;
            }
            // Cancel and close act on an existing order, so its merchant order number is required.
            if (payinfo.interface_type == 5 || payinfo.interface_type == 9)
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    if (isweb)
                    {
                        rt.msg = "out_trade_no不能为空！";
                    }
                    else
                    {
                        MessageBox.Show("out_trade_no不能为空！");
                    }
                    return false;
                }
            }
            return true;
        }

        //接口类型（2:正扫获取二维码 11:退款不带界面 3:订单查询）
        public static string GetAppVer()
        {
            string verAsm = "1.0.0.0";
            try
            {
                object[] attributes = Assembly.GetExecutingAssembly().
                                            GetCustomAttributes(
                                               typeof(AssemblyFileVersionAttribute), false);
                if (attributes.Length > 0)
                {
                    verAsm = ((AssemblyFileVersionAttribute)attributes[0]).Version;
                }
            }
            catch  { }
            return verAsm;
        }
        //添加产品
        public int AddGoodsDetail(ZalreNoInfo payinfo, string goods_id, string goods_name, string quantity, string price)
        {
            // Returns 0 for a null payinfo and 1 after appending; the list is created on first
            // use. Each argument is trimmed, so a null string argument throws
            // NullReferenceException instead of returning 0.
            if (payinfo == null)
            {
                return 0;
            }
            else
            {
                if (payinfo.goods_detail == null)
                {
                    payinfo.goods_detail = new List<goods_detail>();
                }
                payinfo.goods_detail.Add(new goods_detail { goods_id = goods_id.Trim(), goods_name = goods_name.Trim(), quantity = quantity.Trim(), price = price.Trim() });
                return 1;
            }
        }
        /// <summary>
        /// Same as AddGoodsDetail with an extra item_subno, which is stored as "" when null; the
        /// other four arguments must still be non-null.
        /// </summary>
        public int AddGoodsDetail2(ZalreNoInfo payinfo, string goods_id, string goods_name, string quantity, string price, string item_subno)
        {

            if (payinfo == null)
            {
                return 0;
            }
            else
            {
                if (payinfo.goods_detail == null)
                {
                    payinfo.goods_detail = new List<goods_detail>();
                }
                payinfo.goods_detail.Add(new goods_detail { goods_id = goods_id.Trim(), goods_name = goods_name.Trim(), quantity = quantity.Trim(), price = price.Trim(), item_subno = item_subno == null ? "" : item_subno.Trim() });
                return 1;
            }
        }

        /// <summary>
        /// Asks a fixed merchant-info endpoint for the merchant name using zalreno_id, app name and
        /// lock numbers; server_ip is not used. Outcome in tradeflag: 1 when a merchant name came
        /// back, 2 when the reply parsed but had no name, 0 when the request or parsing threw.
        /// </summary>
        public PayReturnToProduct GetMchName(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                //读mch_name
                JsonSerializerSettings mchnameset = new JsonSerializerSettings();
                // Ignore leaves null and default-valued fields out of the JSON, so unset lock
                // numbers are not sent.
                mchnameset.DefaultValueHandling = DefaultValueHandling.Ignore;

                DateTime dtNow = MU.GUTCA8(DateTime.Now);
                string reqeustTime = dtNow.ToString("yyyy-MM-dd HH:mm:ss");
                MchInfoIn mchInfoIn = new MchInfoIn { zalreno_id = payinfo.zalreno_id, request_time = reqeustTime, app_name = payinfo.app_name, softdog_id = payinfo.softdog_id, lock_serial_no = payinfo.lock_serial_no };
                string req0 = JsonConvert.SerializeObject(mchInfoIn, mchnameset);

                MchInfoInV2 mchInfoInV2 = new MchInfoInV2();
                // The whole request JSON is AES-encrypted and sent only as aes_data inside the
                // outer wrapper.
                string enString = GetMchName_AES.Encrypt(req0);
                mchInfoInV2.aes_data = enString;
                GLog.WLog("GetMchName");
                string reqStr = JsonConvert.SerializeObject(mchInfoInV2, mchnameset);
                // Third argument is the timeout passed to MU.HttpReq, 10 here, shorter than the
                // other handlers use.
                string r0 = MU.HttpReq("http://merchant.gateway.example:18110/api/mchinfov2", reqStr, 10);
                GLog.WLog("GetMchName结束：" + r0);
                MchInfoOut mchInfoOut = JsonConvert.DeserializeObject<MchInfoOut>(r0);
                if (mchInfoOut != null && !string.IsNullOrEmpty(mchInfoOut.merchant_name))
                {
                    rt.merchant_name = mchInfoOut.merchant_name;
                    rt.zalreno_channel = mchInfoOut.zalreno_channel;

                    rt.tradeflag = 1;
                }
                else
                {
                    rt.tradeflag = 2;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("GetMchName结束：" + ex.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }

        // 正扫创建二维
        public PayReturnToProduct Precreate(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Asks the server for a scan-to-pay QR code. Unlike the other order-creating handlers
            // it does not check cust_out_trade_no, so any caller-supplied out_trade_no is always
            // replaced by a generated one. Only tradeflag reports the outcome; rt.code and rt.msg
            // are not set here.
            try
            {
                //如果携带了商户单号，则采用，商户将负责商户单号的唯一性。
                //如果未携带则自动按照设计生成的模式生成，生成后会返回可供查询的商户单号。
                //不能超过21个字符
                payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);


                GLog.WLog("创建二维码开始");
                string reqStr = JsonConvert.SerializeObject(pModel);
                string ipstr = payinfo.server_ip;
                // Plain http to server_ip on GParam._zalreNoPort with a fixed timeout argument of
                // 30.
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/tradeprecreate", reqStr, 30);
                GLog.WLog("创建二维码结束：" + r0);

                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                   zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    //不为空，读取到支付类型
                    if (zalreNoRetInfo != null && !string.IsNullOrEmpty(zalreNoRetInfo.zalreno_channel) && !string.IsNullOrWhiteSpace(zalreNoRetInfo.zalreno_channel))
                    {
                        try
                        {
                            GParam.zalreno_channel = zalreNoRetInfo.zalreno_channel;
                            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "zalreno_channel", zalreNoRetInfo.zalreno_channel.Trim(), GParam.CfgIniFullName);
                        }
                        catch (Exception exWritePayWay)
                        {
                            GLog.WLog("exWritePayWay:" + exWritePayWay.Message);
                        }
                    }

                    // A reply without a code throws in ToUpper and ends in the catch below with
                    // tradeflag 0.
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        rt.out_trade_no = payinfo.out_trade_no;
                        rt.qr_code = zalreNoRetInfo.qr_code;
                        string imgFullName = "";
                        // Also renders the QR text to an image file and returns its full path for
                        // the caller to display.
                        ZalreNoUtil.GenQrCodeFromUrl(zalreNoRetInfo.qr_code, payinfo.out_trade_no, out imgFullName);
                        rt.qr_code_img_full_name = imgFullName;
                        rt.tradeflag = 1;

                        // Records the order locally once a code has been issued.
                        FrmWaitEvmetor.WriteLastOrderTxt(payinfo);
                    }
                }
                catch (Exception ex1)
                {
                    GLog.WLog("Precreate转换结果时出错:" + ex1.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("创建二维码时出错：" + ex.Message);
                rt.tradeflag = 0;
            }

            return rt;
        }
        //订单查询V2
        public PayReturnToProduct OrderQuery(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // V2 order query over https. The reply is read as plain fields here, with no
            // decryption or echo check. tradeflag becomes 1 only for TRADE_SUCCESS; any other
            // status still sets rt.trade_status, rt.code and rt.msg but leaves tradeflag as it
            // was.
            try
            {
                bool isweb = false;
                if (payinfo.is_web == 1)
                {
                    isweb = true;
                }

                //根据siss_pay_id,branch_no,evmetor_posid,evmetor_oper_id,out_trade_no查询信息，并返回mobile_pay_way
                JsonSerializerSettings jstSet = new JsonSerializerSettings();
                jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;


                string https_host = "https://";
                string query_url = https_host + GParam.ApiMainUrl + "/zalreno/v2tradeQuery";

                // Fresh values on every call. The echo strings are "RA" or "RB" plus 16 hex
                // digits, 18 characters each; k and v are one letter plus 15 hex digits, 16
                // characters each.
                string random_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
                string random_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));


                string k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
                string v = ("V" + Guid.NewGuid().ToString("N").Substring(0,15));

                f_req_rsp_model req_model = new f_req_rsp_model { k = k, v = v, r = random_str_a, random_str_b = random_str_b };
                // V2MakeModel builds the request model from payinfo and these per-call values.
                ZalreNoInfo pModel = ZalreNoUtil.V2MakeModel(payinfo, req_model);

                // Set to null so the Ignore settings leave them out of the query JSON.
                pModel.auth_code = null;
                pModel.goods_detail = null;

                string reqStr = JsonConvert.SerializeObject(pModel, jstSet);

                GLog.WLog("查询交易开始");

                DateTime dtStart = DateTime.Now;
                // Timeout argument of 20; the elapsed time is measured around this call only.
                string r0 = MU.HttpReq(query_url, reqStr, 20);
                double totalSecond = (DateTime.Now - dtStart).TotalSeconds;

                string spend= " 耗时：" + (totalSecond).ToString("N2") + "秒";
                GLog.WLog("查询交易结束：" + spend + " 。" + r0);
                // Slow replies of 6 seconds or more get an extra log line; the result is not
                // affected.
                if (totalSecond >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + spend);
                }
                // Outside the inner try, so a malformed reply ends in the outer catch; both
                // catches set tradeflag 0 with different log text.
                ZalreNoRetInfo zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                try
                {
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString()
                        && !string.IsNullOrEmpty(zalreNoRetInfo.trade_status) && !string.IsNullOrEmpty(zalreNoRetInfo.trade_status.Trim()))
                    {
                        string st_str = zalreNoRetInfo.trade_status.Trim().ToUpper();
                        rt.trade_status = st_str;
                        if (st_str == ZalreNoTradeStatus.TRADE_SUCCESS.ToString())
                        {
                            // Each field is copied only when the reply carries it, so values
                            // already in rt are not blanked.
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_no))
                            {
                                rt.trade_no = zalreNoRetInfo.trade_no;
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.out_trade_no))
                            {
                                rt.out_trade_no = zalreNoRetInfo.out_trade_no;
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.total_amount))
                            {
                                rt.total_amount = zalreNoRetInfo.total_amount.TryDec();
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.pay_way))
                            {
                                rt.mobile_pay_way = zalreNoRetInfo.pay_way;
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.third_trade_no))
                            {
                                rt.third_trade_no = zalreNoRetInfo.third_trade_no;
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.attach))
                            {
                                rt.attach = zalreNoRetInfo.attach;
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_time))
                            {
                                rt.OrgTradeTime = zalreNoRetInfo.trade_time;
                            }
                            // Only desktop mode writes the trade number back locally; web callers
                            // get it in rt only.
                            if (!isweb)
                            {
                                //写回交易号
                                ZalreNoUtil.WriteBackTradeNo(zalreNoRetInfo.out_trade_no, zalreNoRetInfo.trade_no, zalreNoRetInfo.pay_way);
                            }
                            rt.tradeflag = 1;
                        }
                    }
                }
                catch (Exception ex1)
                {
                    GLog.WLog("OrderQuery转换结果时出错:" + ex1.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("OrderQuery时出错：" + ex.Message);
                rt.tradeflag = 0;
            }

            return rt;
        }
        //交易条码支付V2
        public PayReturnToProduct BarcodePay(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Barcode (payment-code) pay over https with an encrypted reply. Failures are reported
            // through rt.code FAIL and rt.msg; tradeflag is never set here. Desktop mode also
            // keeps local state: the last order record, the last successful payment code and the
            // written-back trade number.
            try
            {
                //如果携带了商户单号，则采用，商户将负责商户单号的唯一性。
                //如果未携带则自动按照设计生成的模式生成，生成后会返回可供查询的商户单号。
                //超过21个字符会出错
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }


                // Only the first 10 characters of a longer payment code are logged.
                if (!string.IsNullOrEmpty(payinfo.auth_code) && payinfo.auth_code.Length >10)
                {
                    string autocodeCut = payinfo.auth_code.Substring(0, 10) ;
                    GLog.WLog("手机条码：" + autocodeCut);
                }


                // In web mode the flag passed is true, in desktop mode false.
                var latestAC = ZalreNoUtil.LastestAC_Read(payinfo.is_web == 1 ? true : false);
                // Refuses to resend the payment code that last succeeded, as long as both are
                // present and the stored one is longer than 6 characters; no request is sent and
                // the reply is code FAIL.
                if (!string.IsNullOrEmpty(payinfo.auth_code) &&  !string.IsNullOrEmpty(latestAC) && latestAC.Length>6 &&  payinfo.auth_code == latestAC)
                {
                    string rtMsg = "付款码重复使用！";
                    GLog.WLog(rtMsg);
                    rt.msg = rtMsg;
                    rt.code = ZalreNoReturnCode.FAIL.ToString();
                    return rt;
                }
                if (payinfo.is_web != 1)
                {

                    // Written in desktop mode before the request goes out, so the record exists
                    // even if the call fails or hangs; some failures below delete it again.
                    FrmWaitEvmetor.WriteLastOrderTxt(payinfo);
                }


                rt.out_trade_no = payinfo.out_trade_no;
                // A first guess from the payment code itself; it is replaced by the reply's
                // pay_way once a reply is parsed, even if that is null.
                rt.mobile_pay_way = ZalreNoUtil.MobilePayWay(payinfo.auth_code);
                JsonSerializerSettings jstSet = new JsonSerializerSettings();
                jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;

                string https_host = "https://";
                string host = https_host + GParam.ApiMainUrl;
                MyTradeType mtt = MyTradeType.pay;
                string pay_url = host + "/zalreno/v2tradepay";

                string random_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
                string random_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));


                string k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
                string v = ("V" + Guid.NewGuid().ToString("N").Substring(0, 15));

                f_req_rsp_model req_model = new f_req_rsp_model { k = k, v = v, r = random_str_a, random_str_b = random_str_b };

                string reqStr = JsonConvert.SerializeObject(ZalreNoUtil.V2MakeModel(payinfo, req_model, mtt), jstSet);
                GLog.WLog("创建交易，通讯开始");

                DateTime dtStart = DateTime.Now;
                // Uses the timeout worked out in Main, one second less than the cancel-button
                // trigger.
                string r0 = MU.HttpReq(pay_url, reqStr, GParam.httpTimeOut);
                double totalSecond = (DateTime.Now - dtStart).TotalSeconds;

                string spend =" 耗时：" + (totalSecond).ToString("N2") + "秒";
                GLog.WLog("创建交易，通讯结束:" + spend + " 。" + r0);
                if (totalSecond >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + spend);
                }
                #region 对返回结果进行处理

                ZalreNoRetInfo req_rsp_modelnew = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                // Any code other than FAIL must come with rsp_aes_data; otherwise the exception
                // lands in the outer catch as FAIL with that message.
                if (req_rsp_modelnew!= null && !string.IsNullOrEmpty(req_rsp_modelnew.code))
                {
                    if (req_rsp_modelnew.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(req_rsp_modelnew.rsp_aes_data))
                    {
                        throw (new Exception("缺少rsp_aes_data！"));
                    }
                }

                if (req_rsp_modelnew != null && !string.IsNullOrEmpty(req_rsp_modelnew.rsp_aes_data))
                {
                    rsp_aes_model rsp_aes_modelnew = null;
                    // Decrypted with this call's own k and v, so a reply meant for another request
                    // does not decrypt to a usable model.
                    rsp_aes_modelnew = JsonConvert.DeserializeObject<rsp_aes_model>(SPayApply_AES.Decrypt(req_rsp_modelnew.rsp_aes_data, k, v));

                    // The code inside the encrypted part takes priority over the outer one; the
                    // other outer fields are used as they are.
                    if (!string.IsNullOrEmpty(rsp_aes_modelnew.code))
                    {
                        req_rsp_modelnew.code = rsp_aes_modelnew.code;
                    }

                    // Both echo strings must match the ones sent in this request, or the reply is
                    // rejected with an exception.
                    if (rsp_aes_modelnew != null && rsp_aes_modelnew.random_str_a != random_str_a)
                    {
                        throw (new Exception("随机字符串A不相等！"));
                    }
                    if (rsp_aes_modelnew != null && rsp_aes_modelnew.random_str_b != random_str_b)
                    {
                        throw (new Exception("随机字符串B不相等！"));
                    }
                }
                #endregion




                try
                {
                    ZalreNoRetInfo zalreNoRetInfo = req_rsp_modelnew;
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                        rt.mobile_pay_way = zalreNoRetInfo.pay_way;
                        rt.out_trade_no = payinfo.out_trade_no;
                        // Falls back to the requested amount when the reply has none, and below to
                        // the current time from MU.GUTCA8 when it has no trade time.
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.total_amount))
                        {
                            rt.total_amount = zalreNoRetInfo.total_amount.TryDec();
                        }
                        else
                        {
                            rt.total_amount = payinfo.total_amount.TryDec();
                        }
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_time))
                        {
                            rt.OrgTradeTime = zalreNoRetInfo.trade_time;
                        }
                        else
                        {
                            rt.OrgTradeTime = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_no))
                        {
                            rt.trade_no = zalreNoRetInfo.trade_no;
                        }

                        if (payinfo.is_web != 1)
                        {
                            // The payment code is stored as the last used code only after SUCCESS,
                            // so a failed code can be tried again; the flag argument here is
                            // always false because this block runs only outside web mode.
                            if (zalreNoRetInfo.code == ZalreNoReturnCode.SUCCESS.ToString())
                            {
                                ZalreNoUtil.LastestAC(payinfo.auth_code, payinfo.is_web == 1 ? true : false);
                                //写回交易号
                                ZalreNoUtil.WriteBackTradeNo(zalreNoRetInfo.out_trade_no, zalreNoRetInfo.trade_no, zalreNoRetInfo.pay_way);
                            }

                            if (!string.IsNullOrEmpty(zalreNoRetInfo.msg))
                            {
                                // When the reply reports an invalid or rejected payment code, or
                                // evmetor_create_order_fail is "1", the local order record written
                                // before sending is deleted.
                                if (zalreNoRetInfo.msg.Contains("付款码无效")
                                    || zalreNoRetInfo.msg.Contains("Auth code invalid")
                                    || zalreNoRetInfo.msg.Contains("evmetor_create_order_fail")
                                    || zalreNoRetInfo.msg.Contains("授权码无效")
                                    || zalreNoRetInfo.msg.Contains("请扫描微信支付授权码")
                                    || "1" == zalreNoRetInfo.evmetor_create_order_fail)
                                {
                                    FrmWaitEvmetor.DelHisOrder(payinfo.out_trade_no);
                                }
                            }
                        }






                    }
                }
                catch (Exception ex1)
                {
                    GLog.WLog("转换结果时出错:" + ex1.Message);
                    rt.code = ZalreNoReturnCode.FAIL.ToString();
                    rt.msg = ex1.Message;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("创建条码支付时出错：" + ex.Message);
                rt.code = ZalreNoReturnCode.FAIL.ToString();
                rt.msg = ex.Message;
            }

            return rt;
        }

        /// <summary>
        /// Cancels an order over plain http with timeout argument 30. rt.code and rt.msg come from
        /// the reply; tradeflag is 1 on SUCCESS and 0 when the request or parsing throws, otherwise
        /// unchanged.
        /// </summary>
        public PayReturnToProduct OrderCancel(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);

                GLog.WLog("撤销订单 s");
                string reqStr = JsonConvert.SerializeObject(pModel);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/tradecancel", reqStr, 30);
                GLog.WLog("撤销订单 e：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        rt.tradeflag = 1;
                    }
                }
                catch (Exception ex1)
                {
                    GLog.WLog("OrderCancel转换结果时出错:" + ex1.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("OrderCancel时出错：" + ex.Message);
                rt.tradeflag = 0;
            }

            return rt;
        }

        /// <summary>
        /// Closes an order; request, timeout and result handling follow OrderCancel, with a
        /// different endpoint.
        /// </summary>
        public PayReturnToProduct OrderClose(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);

                GLog.WLog("关闭订单 s");
                string reqStr = JsonConvert.SerializeObject(pModel);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/tradeclose", reqStr, 30);
                GLog.WLog("关闭订单 e：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        rt.tradeflag = 1;
                    }
                }
                catch (Exception ex1)
                {
                    GLog.WLog("关闭订单 转换结果时出错:" + ex1.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("关闭订单 时出错：" + ex.Message);
                rt.tradeflag = 0;
            }

            return rt;
        }

        //多合一二维码
        public PayReturnToProduct QrOrder(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Requests a QR code over plain http. In desktop mode it also renders the code to an
            // image and writes the local order record; web callers get only the QR text. Unlike
            // Precreate it keeps a caller-supplied out_trade_no when cust_out_trade_no is "1" and
            // fills rt.msg on errors.
            try
            {
                bool isweb = false;
                if (payinfo.is_web == 1)
                {
                    isweb = true;
                }

                //如果携带了商户单号，则采用，商户将负责商户单号的唯一性。
                //如果未携带则自动按照设计生成的模式生成，生成后会返回可供查询的商户单号。
                //超过21个字符会出错
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                GLog.WLog("商户单号:" + payinfo.out_trade_no);
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);


                GLog.WLog("多合一二维码 s");
                string reqStr = JsonConvert.SerializeObject(pModel);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/tradeqr", reqStr, 30);
                GLog.WLog("多合一二维码 e：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        // The returned number is the one sent, not one read from the reply.
                        rt.out_trade_no = payinfo.out_trade_no;
                        rt.qr_code = zalreNoRetInfo.qr_code;
                        if (!isweb)
                        {
                            string imgFullName = "";
                            ZalreNoUtil.GenQrCodeFromUrl(zalreNoRetInfo.qr_code, payinfo.out_trade_no, out imgFullName);
                            rt.qr_code_img_full_name = imgFullName;

                            FrmWaitEvmetor.WriteLastOrderTxt(payinfo);
                        }
                        rt.tradeflag = 1;
                    }
                }
                catch (Exception ex1)
                {
                    string rtMsg = "多合一二维码 转换结果时出错:" + ex1.Message;
                    rt.msg = rtMsg;
                    GLog.WLog(rtMsg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                string rtMsg = "多合一二维码 时出错：" + ex.Message;
                rt.msg = rtMsg;
                GLog.WLog(rtMsg);
                rt.tradeflag = 0;
            }

            return rt;
        }
        //退款
        public PayReturnToProduct RefundNoUI(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Refund without UI over plain http. The generated number goes into out_request_no, so
            // out_trade_no must already identify the original order.
            try
            {
                //如果携带了退款单号，则采用，商户将负责商户单号的唯一性。
                //如果未携带则自动按照设计生成的模式生成，生成后会返回可供查询的商户单号。
                //超过21个字符会出错
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_request_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);
                // Set before sending so the caller gets the refund number even if the request
                // fails.
                rt.out_request_no = payinfo.out_request_no;

                GLog.WLog("退款 s");
                string reqStr = JsonConvert.SerializeObject(pModel);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/traderefund", reqStr, 30);
                GLog.WLog("退款 e：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                        // The server's out_request_no, when present, replaces the one generated
                        // above.
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.out_request_no))
                        {
                            rt.out_request_no = zalreNoRetInfo.out_request_no;
                        }
                    }
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        // Prefers the reply's order number and falls back to the one sent in the
                        // request.
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.out_trade_no))
                        {
                            rt.out_trade_no = zalreNoRetInfo.out_trade_no;
                        }
                        else
                        {
                            rt.out_trade_no = payinfo.out_trade_no;
                        }
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_no))
                        {
                            rt.trade_no = zalreNoRetInfo.trade_no;
                        }
                        rt.tradeflag = 1;
                    }
                }
                catch (Exception ex1)
                {
                    rt.msg = "退款 转换结果时出错:" + ex1.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                rt.msg = "退款 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }
        //微信公众号支付
        public PayReturnToProduct WxGzhPay(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Creates an order over plain http with GParam.httpTimeOut and returns the server's
            // wft_pay_info for the caller to use. Outcome is reported only through rt.code and
            // rt.msg; tradeflag is never set.
            try
            {
                //如果携带了商户单号，则采用，商户将负责商户单号的唯一性。
                //如果未携带则自动按照设计生成的模式生成，生成后会返回可供查询的商户单号。
                //超过21个字符会出错
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;

                JsonSerializerSettings jstSet = new JsonSerializerSettings();
                jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;
                GLog.WLog("创建微信公众号支付开始");
                // Ignore leaves null and default fields out, unlike the plain handlers that
                // serialize every field.
                string reqStr = JsonConvert.SerializeObject(pModel, jstSet);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/TradeWxGzh", reqStr, GParam.httpTimeOut);
                GLog.WLog("创建微信公众号支付结束：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {

                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                        rt.mobile_pay_way = zalreNoRetInfo.pay_way;
                        rt.out_trade_no = payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.total_amount))
                        {
                            rt.total_amount = zalreNoRetInfo.total_amount.TryDec();
                        }
                        else
                        {
                            // Missing amount and trade time are filled from the request amount and
                            // the current time, as in BarcodePay.
                            rt.total_amount = payinfo.total_amount.TryDec();
                        }
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_time))
                        {
                            rt.OrgTradeTime = zalreNoRetInfo.trade_time;
                        }
                        else
                        {
                            rt.OrgTradeTime = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        // Copied even when null, unlike the guarded fields above.
                        rt.trade_no = zalreNoRetInfo.trade_no;
                        rt.wft_pay_info = zalreNoRetInfo.wft_pay_info;
                    }
                }
                catch (Exception ex1)
                {
                    GLog.WLog("转换结果时出错:" + ex1.Message);
                    rt.code = ZalreNoReturnCode.FAIL.ToString();
                    rt.msg = ex1.Message;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("创建微信公众号支付时出错：" + ex.Message);
                rt.code = ZalreNoReturnCode.FAIL.ToString();
                rt.msg = ex.Message;
            }

            return rt;
        }
        //退款查询
        public PayReturnToProduct RefundQuery(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Queries a refund over plain http; on SUCCESS it returns refund_status and tradeflag
            // 1, with order numbers preferring the reply's values.
            try
            {
                ZalreNoInfo pModel = ZalreNoUtil.MakeModel(payinfo);

                GLog.WLog("退款查询 s");
                string reqStr = JsonConvert.SerializeObject(pModel);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/traderefundQuery", reqStr, 30);
                GLog.WLog("退款查询 e：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }
                    if (zalreNoRetInfo != null && zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.out_trade_no))
                        {
                            rt.out_trade_no = zalreNoRetInfo.out_trade_no;
                        }
                        else
                        {
                            rt.out_trade_no = payinfo.out_trade_no;
                        }
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_no))
                        {
                            rt.trade_no = zalreNoRetInfo.trade_no;
                        }
                        rt.refund_status = zalreNoRetInfo.refund_status;
                        rt.tradeflag = 1;
                    }
                }
                catch (Exception ex1)
                {
                    rt.msg = "退款 转换结果时出错:" + ex1.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                rt.msg = "退款 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        //WxAddDevConfig
        public PayReturnToProduct WxAddDevConfig(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Sends a device configuration request (type 14) over plain http. It only copies code
            // and msg from the reply; tradeflag is set to 0 on errors and never to 1.
            try
            {
                // Built from the current time from MU.GUTCA8, GParam._spay_sp and zalreno_id, then
                // handed to RsaHelper.GetEnc.
                string puls_request_data = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") + GParam._spay_sp + payinfo.zalreno_id;
                // The same builder, capacity 2000, receives both outputs; the version is copied
                // out before the second call writes into it.
                StringBuilder sb_outVersion = new StringBuilder(2000);
                RsaHelper.GetVer(sb_outVersion, 2000);
                payinfo.version = sb_outVersion.ToString();
                RsaHelper.GetEnc(puls_request_data, sb_outVersion, 2000);
                payinfo.request_data = sb_outVersion.ToString();



                GLog.WLog("WxAddDevConfig s");
                // The whole payinfo, including the just-set version and request_data, is
                // serialized without Ignore settings, so null fields are sent too.
                string reqStr = JsonConvert.SerializeObject(payinfo);
                string ipstr = payinfo.server_ip;
                string r0 = MU.HttpReq("http://" + ipstr + ":" + GParam._zalreNoPort + "/zalreno/WxAddDevConfig", reqStr, 30);
                GLog.WLog("WxAddDevConfig e：" + r0);
                ZalreNoRetInfo zalreNoRetInfo = null;
                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }

                }
                catch (Exception ex1)
                {
                    rt.msg = "WxAddDevConfig 转换结果时出错:" + ex1.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                rt.msg = "WxAddDevConfig 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// Returns the file's MD5 as 32 upper-case hex digits, since the dashes from
        /// BitConverter.ToString are removed, or "" when the file cannot be opened or read.
        /// </summary>
        private static string GetMd5Hash(string pathName)
        {
            string strResult = "";
            string strHashData = "";

            byte[] arrbytHashValue;
            System.IO.FileStream oFileStream = null;

            System.Security.Cryptography.MD5CryptoServiceProvider oMD5Hasher =
                new System.Security.Cryptography.MD5CryptoServiceProvider();

            try
            {
                oFileStream = new System.IO.FileStream(pathName,
                FileMode.Open, FileAccess.Read, FileShare.Read);
                arrbytHashValue = oMD5Hasher.ComputeHash(oFileStream);
                strHashData = System.BitConverter.ToString(arrbytHashValue);
                strHashData = strHashData.Replace("-", "");
                strResult = strHashData;
            }
            catch (System.Exception)
            {
            }
            finally
            {
                if (oFileStream != null)
                    oFileStream.Close();
            }
            return strResult;
        }
        /// <summary>
        /// Refund query over https; request building matches OrderQuery, with timeout argument 30,
        /// and result handling matches RefundQuery. The reply is read as plain fields without
        /// decryption.
        /// </summary>
        public PayReturnToProduct RefundQueryHttps(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                JsonSerializerSettings jstSet = new JsonSerializerSettings();
                jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;


                string https_host = "https://";
                string query_url = https_host + GParam.ApiMainUrl + "/zalreno/V2TradeRefundQuery";

                string random_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
                string random_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));


                string k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
                string v = ("V" + Guid.NewGuid().ToString("N").Substring(0, 15));

                f_req_rsp_model req_model = new f_req_rsp_model { k = k, v = v, r = random_str_a, random_str_b = random_str_b };
                ZalreNoInfo pModel = ZalreNoUtil.V2MakeModel(payinfo, req_model);

                pModel.auth_code = null;
                pModel.goods_detail = null;

                string reqStr = JsonConvert.SerializeObject(pModel, jstSet);

                GLog.WLog("退款查询 开始");

                DateTime dtStart = DateTime.Now;
                string r0 = MU.HttpReq(query_url, reqStr, 30);
                double totalSecond = (DateTime.Now - dtStart).TotalSeconds;

                string spend = " 耗时：" + (totalSecond).ToString("N2") + "秒";
                GLog.WLog("退款查询 结束：" + spend + " 。" + r0);
                if (totalSecond >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + spend);
                }
                ZalreNoRetInfo query_rsp = null;
                try
                {
                    query_rsp = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                    if (query_rsp != null)
                    {
                        rt.code = query_rsp.code;
                        rt.msg = query_rsp.msg;
                    }
                    if (query_rsp != null && query_rsp.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        if (!string.IsNullOrEmpty(query_rsp.out_trade_no))
                        {
                            rt.out_trade_no = query_rsp.out_trade_no;
                        }
                        else
                        {
                            rt.out_trade_no = payinfo.out_trade_no;
                        }
                        if (!string.IsNullOrEmpty(query_rsp.trade_no))
                        {
                            rt.trade_no = query_rsp.trade_no;
                        }
                        rt.refund_status = query_rsp.refund_status;
                        rt.tradeflag = 1;
                        
                    }
                }
                catch (Exception ex1)
                {
                    rt.msg = "退款 转换结果时出错:" + ex1.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                rt.msg = "退款 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// Sends payinfo as is to the https endpoint and copies the reply into rt with
        /// MU.CopyModel. tradeflag becomes 1 only if rt.code is SUCCESS after the copy.
        /// </summary>
        public PayReturnToProduct WxFaceAuthInfo(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                // Preset to FAIL so the result still reads as failed if the copy does not set a
                // code or the request throws.
                rt.code = ZalreNoReturnCode.FAIL.ToString();

                JsonSerializerSettings jstSet = new JsonSerializerSettings();
                jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;

                string https_host = "https://";
                string query_url_his = https_host + GParam.ApiMainUrl + "/zalreno/WxFaceAuthInfo";

                string reqStr = JsonConvert.SerializeObject(payinfo, jstSet);

                GLog.WLog("WxFaceAuthInfo 开始");

                DateTime dtStart = DateTime.Now;
                string r0 = MU.HttpReq(query_url_his, reqStr, 30);
                double totalSecond = (DateTime.Now - dtStart).TotalSeconds;

                string spend = " 耗时：" + (totalSecond).ToString("N2") + "秒";
                GLog.WLog("WxFaceAuthInfo 结束：" + spend + " 。" + r0);
                if (totalSecond >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + spend);
                }
                try
                {
                    MU.CopyModel(JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0), rt);
                   
                    if (rt.code == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        rt.tradeflag = 1;
                    } 
                }
                catch (Exception ex1)
                {
                    rt.msg = "WxFaceAuthInfo 转换结果时出错:" + ex1.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                rt.msg = "WxFaceAuthInfo 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// Shows the verification dialog, which receives rt; code starts as FAIL so closing the
        /// dialog without a result reports failure.
        /// </summary>
        public PayReturnToProduct ShowVerification(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                rt.code = ZalreNoReturnCode.FAIL.ToString();
                try
                {
                    using (FrmVerification ff = new FrmVerification(payinfo, rt))
                    {
                        ff.ShowDialog();
                    }

                }
                catch (Exception ex1)
                {
                    rt.msg = "ShowVerification 转换结果时出错:" + ex1.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception ex)
            {
                rt.msg = "ShowVerification 时出错：" + ex.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// Exchanges a payment code for an id over https. The reply is copied into rt without
        /// decryption or echo checks, and tradeflag is never set.
        /// </summary>
        public PayReturnToProduct AuthCodeToOpenId(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                JsonSerializerSettings jstSet = new JsonSerializerSettings();
                jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;


                string https_host = "https://";
                string pay_url = https_host + GParam.ApiMainUrl + "/zalreno/V2AuthCodeToOpenId";

                string random_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
                string random_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));


                string k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
                string v = ("V" + Guid.NewGuid().ToString("N").Substring(0, 15));

                f_req_rsp_model req_model = new f_req_rsp_model { k = k, v = v, r = random_str_a, random_str_b = random_str_b };

                string reqStr = JsonConvert.SerializeObject(ZalreNoUtil.V2MakeModel(payinfo, req_model, MyTradeType.auth_code_to_openid), jstSet);
                GLog.WLog("通讯开始");

                // A Stopwatch measures the call; the elapsed milliseconds are divided by 1000 as
                // decimals, so 6500 ms logs as 6.50 seconds and triggers the slow-call line.
                Stopwatch swTS = new Stopwatch();
                swTS.Start();
                string r0 = MU.HttpReq(pay_url, reqStr, GParam.httpTimeOut);
                swTS.Stop();
                GLog.WLog("通讯结束:" + ((decimal)swTS.ElapsedMilliseconds / (decimal)1000).ToString("F2") + " 秒 。" + r0);
                if (((decimal)swTS.ElapsedMilliseconds / (decimal)1000) >= 6m)
                {
                    GLog.WLog("通讯耗时超过6秒。");
                }

                #region 对返回结果进行处理


                ZalreNoRetInfo req_rsp_modelnew = JsonConvert.DeserializeObject<ZalreNoRetInfo>(r0);
                #endregion


                // A reply that deserializes to null leaves rt unchanged; an exception sets code
                // FAIL and the message.
                if (req_rsp_modelnew != null)
                {
                    MU.CopyModel(req_rsp_modelnew, rt);
                }


            }
            catch (Exception ex)
            {
                GLog.WLog("出错：" + ex.Message);
                rt.code = ZalreNoReturnCode.FAIL.ToString();
                rt.msg = ex.Message;
            }


            return rt;
        }



        //是否存在订单
        public bool CheckOrder(string zalreNoId, string outTradeNo, string server_ip, string server_port)
        {

            // Asks the server whether out_trade_no exists for zalreNoId and returns true only when
            // the decrypted reply's ex is "1". Exceptions are not caught here: a missing sign or
            // rsp_aes_data on a non-FAIL reply, a failed signature check or a decrypt error
            // reaches the caller. A FAIL reply without data returns false.
            JsonSerializerSettings jstSet = new JsonSerializerSettings();
            jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;

            string https_host = "https://";
            string pay_url = https_host + GParam.ApiMainUrl + "/zalreno/checkorder";

            string random_str_x = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string random_str_b = (Guid.NewGuid().ToString("N").Substring(0, 16));


            // Unlike the V2 handlers, k and v are 16 hex digits with no letter prefix.
            string k = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string v = (Guid.NewGuid().ToString("N").Substring(0, 16));

            CheckOrderReq v3CheckOrderReq = new CheckOrderReq() { random_str_b = random_str_b };
            // The timestamp is UTC plus eight hours.
            DateTime dt_now = DateTime.UtcNow;
            //获取北京时间
            dt_now = dt_now.AddHours(8);
            v3CheckOrderReq.timestamp = dt_now.ToString("yyyy-MM-dd HH:mm:ss");
            v3CheckOrderReq.zalreno_id = zalreNoId;
            v3CheckOrderReq.out_trade_no = outTradeNo;
            // The request carries the per-call key material encrypted with V2RsaHelper's RSA key
            // together with the index of that key, while the payload itself is AES-encrypted with
            // k and v.
            req_rsa_model req_rsa = new req_rsa_model { k = k, v = v, r = random_str_x };

            string rsa_str = JsonConvert.SerializeObject(req_rsa, jstSet);
            string req_str = JsonConvert.SerializeObject(v3CheckOrderReq, jstSet);
            string http_req_str = JsonConvert.SerializeObject(new v3httpreq() { 
                req_rsa_index = V2RsaHelper.GetRsaIndex(),
                req_rsa_data = V2RsaHelper.RSAEncrypt(rsa_str), 
                req_aes_data= SPayApply_AES.Encrypt(req_str, req_rsa.k,req_rsa.v)}, jstSet);

            GLog.WLog("订单是否存在，通讯开始");


            Stopwatch swTotal = Stopwatch.StartNew();
            string http_rsp_str = MU.HttpReq(pay_url, http_req_str, GParam.httpTimeOut);
            swTotal.Stop();
            decimal totalSecond = (decimal)(swTotal.ElapsedMilliseconds) / (decimal)1000;

            string spend = " 耗时：" + totalSecond.ToString("N2") + "秒";
            GLog.WLog("订单是否存在，通讯结束:" + spend + " 。" + http_rsp_str);

            if (totalSecond >= 6m)
            {
                GLog.WLog("通讯耗时超过6秒" + spend);
            }


            v3httprsp http_rsp_model = JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str);
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                // A successful code must carry a signature, and the next check also requires
                // encrypted data.
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.sign))
                {
                    throw (new Exception("缺少 sign！"));
                }
            }
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
                {
                    throw (new Exception("缺少rsp_aes_data！"));
                }
            }

            //验证签名
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.sign))
            {
                // The signature is checked over the whole raw reply text against
                // V2RsaHelper._pub_key before anything is decrypted.
                if (!ZalreNoUtil.CheckSign(http_rsp_str, V2RsaHelper._pub_key))
                {
                    throw (new Exception("验证签名错误。"));
                }
            }

            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
            {
                // The reply is decrypted with this call's own k and v; the random strings are not
                // checked here.
                CheckOrderRsp rsp_aes_modelnew = JsonConvert.DeserializeObject<CheckOrderRsp>(
                    SPayApply_AES.Decrypt(JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str).rsp_aes_data
                    , req_rsa.k, req_rsa.v));
                if (rsp_aes_modelnew.ex == "1")
                {
                    return true;
                }
                return false;     
            }
            return false;
        }

        /// <summary>
        /// Looks up merchant numbers for a list of lock numbers on a fixed host, with the same
        /// envelope, signature and exception rules as CheckOrder. Returns an empty list when the
        /// reply has no encrypted data, otherwise the decrypted mch_nos.
        /// </summary>
        public List<MchNoInfoItem> GetMchNo(List<string> dog_nos, string server_ip, string server_port, string branch_no, string pos_id)
        {
            List<MchNoInfoItem> mchNoInfoItems = new List<MchNoInfoItem>();
            JsonSerializerSettings jstSet = new JsonSerializerSettings();
            jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;

            string https_host = "https://";
            string pay_url = https_host + "cloud.gateway.example" + "/zalreno/GetMchNo";

            string random_str_x = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string random_str_b = (Guid.NewGuid().ToString("N").Substring(0, 16));


            string k = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string v = (Guid.NewGuid().ToString("N").Substring(0, 16));

            GetMchNoReq v3ModGetMchNoReq = new GetMchNoReq() { random_str_b = random_str_b };
            DateTime dt_now = DateTime.UtcNow;
            //获取北京时间
            dt_now = dt_now.AddHours(8);
            v3ModGetMchNoReq.timestamp = dt_now.ToString("yyyy-MM-dd HH:mm:ss");

            v3ModGetMchNoReq.dog_nos = dog_nos;
            // branch_no and pos_id are set only when they are not blank, and the Ignore settings
            // then leave them out of the payload.
            if (!string.IsNullOrWhiteSpace(branch_no))
            {
                v3ModGetMchNoReq.branch_no = branch_no;
            }
            if (!string.IsNullOrWhiteSpace(pos_id))
            {
                v3ModGetMchNoReq.pos_id = pos_id;
            }
            req_rsa_model req_rsa = new req_rsa_model { k = k, v = v, r = random_str_x };

            string rsa_str = JsonConvert.SerializeObject(req_rsa, jstSet);
            string req_str = JsonConvert.SerializeObject(v3ModGetMchNoReq, jstSet);
            string http_req_str = JsonConvert.SerializeObject(new v3httpreq()
            {
                req_rsa_index = V2RsaHelper.GetRsaIndex(),
                req_rsa_data = V2RsaHelper.RSAEncrypt(rsa_str),
                req_aes_data = SPayApply_AES.Encrypt(req_str, req_rsa.k, req_rsa.v)
            }, jstSet);

            GLog.WLog("订单是否存在，通讯开始");


            Stopwatch swTotal = Stopwatch.StartNew();
            string http_rsp_str = MU.HttpReq(pay_url, http_req_str, GParam.httpTimeOut);
            swTotal.Stop();
            decimal totalSecond = (decimal)(swTotal.ElapsedMilliseconds) / (decimal)1000;

            string spend = " 耗时：" + totalSecond.ToString("N2") + "秒";
            GLog.WLog("订单是否存在，通讯结束:" + spend + " 。" + http_rsp_str);

            if (totalSecond >= 6m)
            {
                GLog.WLog("通讯耗时超过6秒" + spend );
            }


            v3httprsp http_rsp_model = JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str);
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.sign))
                {
                    throw (new Exception("缺少 sign！"));
                }
            }
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
                {
                    throw (new Exception("缺少rsp_aes_data！"));
                }
            }

            //验证签名
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.sign))
            {
                if (!ZalreNoUtil.CheckSign(http_rsp_str, V2RsaHelper._pub_key))
                {
                    throw (new Exception("验证签名错误。"));
                }
            }

            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
            {
                GetMchNoRsp rsp_aes_modelnew =  JsonConvert.DeserializeObject<GetMchNoRsp>(
                    SPayApply_AES.Decrypt(JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str).rsp_aes_data
                    , req_rsa.k, req_rsa.v));
                mchNoInfoItems = rsp_aes_modelnew.mch_nos;
            }
            return mchNoInfoItems;
        }

        /// <summary>
        /// Fetches a charge QR for a lock number and zalreNoId with the CheckOrder envelope. After
        /// the signature check a FAIL code is thrown with the server's msg. With no encrypted data
        /// the method returns an empty V3ChargeQrRsp.
        /// </summary>
        public V3ChargeQrRsp GetChargeQr(string zalreNoId, string dog_no, string server_ip, string server_port)
        {
            V3ChargeQrRsp v3ChargeQrRsp = new V3ChargeQrRsp();
            JsonSerializerSettings jstSet = new JsonSerializerSettings();
            jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;
            string https_host = "https://";
            string pay_url = https_host + "cloud.gateway.example" + "/zalreno/V3ChargeQr";

            string random_str_x = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string random_str_b = (Guid.NewGuid().ToString("N").Substring(0, 16));


            string k = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string v = (Guid.NewGuid().ToString("N").Substring(0, 16));

            V3ChargeQrReq v3ChargeQrReq = new V3ChargeQrReq() { random_str_b = random_str_b };
            DateTime dt_now = DateTime.UtcNow;
            //获取北京时间
            dt_now = dt_now.AddHours(8);
            v3ChargeQrReq.timestamp = dt_now.ToString("yyyy-MM-dd HH:mm:ss");
            v3ChargeQrReq.softdog_id = dog_no;
            v3ChargeQrReq.zalreno_id = zalreNoId;
            req_rsa_model req_rsa = new req_rsa_model { k = k, v = v, r = random_str_x };

            string rsa_str = JsonConvert.SerializeObject(req_rsa, jstSet);
            string req_str = JsonConvert.SerializeObject(v3ChargeQrReq, jstSet);
            string http_req_str = JsonConvert.SerializeObject(new v3httpreq()
            {
                req_rsa_index = V2RsaHelper.GetRsaIndex(),
                req_rsa_data = V2RsaHelper.RSAEncrypt(rsa_str),
                req_aes_data = SPayApply_AES.Encrypt(req_str, req_rsa.k, req_rsa.v)
            }, jstSet);

            GLog.WLog("订单是否存在，通讯开始");


            Stopwatch swTotal = Stopwatch.StartNew();
            string http_rsp_str = MU.HttpReq(pay_url, http_req_str, GParam.httpTimeOut);
            swTotal.Stop();
            decimal totalSecond = (decimal)(swTotal.ElapsedMilliseconds) / (decimal)1000;

            string spend = " 耗时：" + totalSecond.ToString("N2") + "秒" ;
            GLog.WLog("订单是否存在，通讯结束:" + spend + " 。" + http_rsp_str);

            if (totalSecond >= 6m)
            {
                GLog.WLog("通讯耗时超过6秒" + spend);
            }


            v3httprsp http_rsp_model = JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str);
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.sign))
                {
                    throw (new Exception("缺少 sign！"));
                }
            }
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
                {
                    throw (new Exception("缺少rsp_aes_data！"));
                }
            }

            //验证签名
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.sign))
            {
                if (!ZalreNoUtil.CheckSign(http_rsp_str, V2RsaHelper._pub_key))
                {
                    throw (new Exception("验证签名错误。"));
                }
            }

            // Unlike CheckOrder and GetMchNo, a FAIL reply becomes an exception carrying the
            // server's message rather than a default result.
            if (http_rsp_model != null)
            {
                if (http_rsp_model.code == ZalreNoReturnCode.FAIL.ToString())
                {
                    throw (new Exception(http_rsp_model.msg));
                }
            }
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
            {
                v3ChargeQrRsp = JsonConvert.DeserializeObject<V3ChargeQrRsp>(
                    SPayApply_AES.Decrypt(JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str).rsp_aes_data
                    , req_rsa.k, req_rsa.v));
            }
            return v3ChargeQrRsp;
        }

        /// <summary>
        /// Fetches the merchant balance; request, checks and FAIL handling match GetChargeQr, with
        /// V3MchBalanceReq and V3MchBalanceRsp.
        /// </summary>
        public V3MchBalanceRsp GetBalance(string zalreNoId, string dog_no, string server_ip, string server_port)
        {
            V3MchBalanceRsp v3MchBalanceRsp = new V3MchBalanceRsp();
            JsonSerializerSettings jstSet = new JsonSerializerSettings();
            jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;
            string https_host = "https://";
            string pay_url = https_host + "cloud.gateway.example" + "/zalreno/V3MchBalance";

            string random_str_x = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string random_str_b = (Guid.NewGuid().ToString("N").Substring(0, 16));


            string k = (Guid.NewGuid().ToString("N").Substring(0, 16));
            string v = (Guid.NewGuid().ToString("N").Substring(0, 16));

            V3MchBalanceReq v3MchBalanceReq = new V3MchBalanceReq() { random_str_b = random_str_b };
            DateTime dt_now = DateTime.UtcNow;
            //获取北京时间
            dt_now = dt_now.AddHours(8);
            v3MchBalanceReq.timestamp = dt_now.ToString("yyyy-MM-dd HH:mm:ss");
            v3MchBalanceReq.softdog_id = dog_no;
            v3MchBalanceReq.zalreno_id = zalreNoId;
            req_rsa_model req_rsa = new req_rsa_model { k = k, v = v, r = random_str_x };

            string rsa_str = JsonConvert.SerializeObject(req_rsa, jstSet);
            string req_str = JsonConvert.SerializeObject(v3MchBalanceReq, jstSet);
            string http_req_str = JsonConvert.SerializeObject(new v3httpreq()
            {
                req_rsa_index = V2RsaHelper.GetRsaIndex(),
                req_rsa_data = V2RsaHelper.RSAEncrypt(rsa_str),
                req_aes_data = SPayApply_AES.Encrypt(req_str, req_rsa.k, req_rsa.v)
            }, jstSet);

            GLog.WLog("订单是否存在，通讯开始");


            Stopwatch swTotal = Stopwatch.StartNew();
            string http_rsp_str = MU.HttpReq(pay_url, http_req_str, GParam.httpTimeOut);
            swTotal.Stop();
            decimal totalSecond = (decimal)(swTotal.ElapsedMilliseconds) / (decimal)1000;

            string spend = " 耗时：" + totalSecond.ToString("N2") + "秒";
            GLog.WLog("订单是否存在，通讯结束:" + spend + " 。" + http_rsp_str);

            if (totalSecond >= 6m)
            {
                GLog.WLog("通讯耗时超过6秒" + spend);
            }


            v3httprsp http_rsp_model = JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str);
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.sign))
                {
                    throw (new Exception("缺少 sign！"));
                }
            }
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.code))
            {
                if (http_rsp_model.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
                {
                    throw (new Exception("缺少rsp_aes_data！"));
                }
            }

            //验证签名
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.sign))
            {
                if (!ZalreNoUtil.CheckSign(http_rsp_str, V2RsaHelper._pub_key))
                {
                    throw (new Exception("验证签名错误。"));
                }
            }

            if (http_rsp_model != null)
            {
                if (http_rsp_model.code == ZalreNoReturnCode.FAIL.ToString())
                {
                    throw (new Exception(http_rsp_model.msg));
                }
            }
            if (http_rsp_model != null && !string.IsNullOrEmpty(http_rsp_model.rsp_aes_data))
            {
                v3MchBalanceRsp = JsonConvert.DeserializeObject<V3MchBalanceRsp>(
                    SPayApply_AES.Decrypt(JsonConvert.DeserializeObject<v3httprsp>(http_rsp_str).rsp_aes_data
                    , req_rsa.k, req_rsa.v));
            }
            return v3MchBalanceRsp;
        }

        /// <summary>
        /// Posts a placeholder request to the fixed host with no encryption or signature check and
        /// returns the reply deserialized into FlowMchDogRsp; exceptions reach the caller.
        /// </summary>
        public FlowMchDogRsp GetFlowMchDog(string server_ip, string server_port)
        {
            FlowMchDogRsp flowMchDogRsp = new FlowMchDogRsp();

            JsonSerializerSettings jstSet = new JsonSerializerSettings();
            jstSet.DefaultValueHandling = DefaultValueHandling.Ignore;

            string https_host = "https://";
            string pay_url = https_host + "cloud.gateway.example" + "/zalreno/FlowMchDog";

            // The request carries only the placeholder field aa.
            FlowMchDogReq flowMchDogReq = new FlowMchDogReq() { aa = "aa" };
            string req_str = JsonConvert.SerializeObject(flowMchDogReq, jstSet);


            Stopwatch swTotal = Stopwatch.StartNew();
            string http_rsp_str = MU.HttpReq(pay_url, req_str, GParam.httpTimeOut);
            swTotal.Stop();
            decimal totalSecond = (decimal)(swTotal.ElapsedMilliseconds) / (decimal)1000;

            string spend = " 耗时：" + totalSecond.ToString("N2") + "秒";
            GLog.WLog("通讯结束:" + spend + " 。" + http_rsp_str);
            if (totalSecond >= 6m)
            {
                GLog.WLog("通讯耗时超过6秒" + spend);
            }
            flowMchDogRsp = JsonConvert.DeserializeObject<FlowMchDogRsp>(http_rsp_str);
            return flowMchDogRsp;
        }
    }
}
