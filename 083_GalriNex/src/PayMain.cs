/*
 * Serves as the entry point of a payment client. Main takes a ZalreNoInfo request and checks it
 * with ValidParam. It then loads proxy, channel and timeout settings from files beside the
 * assembly into the shared GParam statics, and routes by interface_type to one operation method
 * or, for unrouted types, to the FrmMain dialog. Each operation fills and returns the
 * PayReturnToProduct passed in, through code, msg and often tradeflag. Older operations post plain
 * JSON over http to server_ip and GParam._zalreNoPort; newer ones post to GParam.ApiSchema and
 * ApiMainUrl with fresh per-call keys and nonces. CheckOrder, UpWxXp, WxXpServerSign and
 * WxMchChQuery are called directly and throw instead of filling a result.
 */
using AliV2CR;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Jalvino.V2Https;
using EVMETOR.Renbenor.Util;
using LibBarCodePay;
using RenmeTo;
using ZalreNo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using GalriNex.Models;
using JalvinoPayModels;

namespace GalriNex
{ 

    public partial class PayMain
    {
        /// <summary>
        /// The order of work matters here. The web flag and connection limit are set first, and
        /// validation runs before any field of payinfo is used. Interface types 8 and 14 leave
        /// before defaults, the server_ip override, channel timeouts and proxy settings are
        /// applied; every other routed type runs only after those values are in GParam. An
        /// exception inside the try is caught below, and its message is carried back in rt.msg
        /// while rt itself is still returned.
        /// </summary>
        public PayReturnToProduct Main(ZalreNoInfo payinfo)
        {
            PayReturnToProduct rt = new PayReturnToProduct();
            try
            {
                // This method only ever sets GLog._isWeb to true, so within this method the flag
                // is not turned back off for a later desktop call in the same process.
                if (payinfo != null && payinfo.is_web == 1)
                {
                    GLog._isWeb = true;
                }
                GLog.WLog("--------------------------------");
                // Raises the process-wide limit on simultaneous connections per endpoint to at
                // least 200; a limit already above 200 is left as it is.
                if (System.Net.ServicePointManager.DefaultConnectionLimit < 200)
                {
                    System.Net.ServicePointManager.DefaultConnectionLimit = 200;
                }

                GLog.WLog("ValidParam before");
                // On failure ValidParam has already put the reason in rt.msg (web) or shown a
                // message box (desktop), so rt goes back unchanged apart from that message, with
                // code and tradeflag untouched.
                if (!ValidParam(payinfo, rt))
                {
                    return rt;
                }
                GLog.WLog("ValidParam end");
                // The folder of the running assembly, not the process working directory, is the
                // base for every config, text and INI file read below.
                string exefullPath = Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName;
                string appPath = Path.GetDirectoryName(exefullPath);
                GLog.MyDocLog("apppath:" + appPath);

                GLog.WLog("apppath:" + appPath);
                //读取exe.config配置文件
                GParam.proxy_usesystemdefault = true;

                // proxy_usesystemdefault starts as true and is turned off only when
                // ZalreNoCR.exe.config beside the assembly has a
                // configuration/system.net/defaultProxy/proxy element whose usesystemdefault
                // attribute reads false, ignoring case and surrounding spaces. A missing file,
                // element or attribute, or any other value, keeps it true.
                string exConfig = Path.Combine(appPath, "ZalreNoCR.exe.config");
                if (File.Exists(exConfig))
                {
                    // A config file that fails to load or parse only logs the exception; the
                    // request carries on with proxy_usesystemdefault still true.
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(exConfig);
                        var xnd = doc.SelectSingleNode("configuration/system.net/defaultProxy/proxy");
                        if (xnd != null)
                        {
                            if (xnd.Attributes["usesystemdefault"] != null)
                            {
                                if (xnd.Attributes["usesystemdefault"].Value.Trim().ToLower() == "false")
                                {
                                    GParam.proxy_usesystemdefault = false;
                                    GLog.WLog("proxy_usesystemdefault false");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        GLog.WLog("读取exReadOrgCfg出错：" + ex);
                    }
                }


                // Types 8 and 14 are dispatched before payc_ver, the default branch and lock
                // numbers, the server_ip override, the channel timeouts and the proxy settings are
                // applied. They therefore run with whatever GParam values were already in place.
                // GetMchName passes its own limit of 10 to the request and WxAddDevConfig passes
                // 30.
                if (payinfo.interface_type == 8)
                {
                    return GetMchName(payinfo, rt);
                }
                if (payinfo.interface_type == 14)
                {
                    return WxAddDevConfig(payinfo, rt);
                }
                payinfo.payc_ver = GetAppVer();

                //给一个默认门店号
                if (string.IsNullOrEmpty(payinfo.branch_no))
                {
                    // After ValidParam, only interface types 16 and 92 can reach this point with
                    // branch_no or softdog_id empty. Every other routed type that gets this far
                    // has had both fields checked as non-empty, so these two defaults change
                    // nothing for those types.
                    payinfo.branch_no = "99";
                }
                //给一个默认锁号
                if (string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    payinfo.softdog_id = "00000000";
                }


                // Values of 2 or less are ignored and GParam.RandomNoLen keeps its previous value;
                // for example, 6 is taken and 2 is not.
                if (payinfo.RandomNoLen > 2)
                {
                    GParam.RandomNoLen = payinfo.RandomNoLen;
                }

                // If ZalreNoReqIp.txt exists beside the assembly, its whole trimmed content
                // replaces the server_ip the caller passed. This happens after ValidParam has
                // already accepted the caller's value, so the file's value itself is never
                // validated for emptiness.
                string txtFname = "ZalreNoReqIp.txt";
                string txtFullpath = Path.Combine(appPath, txtFname);
                if (File.Exists(txtFullpath))
                {
                    GLog.WLog("存在文件:" + txtFname);
                    payinfo.server_ip = File.ReadAllText(txtFullpath).Trim();
                    GLog.WLog(" server_ip被改为:" + payinfo.server_ip);
                }

                if (!string.IsNullOrEmpty(payinfo.server_ip))
                {
                    if (payinfo.server_ip.Trim().ToLower()!= "payapi.gateway.example")
                    {
                        GLog.WLog("传入的server_ip:" + payinfo.server_ip);
                    }
                    if (payinfo.server_ip == "127.0.0.1")
                    {
                        GLog.WLog(" 非法IP：" + payinfo.server_ip);
                        rt.msg = "非法IP";
                        rt.tradeflag = 0;
                        rt.code = "0";
                        return rt;
                    }
                }

                // A non-empty z_main_esc_cfm replaces the shared GParam._MainEscCfm; an empty one
                // leaves the value from an earlier call in place.
                if (!string.IsNullOrEmpty(payinfo.z_main_esc_cfm))
                {
                    GParam._MainEscCfm = payinfo.z_main_esc_cfm;
                }


                // Builds one log line from whichever identifying fields are present. For
                // goods_detail only the count is logged, plus a marker when the first item has an
                // item_subno; the item contents are not logged.
                string sLogParam = "";
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    sLogParam += " out_trade_no:" + payinfo.out_trade_no;
                }

                if (!string.IsNullOrEmpty(payinfo.refund_amount))
                {
                    sLogParam += " refund_amount:" + payinfo.refund_amount;
                }
                if (!string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    sLogParam += " softdog_id:" + payinfo.softdog_id;
                }
                if (!string.IsNullOrEmpty(payinfo.branch_no))
                {
                    sLogParam += " branch_no:" + payinfo.branch_no;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_posid))
                {
                    sLogParam += " evmetor_posid:" + payinfo.evmetor_posid;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_oper_id))
                {
                    sLogParam += " evmetor_oper_id:" + payinfo.evmetor_oper_id;
                }

                if (!string.IsNullOrEmpty(payinfo.flow_no))
                {
                    sLogParam += " flow_no:" + payinfo.flow_no;
                }
                if (!string.IsNullOrEmpty(payinfo.lock_serial_no))
                {
                    sLogParam += " lock_serial_no:" + payinfo.lock_serial_no;
                }

                if (payinfo.goods_detail != null)
                {
                    sLogParam += " goods_detail count:" + payinfo.goods_detail.Count.ToString();
                    if (payinfo.goods_detail.Count > 0)
                    {
                        if (!string.IsNullOrEmpty(payinfo.goods_detail[0].item_subno))
                        {
                            sLogParam += " item_subno ";
                        }
                    }
                }
                GLog.WLog("传入的:" + sLogParam);

                // Stored as the string form of the caller's value, so later readers of GParam see
                // text rather than the original type.
                GParam.EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();

                GParam.CfgIniFullName = Path.Combine(appPath, GParam.CfgIniName);
                // zalreno_channel is read from the INI at GParam.CfgIniFullName. Precreate
                // rewrites that entry whenever the server returns a channel, so a later call
                // starts from the last channel seen. The value is also kept in
                // GParam.zalreno_channel for the rest of the process.
                string _zalreno_channel = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "zalreno_channel", "", GParam.CfgIniFullName);
                GParam.zalreno_channel = _zalreno_channel;
                // The channel picks the starting cancel-button trigger: IPS gives 63, any other
                // non-empty channel gives 30, and an empty channel leaves the previous GParam
                // values. The httpTimeOut written in these branches is always replaced a few lines
                // further down.
                if (!string.IsNullOrEmpty(_zalreno_channel) && _zalreno_channel != "IPS")
                {
                    GParam.CancelButtonEnableTrigger = 30;
                    GParam.httpTimeOut = 30;
                }
                else if (!string.IsNullOrEmpty(_zalreno_channel) && _zalreno_channel == "IPS")
                {
                    GParam.CancelButtonEnableTrigger = 63;
                    GParam.httpTimeOut = 63;
                }


                //读取其它配置文件
                GParam.ZalreNoOtherIniFname = Path.Combine(appPath, GParam.ZalreNoOtherIni);
                // A missing second INI is first given a single ot entry. Its
                // EnableCancelBtnTimeOut value, when non-empty, then overrides the channel-based
                // trigger, with 30 passed to SIString.TryInt as the fallback value.
                if (!File.Exists(GParam.ZalreNoOtherIniFname))
                {
                    SIIniFile.SetLocalSysParam("ot", "ot", "ot", GParam.ZalreNoOtherIniFname);
                }
                string sEsc = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelBtnTimeOut", "", GParam.ZalreNoOtherIniFname);
                if (!string.IsNullOrEmpty(sEsc))
                {
                    GParam.CancelButtonEnableTrigger = SIString.TryInt(sEsc, 30);
                }

                // The trigger has a floor of 10; for example, an INI value of 5 becomes 10, while
                // 45 stays 45.
                if (GParam.CancelButtonEnableTrigger < 10)
                {
                    GParam.CancelButtonEnableTrigger = 10;
                }

                // The request timeout is always one less than the cancel-button trigger,
                // overriding the values set above. For example, channel IPS with no INI override
                // gives 63 and 62, and an INI value of 5 gives 10 and 9.
                GParam.httpTimeOut = GParam.CancelButtonEnableTrigger - 1;

                // The caller's proxy fields are copied into GParam as they are.
                // ZalreNoUtil.GetProxyFromINI is called in addition unless z_use_proxy is exactly
                // "1".
                GParam.z_use_proxy = payinfo.z_use_proxy;
                GParam.z_proxy_ip = payinfo.z_proxy_ip;
                GParam.z_proxy_port = payinfo.z_proxy_port;

                if (payinfo.z_use_proxy != "1")
                {
                    ZalreNo.ZalreNoUtil.GetProxyFromINI();
                }

                // Each routed type returns straight from its method with the same rt, so only
                // types not listed here reach the dialog below. Types 2 and 3 arrive having passed
                // the amount check; types 5 and 9 arrive having passed the out_trade_no check.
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
                 
                // Types not routed above open the modal FrmMain, which is given both payinfo and
                // rt. Main returns rt after the dialog closes, carrying whatever the form left on
                // it.
                Application.EnableVisualStyles();

                using (FrmMain frm = new FrmMain(payinfo, rt))
                {
                    frm.ShowDialog();
                }


            }
            catch (Exception ex)
            {
                // Only the exception message is kept. It goes to rt.msg, while code and tradeflag
                // keep whatever the failed step had set before the throw.
                GLog.WLog("main ex:" + ex.Message);
                rt.msg = ex.Message;

            }
            // Any message left in rt, whether from an operation or from the catch above, is logged
            // again before returning.
            if (!string.IsNullOrEmpty(rt.msg))
            {
                GLog.WLog("RT.msg:" + rt.msg);
            }
          

            return rt;
        }

        //参数验证
        private bool ValidParam(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {

            // The checks run in a fixed order and stop at the first failure. On failure it returns
            // false after putting the reason in rt.msg for web calls, or showing a message box
            // (usually also logged) for desktop calls. Types 16, 8, 92 and 14 return early with
            // only their own checks. Every other type must pass the whole list of required fields
            // below.
            bool is_web = false;
            if (payinfo != null && payinfo.is_web == 1)
            {
                is_web = true;
            }
            if (payinfo == null)
            {
                if (is_web)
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
            // When IsTdRWKJ is exactly "1", both SwfitpassMchNo and SwfitpassKey must be
            // non-empty; any other value skips both checks.
            if ("1" == payinfo.IsTdRWKJ)
            {
                if (string.IsNullOrEmpty(payinfo.SwfitpassMchNo))
                {
                    if (is_web)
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
                    if (is_web)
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

            // When an encrypted amount is supplied, its DllChecker.RSADecrypt result overwrites
            // total_amount before the amount checks below, so any plain total_amount the caller
            // passed is replaced. A decryption exception rejects the request with the same message
            // in both modes; the message box appears only on desktop.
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
                    if (!is_web)
                    {
                        MessageBox.Show(rt.msg);
                    }

                    return false;
                }
                
            }

            // zalreno_id is required by every interface type, including those that return early
            // below, because this check comes before the type-specific branches.
            if (string.IsNullOrEmpty(payinfo.zalreno_id))
            {
                if (is_web)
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

            // Type 16 needs only auth_code beyond the checks above. Its failure message goes to
            // rt.msg without a message box, even on desktop.
            if (payinfo.interface_type == 16)
            {
                if (string.IsNullOrEmpty(payinfo.auth_code))
                {
                    rt.msg = "auth_code不能为空！";
                    return false;
                }
                return true;
            }

            // Types 8 and 92 need nothing beyond zalreno_id and the checks above, so they skip
            // server_ip, amount and all operator fields.
            if (payinfo.interface_type == 8)
            {
                return true;
            }
            if (payinfo.interface_type == 92)
            {
                return true;
            }
            // Type 14 accepts path or appid but not both, and at least one of path, appid or
            // subscribeAppid must be set. For example, only subscribeAppid passes, path with appid
            // fails, and all three empty fails.
            if (payinfo.interface_type == 14)
            {
                if (!string.IsNullOrEmpty(payinfo.path) && !string.IsNullOrEmpty(payinfo.appid))
                {
                    rt.msg = "path和appid不能同时请求！";
                    if (!is_web)
                    {
                        MessageBox.Show(rt.msg);
                    }

                    return false;
                }

                if (string.IsNullOrEmpty(payinfo.path) && string.IsNullOrEmpty(payinfo.appid) && string.IsNullOrEmpty(payinfo.subscribeAppid))
                {
                    rt.msg = "path,appid,subscribeAppid不能同时为空！";
                    if (!is_web)
                    {
                        MessageBox.Show(rt.msg);
                    }

                    return false;
                }

                return true;
            }


            // From here on, all remaining types share the base fields server_ip, app_name,
            // softdog_id, flow_no and branch_no, checked in that order, before the amount and
            // type-specific rules.
            if (string.IsNullOrEmpty(payinfo.server_ip))
            {
                if (is_web)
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
                if (is_web)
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

            // The message asks for eight zeros when no lock number is available. Main applies the
            // same "00000000" default, but only after this check has passed.
            if (string.IsNullOrEmpty(payinfo.softdog_id))
            {
                if (is_web)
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
                if (is_web)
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
                if (is_web)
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

            // Types 0, 1, 11, 2 and 3 need a total_amount that SIString.TryDec reads as greater
            // than zero; an amount that reads as 0.00 or below is rejected. When total_amount_enc
            // was given, the decrypted value is the one checked here.
            if (payinfo.interface_type == 0 || payinfo.interface_type == 1 || payinfo.interface_type == 11 || payinfo.interface_type == 2 || payinfo.interface_type == 3)
            {
                if (SIString.TryDec(payinfo.total_amount) <= 0)
                {
                    if (is_web)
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

            // Types 1, 11 and 3 also need OrgTradeTime and pay_way; either one empty fails, with a
            // single message naming both.
            if (payinfo.interface_type == 1 || payinfo.interface_type == 11 || payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.OrgTradeTime) || string.IsNullOrEmpty(payinfo.pay_way))
                {
                    if (is_web)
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

            // order_title, branch_name, evmetor_posid, evmetor_oper_id and evmetor_oper_name are
            // required for all remaining types, in that order. The title message describes a
            // required prefix, but only emptiness is checked.
            if (string.IsNullOrEmpty(payinfo.order_title))
            {
                if (is_web)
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
                if (is_web)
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
                if (is_web)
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
                if (is_web)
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
                if (is_web)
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

            // For type 2 this is the first pay_way check. Type 3 has already been held to it by
            // the OrgTradeTime check above.
            if (payinfo.interface_type == 2 || payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.pay_way))
                {
                    if (is_web)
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
            // A query needs at least one of out_trade_no or trade_no; either one alone is enough.
            if (payinfo.interface_type == 3)
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.trade_no))
                {
                    if (is_web)
                    {
                        rt.msg = "out_trade_no和trade_no不能同时为空！";
                    }
                    else
                    {
                        MessageBox.Show("out_trade_no和trade_no不能同时为空！");
                    }
                    return false;
                }
            }

            // Type 6 needs the scanned auth_code; BarcodePay later compares it with the last code
            // used.
            if (payinfo.interface_type == 6)
            {
                if (string.IsNullOrEmpty(payinfo.auth_code))
                {
                    if (is_web)
                    {
                        rt.msg = "auth_code不能为空！";
                    }
                    else
                    {
                        MessageBox.Show("  auth_code不能为空！");
                    }
                    return false;
                }
            }
            // Types 5 and 9 need out_trade_no, the order they act on.
            if (payinfo.interface_type == 5 || payinfo.interface_type == 9)
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    if (is_web)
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
            // Types without a specific rule, including those that later open FrmMain, pass once
            // the shared checks succeed.
            return true;
        }

        /// <summary>
        /// 程序当前版本
        /// </summary>
        /// <returns>1.0.0.10</returns>
        public static string GetAppVer()
        {
            string _evmetorAppVer = "1.0.0.0";
            try
            {
                object[] attrs;
                attrs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);

                if (attrs.Length > 0)
                {
                    _evmetorAppVer = ((AssemblyFileVersionAttribute)attrs[0]).Version;
                }
            }
            catch
            {
            }
            return _evmetorAppVer;
        }

        public int AddGoodsDetail(ZalreNoInfo payinfo, string goods_id, string goods_name, string quantity, string price)
        {
            // Returns 0 and adds nothing when payinfo is null. Otherwise it creates goods_detail
            // on first use, appends one line and returns 1. Every argument is trimmed, so a null
            // goods_id, goods_name, quantity or price throws NullReferenceException before
            // anything is added. Duplicate goods_id values are appended as separate lines.
            if (payinfo == null)
            {
                return 0;
            }
            if (payinfo.goods_detail == null)
            {
                payinfo.goods_detail = new List<goods_detail>();
            }
            payinfo.goods_detail.Add(new goods_detail() { goods_id = goods_id.Trim(), goods_name = goods_name.Trim(), quantity = quantity.Trim(), price = price.Trim() });
            return 1;
        }

        public int AddGoodsDetail2(ZalreNoInfo payinfo, string goods_id, string goods_name, string quantity, string price, string item_subno)
        {
            // Same as AddGoodsDetail, plus item_subno. Only item_subno may be null, and it is then
            // stored as an empty string. A non-empty item_subno on the first line is what Main's
            // parameter log reports.
            if (payinfo == null)
            {
                return 0;
            }
            if (payinfo.goods_detail == null)
            {
                payinfo.goods_detail = new List<goods_detail>();
            }
            payinfo.goods_detail.Add(new goods_detail() { goods_id = goods_id.Trim(), goods_name = goods_name.Trim(), quantity = quantity.Trim(), price = price.Trim(), item_subno = item_subno == null ? "" : item_subno.Trim() });
            return 1;
        }

        #region 接口
        /// <summary>
        /// 通过ZalreNoId 获取产品商名字
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo</param>
        /// <param name="rt">返回值ZalreNoReturn</param>
        /// <returns>返回值ZalreNoReturn，merchant_name字段</returns>
        public PayReturnToProduct GetMchName(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // Serializes the merchant request with default values omitted, encrypts the whole JSON
            // with GetMchName_AES.Encrypt, and sends it as the single aes_data field to
            // /api/mchinfov2 on the main API host with a limit of 10. tradeflag ends as 1 when a
            // non-empty merchant_name comes back (the channel is copied too), 2 when the reply
            // lacks it or parses to null, and 0 when anything throws.
            try
            {
                //the json seria settings    
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore

                };

                // request_time is MU.GUTCA8 applied to the local clock, formatted as yyyy-MM-dd
                // HH:mm:ss.
                string request_time = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                MchInfoIn pit = new MchInfoIn { zalreno_id = payinfo.zalreno_id, request_time = request_time, app_name = payinfo.app_name, softdog_id = payinfo.softdog_id, lock_serial_no = payinfo.lock_serial_no };

                var aes_data = GetMchName_AES.Encrypt(JsonConvert.SerializeObject(pit, j));
                MchInfoInV2 pit2 = new MchInfoInV2() { aes_data = aes_data };
                GLog.WLog("GetMchName");
                var req_data = JsonConvert.SerializeObject(pit2, j);

                var str_req = MU.HttpReq(GParam.ApiSchema + "://" + GParam.ApiMainUrl + "/api/mchinfov2", req_data, 10);
                GLog.WLog("GetMchName结束：" + str_req);
                var mchInfoOut = JsonConvert.DeserializeObject<MchInfoOut>(str_req);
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
        /// <summary>
        /// 生成微信扫码支付链接
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo</param>
        /// <param name="rt">返回值ZalreNoReturn</param>
        /// <returns>返回值ZalreNoReturn，qr_code字段</returns>
        public PayReturnToProduct Precreate(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            // A new out_trade_no is always generated here, even when cust_out_trade_no is "1". It
            // is put in rt before the request is sent, so the caller receives it even if the
            // request later fails.
            try
            {
                payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;

                ZalreNoInfo req = ZalreNoUtil.MakeModel(payinfo);
                GLog.WLog("创建二维码开始");
                var param = JsonConvert.SerializeObject(req);
                string server_ip = payinfo.server_ip;

                // Sent as plain JSON of the ZalreNoUtil.MakeModel copy over http to server_ip on
                // GParam._zalreNoPort, with a limit of 30, without the ignore-defaults settings
                // used by the v2 calls.
                var str_req = MU.HttpReq("http://" + server_ip + ":" + GParam._zalreNoPort + "/zalreno/tradeprecreate", param, 30);
                GLog.WLog("创建二维码结束：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);

                    // A non-blank zalreno_channel in the reply is stored in GParam and written,
                    // trimmed, to the configured INI whether or not the order succeeded, so Main's
                    // next call reads it back. A failure to write the INI is only logged and does
                    // not affect the QR result.
                    if (zalreNoRetInfo != null)
                    {
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.zalreno_channel))
                        {
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.zalreno_channel.Trim()))
                            {
                                try
                                {
                                    GParam.zalreno_channel = zalreNoRetInfo.zalreno_channel;
                                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "zalreno_channel", zalreNoRetInfo.zalreno_channel.Trim(), GParam.CfgIniFullName);
                                }
                                catch (Exception ex)
                                {
                                    GLog.WLog("exWritePayWay:" + ex.Message);
                                }
                            }
                        }
                    }

                    if (zalreNoRetInfo != null)
                    {

                        // code is upper-cased before comparison, so success matches in any case. A
                        // null code throws here and lands in the inner catch with tradeflag 0.
                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {

                            rt.out_trade_no = payinfo.out_trade_no;
                            rt.qr_code = zalreNoRetInfo.qr_code;
                            string qrCodeImgFullName;
                            // On success, ZalreNoUtil.GenQrCodeFromUrl renders the qr_code link to
                            // an image, given out_trade_no, and its full path is returned in rt.
                            // FrmWaitEvmetor.WriteLastOrderTxt then records the order before
                            // tradeflag is set to 1.
                            ZalreNoUtil.GenQrCodeFromUrl(zalreNoRetInfo.qr_code, payinfo.out_trade_no, out qrCodeImgFullName);
                            rt.qr_code_img_full_name = qrCodeImgFullName;
                            rt.tradeflag = 1;
                            FrmWaitEvmetor.WriteLastOrderTxt(payinfo);
                        }
                    }
                }
                catch (Exception exPrecrReq)
                {
                    // Parsing or handling failures set tradeflag 0. A reply that parses with a
                    // non-success code leaves tradeflag untouched.
                    GLog.WLog("Precreate转换结果时出错:" + exPrecrReq.Message);
                    rt.tradeflag = 0;
                }


            }
            catch (Exception exReqP)
            {
                GLog.WLog("创建二维码时出错：" + exReqP.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo，传入out_trade_no</param>
        /// <param name="rt"></param>
        /// <returns>返回值ZalreNoReturn，trade_status字段</returns>
        public PayReturnToProduct OrderQuery(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                // is_web only decides whether a successful result is also written back locally
                // through ZalreNoUtil.WriteBackTradeNo for the desktop flow.
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }
                //the json seria settings    
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };

                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/v2tradeQuery";
                string httpUrl = schema + "://" + _host + _path;

                // New for every call: two nonces of 18 characters each (RA or RB plus the first 16
                // hex digits of a new Guid), and a key and value of 16 characters each (K or V
                // plus 15 hex digits). All four go into f_req_rsp_model for V2MakeModel.
                string nonceStr11 = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string nonceStr12 = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string ServerKeyIndividual = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string ServerValIndividual = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model aesModel = new f_req_rsp_model
                {
                    k = ServerKeyIndividual,
                    v = ServerValIndividual,
                    r = nonceStr11,
                    random_str_b = nonceStr12
                };
                // auth_code and goods_detail are cleared on the built model so the query carries
                // neither. The ignore-defaults settings then drop every field left null or at its
                // default.
                var _payInfo = ZalreNoUtil.V2MakeModel(payinfo, aesModel);
                _payInfo.auth_code = null;
                _payInfo.goods_detail = null;
                var _param = JsonConvert.SerializeObject(_payInfo, j);
                GLog.WLog("查询交易开始");
                DateTime S_Date = DateTime.Now;

                // The query uses a fixed limit of 20 rather than GParam.httpTimeOut. A round trip
                // of 6 seconds or more gets an extra warning line; for example, 6.40 is logged as
                // slow and 5.99 is not.
                var str_req = MU.HttpReq(httpUrl, _param, 20);
                double totalS = (DateTime.Now - S_Date).TotalSeconds;
                string strTotalS = " 耗时：" + totalS.ToString("N2") + "秒";
                GLog.WLog("查询交易结束：" + strTotalS + " 。" + str_req);
                if (totalS >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + strTotalS);
                }

                // The reply's code and msg are copied to rt whenever the reply parses, even when
                // the query did not succeed.
                ZalreNoRetInfo zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);

                try
                {
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }

                    if (zalreNoRetInfo != null)
                    {

                        // trade_status is trimmed and upper-cased before it is returned. Only
                        // TRADE_SUCCESS copies the non-empty trade fields into rt, writes them
                        // back locally on desktop and sets tradeflag 1; any other status leaves
                        // tradeflag unchanged.
                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())//success
                        {
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_status))
                            {
                                if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_status.Trim()))
                                {
                                    string tStatus = zalreNoRetInfo.trade_status.Trim().ToUpper();
                                    rt.trade_status = tStatus;
                                    if (tStatus == ZalreNoTradeStatus.TRADE_SUCCESS.ToString())
                                    {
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
                                            rt.total_amount = SIString.TryDec(zalreNoRetInfo.total_amount);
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
                                            // The server's trade_time is returned as OrgTradeTime,
                                            // the field ValidParam requires for types 1, 11 and 3.
                                            rt.OrgTradeTime = zalreNoRetInfo.trade_time;
                                        }

                                        //写入本地txt文件FrmMyQr使用
                                        if (!is_web)
                                        {
                                            // Writes out_trade_no, trade_no and pay_way through
                                            // ZalreNoUtil.WriteBackTradeNo; web calls skip this
                                            // step.
                                            ZalreNoUtil.WriteBackTradeNo(zalreNoRetInfo.out_trade_no, zalreNoRetInfo.trade_no, zalreNoRetInfo.pay_way);
                                        }
                                        rt.tradeflag = 1;
                                    }
                                }

                            }

                        }
                    }
                }
                catch (Exception exOrderQuery)
                {
                    GLog.WLog("OrderQuery转换结果时出错:" + exOrderQuery.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exOQ)
            {
                GLog.WLog("OrderQuery时出错：" + exOQ.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }



        /// <summary>
        /// 条码支付
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo</param>
        /// <param name="rt">返回值ZalreNoReturn</param>
        /// <returns>返回值ZalreNoReturn，clientPayCode字段</returns>
        public PayReturnToProduct BarcodePay(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {

            try
            {

                // Unless cust_out_trade_no is exactly "1", a new out_trade_no is generated and any
                // number the caller passed is discarded.
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                if (!string.IsNullOrEmpty(payinfo.auth_code))
                {
                    // Only the first 10 characters of a scanned code longer than 10 are logged;
                    // codes of 10 or fewer characters are not logged at all.
                    if (payinfo.auth_code.Length > 10)
                    {
                        string spac = payinfo.auth_code.Substring(0, 10);
                        GLog.WLog("手机条码：" + spac);
                    }
                }

                // The last successfully used auth code is read back; it is stored by LastestAC
                // after a desktop success below. When that stored code is longer than 6 characters
                // and equals the new one, the call fails at once with code FAIL and a duplicate
                // message, and no request is sent.
                var str1 = ZalreNoUtil.LastestAC_Read(payinfo.is_web == 1 ? true : false);

                if (!string.IsNullOrEmpty(payinfo.auth_code))
                {
                    if (!string.IsNullOrEmpty(str1))
                    {
                        if (str1.Length > 6)
                        {
                            if (payinfo.auth_code == str1)
                            {
                                string jyzfcx = "付款码重复使用！";
                                GLog.WLog(jyzfcx);
                                rt.msg = jyzfcx;
                                rt.code = ZalreNoReturnCode.FAIL.ToString();
                                return rt;
                            }
                        }
                    }
                }
                if (payinfo.is_web != 1)
                {
                    // On desktop the pending order is recorded before the network call.
                    // FrmWaitEvmetor.DelHisOrder below removes it again for certain rejection
                    // messages.
                    FrmWaitEvmetor.WriteLastOrderTxt(payinfo);
                }

                rt.out_trade_no = payinfo.out_trade_no;
                // rt.mobile_pay_way is first derived from the auth code by
                // ZalreNoUtil.MobilePayWay, then replaced by the reply's pay_way once a reply
                // parses.
                rt.mobile_pay_way = ZalreNoUtil.MobilePayWay(payinfo.auth_code);
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };



                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/v2tradepay";
                string httpUrl = schema + "://" + _host + _path;

                string nonceStr11 = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string nonceStr12 = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string ServerKeyIndividual = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string ServerValIndividual = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model aesModel = new f_req_rsp_model
                {
                    k = ServerKeyIndividual,
                    v = ServerValIndividual,
                    r = nonceStr11,
                    random_str_b = nonceStr12
                };
                // The model is built with MyTradeType.pay and sent with GParam.httpTimeOut, which
                // Main set to one less than the cancel-button trigger.
                var _payInfo = ZalreNoUtil.V2MakeModel(payinfo, aesModel, MyTradeType.pay);
                var _param = JsonConvert.SerializeObject(_payInfo, j);
                GLog.WLog("创建交易，通讯开始");

                DateTime S_Date = DateTime.Now;
                string str_req = MU.HttpReq(httpUrl, _param, GParam.httpTimeOut);
                double totalS = (DateTime.Now - S_Date).TotalSeconds;
                string strTotalS = " 耗时：" + totalS.ToString("N2") + "秒";
                GLog.WLog("创建交易，通讯结束:" + strTotalS + " 。" + str_req);
                if (totalS >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + strTotalS);
                }
                ZalreNoRetInfo zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                // Any non-empty code other than exactly FAIL requires rsp_aes_data. Its absence
                // throws, and the outer catch turns that into code FAIL with the exception
                // message.
                if (zalreNoRetInfo != null)
                {
                    if (!string.IsNullOrEmpty(zalreNoRetInfo.code))
                    {
                        if (zalreNoRetInfo.code != ZalreNoReturnCode.FAIL.ToString())
                        {
                            if (string.IsNullOrEmpty(zalreNoRetInfo.rsp_aes_data))
                            {
                                throw new Exception("缺少rsp_aes_data！");
                            }
                        }
                    }
                }


                if (zalreNoRetInfo != null)
                {
                    if (!string.IsNullOrEmpty(zalreNoRetInfo.rsp_aes_data))
                    {
                        rsp_aes_model rspaesmodel = null;
                        // The payload is decrypted with this call's own key and value, which were
                        // sent only inside this request. Its non-empty code replaces the outer
                        // code. Both nonces must come back equal to the ones sent, or the call
                        // ends with FAIL and the mismatch message.
                        rspaesmodel = JsonConvert.DeserializeObject<rsp_aes_model>(SPayApply_AES.Decrypt(zalreNoRetInfo.rsp_aes_data, ServerKeyIndividual, ServerValIndividual));
                        if (!string.IsNullOrEmpty(rspaesmodel.code))
                        {
                            zalreNoRetInfo.code = rspaesmodel.code;
                        }
                        if (rspaesmodel != null)
                        {
                            if (rspaesmodel.random_str_a != nonceStr11)
                            {
                                throw new Exception("随机字符串A不相等！");
                            }
                            if (rspaesmodel.random_str_b != nonceStr12)
                            {
                                throw new Exception("随机字符串B不相等！");
                            }
                        }
                    }
                }
                try
                {
                    if (zalreNoRetInfo != null)
                    {
                        // Fields are copied from the reply whatever its code. The amount falls
                        // back to the request's total_amount and the trade time to MU.GUTCA8 of
                        // the local clock when the reply omits them, so rt has both set.
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                        rt.mobile_pay_way = zalreNoRetInfo.pay_way;
                        rt.out_trade_no = payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.total_amount))
                        {
                            rt.total_amount = SIString.TryDec(zalreNoRetInfo.total_amount);
                        }
                        else
                        {
                            rt.total_amount = SIString.TryDec(payinfo.total_amount);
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
                            // This compares exact-case SUCCESS, without upper-casing. On a desktop
                            // success the auth code is saved for the duplicate check above and the
                            // trade numbers are written back.
                            if (zalreNoRetInfo.code == ZalreNoReturnCode.SUCCESS.ToString())
                            {
                                ZalreNoUtil.LastestAC(payinfo.auth_code, payinfo.is_web == 1 ? true : false);
                                ZalreNoUtil.WriteBackTradeNo(zalreNoRetInfo.out_trade_no, zalreNoRetInfo.trade_no, zalreNoRetInfo.pay_way);
                            }
                            if (!string.IsNullOrEmpty(zalreNoRetInfo.msg))
                            {
                                // If the message contains any of the listed invalid-code or
                                // create-failure texts, or evmetor_create_order_fail is "1", the
                                // pending order recorded before the request is deleted. This
                                // happens only for desktop calls.
                                if (zalreNoRetInfo.msg.Contains("付款码无效") || zalreNoRetInfo.msg.Contains("Auth code invalid") || zalreNoRetInfo.msg.Contains("evmetor_create_order_fail") || zalreNoRetInfo.msg.Contains("授权码无效") || zalreNoRetInfo.msg.Contains("请扫描微信支付授权码") || "1" == zalreNoRetInfo.evmetor_create_order_fail)
                                {
                                    FrmWaitEvmetor.DelHisOrder(payinfo.out_trade_no);
                                }
                            }
                        }
                    }

                }
                catch (Exception exB)
                {
                    // This method reports through code and msg and never sets tradeflag, so both
                    // catches write FAIL and the exception message.
                    GLog.WLog("转换结果时出错:" + exB.Message);
                    rt.code = ZalreNoReturnCode.FAIL.ToString();
                    rt.msg = exB.Message;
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
        /// 撤销订单
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo，传入out_trade_no</param>
        /// <param name="rt"></param>
        /// <returns>返回值ZalreNoReturn，code字段</returns>
        public PayReturnToProduct OrderCancel(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {

            try
            {
                // Plain http call to /zalreno/tradecancel with the MakeModel copy and a limit of
                // 30. code and msg are returned as received. tradeflag becomes 1 only for a
                // SUCCESS code in any case, and 0 on any exception.
                ZalreNoInfo req = ZalreNoUtil.MakeModel(payinfo);
                GLog.WLog("撤销订单 s");
                var param = JsonConvert.SerializeObject(req);
                string server_ip = payinfo.server_ip;

                var str_req = MU.HttpReq("http://" + server_ip + ":" + GParam._zalreNoPort + "/zalreno/tradecancel", param, 30);
                GLog.WLog("撤销订单 e：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }

                    if (zalreNoRetInfo != null)
                    {

                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {
                            rt.tradeflag = 1;
                        }
                    }
                }
                catch (Exception exCancel)
                {
                    GLog.WLog("OrderCancel转换结果时出错:" + exCancel.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exOC)
            {
                GLog.WLog("OrderCancel时出错：" + exOC.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// 关闭订单
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo，传入out_trade_no</param>
        /// <param name="rt"></param>
        /// <returns>返回值ZalreNoReturn，code字段</returns>
        public PayReturnToProduct OrderClose(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {

            try
            {

                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };



                //v3
                //调用v3接口
                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/V3TradeClose";
                string httpUrl = schema + "://" + _host + _path;

                // Builds the v3 envelope. The request fields are copied by MU.CopyModel into a
                // v3orderqueryreq, stamped with a time and nonce B, and encrypted with
                // SPayApply_AES under a fresh 16-character key and value. Those two plus nonce A
                // are serialized and encrypted by V2RsaHelper.RSAEncrypt, tagged with GetRsaIndex.
                string nonceStr1 = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string nonceStr2 = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);


                string ServerKeyIndividual = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string ServerValIndividual = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                v3orderqueryreq _prereasp = new v3orderqueryreq();
                MU.CopyModel<ZalreNoInfo, v3orderqueryreq>(payinfo, _prereasp);

                // timestamp is UTC plus 8 hours, formatted to the second, so it does not depend on
                // the machine's time zone.
                _prereasp.timestamp = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
                _prereasp.random_str_b = nonceStr2;
                req_rsa_model keyModel = new req_rsa_model();
                keyModel.k = ServerKeyIndividual;
                keyModel.v = ServerValIndividual;
                keyModel.r = nonceStr1;
                var p1 = JsonConvert.SerializeObject(keyModel, j);

                var p2 = JsonConvert.SerializeObject(_prereasp, j);
                // Operator name, order title, app name and branch name also travel in clear beside
                // the two encrypted parts.
                v3httpreq _v3httpreq = new v3httpreq { evmetor_oper_name = payinfo.evmetor_oper_name, order_title = payinfo.order_title, app_name = payinfo.app_name, branch_name = payinfo.branch_name, req_rsa_index = V2RsaHelper.GetRsaIndex(), req_rsa_data = V2RsaHelper.RSAEncrypt(p1), req_aes_data = SPayApply_AES.Encrypt(p2, keyModel.k, keyModel.v) };
                var p01 = JsonConvert.SerializeObject(_v3httpreq, j);
                GLog.WLog("Close 交易开始");
                DateTime S_Date = DateTime.Now;


                // Close uses a fixed limit of 30, and a round trip of 6 seconds or more is logged
                // as slow.
                var str_req = MU.HttpReq(httpUrl, p01, 30);
                double totalS = (DateTime.Now - S_Date).TotalSeconds;
                string strTotalS = " 耗时：" + totalS.ToString("N2") + "秒";
                GLog.WLog("Close 交易结束：" + strTotalS + " 。" + str_req);
                if (totalS >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + strTotalS);
                }

                v3httprsp v3httprsp = JsonConvert.DeserializeObject<v3httprsp>(str_req);

                // Reply checks run in order. Any non-FAIL code needs a sign and then rsp_aes_data.
                // A present sign must pass ZalreNoUtil.CheckSign over the whole raw reply with
                // V2RsaHelper._pub_key, and only then is the payload decrypted. Each failure
                // throws into the outer catch, leaving tradeflag 0.
                if (v3httprsp != null)
                {
                    if (!string.IsNullOrEmpty(v3httprsp.code))
                    {
                        if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                        {
                            if (string.IsNullOrEmpty(v3httprsp.sign))
                            {
                                throw new Exception("缺少 sign！");
                            }
                        }
                    }
                }
                if (v3httprsp != null)
                {
                    if (!string.IsNullOrEmpty(v3httprsp.code))
                    {
                        if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                        {
                            if (string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                            {
                                throw new Exception("缺少rsp_aes_data！");
                            }
                        }
                    }
                }
                if (v3httprsp != null)
                {
                    if (!string.IsNullOrEmpty(v3httprsp.sign))
                    {
                        if (!ZalreNoUtil.CheckSign(str_req, V2RsaHelper._pub_key))
                        {
                            throw new Exception("验证签名错误。");
                        }
                    }
                }
                ZalreNoRetInfo _zalreNoRetInfo = null;

                if (v3httprsp != null)
                {
                    if (!string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                    {
                        var v3httpresp = JsonConvert.DeserializeObject<v3httprsp>(str_req);
                        _zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(SPayApply_AES.Decrypt(v3httpresp.rsp_aes_data, ServerKeyIndividual, ServerValIndividual));
                        // The decrypted result takes its msg from the outer reply, and its nonces
                        // A and B must equal the ones sent, or the call throws.
                        _zalreNoRetInfo.msg = v3httpresp.msg;
                        if (_zalreNoRetInfo != null)
                        {
                            if (_zalreNoRetInfo.random_str_a != nonceStr1)
                            {
                                throw new Exception("随机字符串A不相等！");
                            }
                            if (_zalreNoRetInfo.random_str_b != nonceStr2)
                            {
                                throw new Exception("随机字符串B不相等！");
                            }
                        }
                    }
                }
                try
                {
                    if (_zalreNoRetInfo != null)
                    {
                        rt.code = _zalreNoRetInfo.code;
                        rt.msg = _zalreNoRetInfo.msg;
                    }

                    // A FAIL reply without rsp_aes_data leaves _zalreNoRetInfo null. In that case
                    // rt.code and msg stay as they were and tradeflag is not set.
                    if (_zalreNoRetInfo != null)
                    {

                        if (_zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {
                            rt.tradeflag = 1;
                        }
                    }
                }
                catch (Exception exCancel)
                {
                    GLog.WLog("关闭订单 转换结果时出错:" + exCancel.Message);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exOC)
            {
                GLog.WLog("关闭订单 时出错：" + exOC.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// 多合一二维码
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo</param>
        /// <param name="rt">返回值ZalreNoReturn</param>
        /// <returns>返回值ZalreNoReturn，mch_name字段</returns>
        public PayReturnToProduct QrOrder(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }
                // Unlike Precreate, a caller-owned out_trade_no is kept when cust_out_trade_no is
                // "1".
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                GLog.WLog("商户单号:" + payinfo.out_trade_no);
                ZalreNoInfo req = ZalreNoUtil.MakeModel(payinfo);
                GLog.WLog("多合一二维码 s");
                var param = JsonConvert.SerializeObject(req);
                string server_ip = payinfo.server_ip;

                // Plain http call to /zalreno/tradeqr with a limit of 30. code and msg reach rt
                // for any parsed reply, and a code of SUCCESS in any case counts as success.
                var str_req = MU.HttpReq("http://" + server_ip + ":" + GParam._zalreNoPort + "/zalreno/tradeqr", param, 30);
                GLog.WLog("多合一二维码 e：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }

                    if (zalreNoRetInfo != null)
                    {

                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {

                            rt.out_trade_no = payinfo.out_trade_no;
                            rt.qr_code = zalreNoRetInfo.qr_code;
                            // Web callers get only the qr_code link. Desktop callers also get a
                            // rendered image path and a last-order record, the same steps
                            // Precreate performs.
                            if (!is_web)
                            {
                                string qrCodeImgFullName;
                                ZalreNoUtil.GenQrCodeFromUrl(zalreNoRetInfo.qr_code, payinfo.out_trade_no, out qrCodeImgFullName);
                                rt.qr_code_img_full_name = qrCodeImgFullName;
                                FrmWaitEvmetor.WriteLastOrderTxt(payinfo);
                            }

                            rt.tradeflag = 1;
                        }
                    }
                }
                catch (Exception exPrecrReq)
                {
                    // Unlike Precreate, failures here also put a prefixed message in rt.msg, which
                    // Main logs again.
                    rt.msg = "多合一二维码 转换结果时出错:" + exPrecrReq.Message;
                    GLog.WLog("多合一二维码 转换结果时出错:" + exPrecrReq.Message);
                    rt.tradeflag = 0;
                }

            }
            catch (Exception exReqP)
            {
                rt.msg = "多合一二维码 时出错：" + exReqP.Message;
                GLog.WLog("多合一二维码 时出错：" + exReqP.Message);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 不使用无UI软件退款
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo</param>
        /// <param name="rt">返回值ZalreNoReturn</param>
        /// <returns>返回值ZalreNoReturn，mch_name字段</returns>
        public PayReturnToProduct RefundNoUI(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                //the json seria settings    
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };

                // This limit is independent of GParam.httpTimeOut and of the channel settings Main
                // loaded.
                int _httpTimeOut = 63;//微信支付宝等退款慢。有的平台需要最长60秒
                bool is_web = payinfo.is_web == 1 ? true : false;
                // The refund request number is generated here unless cust_out_trade_no is "1".
                // Only out_request_no is regenerated; out_trade_no is left as passed.
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_request_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                // rt gets the request number before sending, and a non-empty out_request_no in the
                // reply replaces it.
                rt.out_request_no = payinfo.out_request_no;
                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/v2traderefund";
                string httpUrl = schema + "://" + _host + _path;

                string nonceStr1 = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string nonceStr2 = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string ServerKeyIndividual = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string ServerValIndividual = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model aesModel = new f_req_rsp_model
                {
                    k = ServerKeyIndividual,
                    v = ServerValIndividual,
                    r = nonceStr1,
                    random_str_b = nonceStr2
                };
                // As in OrderQuery, the model drops auth_code and goods_detail before it is posted
                // to /zalreno/v2traderefund.
                var _payInfo = ZalreNoUtil.V2MakeModel(payinfo, aesModel);
                _payInfo.auth_code = null;
                _payInfo.goods_detail = null;
                var _param = JsonConvert.SerializeObject(_payInfo, j);
                GLog.WLog("退款 s");
                var str_req = MU.HttpReq(httpUrl, _param, _httpTimeOut);
                GLog.WLog("退款 e：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.out_request_no))
                        {
                            rt.out_request_no = zalreNoRetInfo.out_request_no;
                        }
                    }

                    if (zalreNoRetInfo != null)
                    {

                        // On SUCCESS in any case, the reply's out_trade_no is preferred over the
                        // request's, trade_no is copied when present, and tradeflag becomes 1.
                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {
                            //退款由amount和out_trade_no确认，只需要输出amount对应的out_trade_no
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
                }
                catch (Exception exPrecrReq)
                {
                    rt.msg = "退款 转换结果时出错:" + exPrecrReq.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }

            }
            catch (Exception exReqP)
            {
                rt.msg = "退款 时出错：" + exReqP.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// 微信公众号支付
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo</param>
        /// <param name="rt">返回值ZalreNoReturn</param>
        /// <returns>返回值ZalreNoReturn</returns>
        public PayReturnToProduct WxGzhPay(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                // Keeps a caller-owned out_trade_no when cust_out_trade_no is "1". The number is
                // placed in rt before sending.
                if ("1" != payinfo.cust_out_trade_no)
                {
                    payinfo.out_trade_no = ZalreNoUtil.MakeOutTradeNo(payinfo);
                }
                ZalreNoInfo req = ZalreNoUtil.MakeModel(payinfo);
                rt.out_trade_no = payinfo.out_trade_no;

                //the json seria settings    
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                GLog.WLog("创建微信公众号支付开始");
                var param = JsonConvert.SerializeObject(req, j);
                string server_ip = payinfo.server_ip;

                // Plain http call to /zalreno/TradeWxGzh with GParam.httpTimeOut. The MakeModel
                // copy is serialized with defaults omitted.
                var str_req = MU.HttpReq("http://" + server_ip + ":" + GParam._zalreNoPort + "/zalreno/TradeWxGzh", param, GParam.httpTimeOut);
                GLog.WLog("创建微信公众号支付结束：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    // Every parsed reply fills rt, success or not, with the same amount and
                    // trade-time fallbacks as BarcodePay. trade_no and wft_pay_info are copied
                    // even when null. tradeflag is never set; the result is reported through code
                    // and msg.
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                        rt.mobile_pay_way = zalreNoRetInfo.pay_way;
                        rt.out_trade_no = payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.total_amount))
                        {
                            rt.total_amount = SIString.TryDec(zalreNoRetInfo.total_amount);
                        }
                        else
                        {
                            rt.total_amount = SIString.TryDec(payinfo.total_amount);
                        }
                        if (!string.IsNullOrEmpty(zalreNoRetInfo.trade_time))
                        {
                            rt.OrgTradeTime = zalreNoRetInfo.trade_time;
                        }
                        else
                        {
                            rt.OrgTradeTime = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                        }

                        rt.trade_no = zalreNoRetInfo.trade_no;
                        rt.wft_pay_info = zalreNoRetInfo.wft_pay_info;
                    }

                }
                catch (Exception exCo)
                {
                    GLog.WLog("转换结果时出错:" + exCo.Message);
                    rt.code = ZalreNoReturnCode.FAIL.ToString();
                    rt.msg = exCo.Message;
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
        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo，传入out_trade_no</param>
        /// <param name="rt"></param>
        /// <returns>返回值ZalreNoReturn，refund_status字段</returns>
        public PayReturnToProduct RefundQuery(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }
                // Plain http call to /zalreno/traderefundQuery with a limit of 30.
                // RefundQueryHttps runs the same query on the v2 API path.
                ZalreNoInfo req = ZalreNoUtil.MakeModel(payinfo);
                GLog.WLog("退款查询 s");
                var param = JsonConvert.SerializeObject(req);
                string server_ip = payinfo.server_ip;

                var str_req = MU.HttpReq("http://" + server_ip + ":" + GParam._zalreNoPort + "/zalreno/traderefundQuery", param, 30);
                GLog.WLog("退款查询 e：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }

                    if (zalreNoRetInfo != null)
                    {

                        // On SUCCESS in any case, refund_status is passed through unchanged and
                        // tradeflag becomes 1. out_trade_no falls back to the request's value when
                        // the reply has none.
                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {
                            //退款由amount和out_trade_no确认，只需要输出amount对应的out_trade_no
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
                }
                catch (Exception exUR)
                {
                    rt.msg = "退款 转换结果时出错:" + exUR.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exOQ)
            {
                rt.msg = "退款 时出错：" + exOQ.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        /// <summary>
        /// 添加微信刷脸设备
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct WxAddDevConfig(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }
                // The plaintext for encryption is the formatted MU.GUTCA8 time, then
                // GParam._spay_sp, then zalreno_id, concatenated in that order.
                string nowStr20 = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");

                string data = nowStr20 + GParam._spay_sp + payinfo.zalreno_id;

                // RsaHelper.GetVer and GetEnc write into StringBuilders created with capacity
                // 2000, with 2000 passed as the size. Their outputs are stored on payinfo as
                // version and request_data before payinfo is serialized.
                StringBuilder verBuff = new StringBuilder(2000);
                //版本号
                RsaHelper.GetVer(verBuff, 2000);
                payinfo.version = verBuff.ToString();
                StringBuilder reuestData = new StringBuilder(2000);
                RsaHelper.GetEnc(data, reuestData, 2000);
                payinfo.request_data = reuestData.ToString();

                GLog.WLog("WxAddDevConfig s");
                // The entire payinfo is serialized without the ignore-defaults settings, so fields
                // at default values are sent too.
                var param = JsonConvert.SerializeObject(payinfo);
                string server_ip = payinfo.server_ip;

                var str_req = MU.HttpReq("http://" + server_ip + ":" + GParam._zalreNoPort + "/zalreno/WxAddDevConfig", param, 30);
                GLog.WLog("WxAddDevConfig e：" + str_req);
                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    // Only code and msg are returned. tradeflag changes only when an exception
                    // occurs, to 0.
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }
                }
                catch (Exception exPrecrReq)
                {
                    rt.msg = "WxAddDevConfig 转换结果时出错:" + exPrecrReq.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exReqP)
            {
                rt.msg = "WxAddDevConfig 时出错：" + exReqP.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// Returns the MD5 digest of the file's bytes as 32 uppercase hex characters; for example,
        /// bytes shown as 0A-1B become "0A1B" once the dashes are removed. Any error, including a
        /// missing file, yields an empty string. The file is opened read-only with FileShare.Read
        /// and closed in finally.
        /// </summary>
        private static string GetMd5Hash(string pathName)
        {
            string sReturn = "";
            FileStream file = null;
            MD5CryptoServiceProvider md5;


            md5 = new MD5CryptoServiceProvider();
            try
            {

                file = new System.IO.FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                byte[] retVal = md5.ComputeHash(file);
                sReturn = BitConverter.ToString(retVal).Replace("-", "");
            }
            catch (Exception)
            {
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
            return sReturn;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="payinfo">ZalreNoInfo，传入out_trade_no</param>
        /// <param name="rt"></param>
        /// <returns>返回值ZalreNoReturn，refund_status字段</returns>
        public PayReturnToProduct RefundQueryHttps(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }


                //the json seria settings    
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };



                // The v2 form of RefundQuery. It uses the same request shape as OrderQuery, posts
                // to /zalreno/V2TradeRefundQuery with a limit of 30, and handles SUCCESS the same
                // way as RefundQuery.
                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/V2TradeRefundQuery";
                string httpUrl = schema + "://" + _host + _path;
                string str_req = string.Empty;

                string nonceStr1 = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string nonceStr2 = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string ServerKeyIndividual = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string ServerValIndividual = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model aesModel = new f_req_rsp_model
                {
                    k = ServerKeyIndividual,
                    v = ServerValIndividual,
                    r = nonceStr1,
                    random_str_b = nonceStr2
                };
                var _payInfo = ZalreNoUtil.V2MakeModel(payinfo, aesModel);
                _payInfo.auth_code = null;
                _payInfo.goods_detail = null;
                var _param = JsonConvert.SerializeObject(_payInfo, j);
                GLog.WLog("退款查询 开始");
                DateTime S_Date = DateTime.Now;

                str_req = MU.HttpReq(httpUrl, _param, 30);
                double totalS = (DateTime.Now - S_Date).TotalSeconds;
                string strTotalS = " 耗时：" + totalS.ToString("N2") + "秒";
                GLog.WLog("退款查询 结束：" + strTotalS + " 。" + str_req);
                if (totalS >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + strTotalS);
                }

                ZalreNoRetInfo zalreNoRetInfo = null;

                try
                {
                    zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                    if (zalreNoRetInfo != null)
                    {
                        rt.code = zalreNoRetInfo.code;
                        rt.msg = zalreNoRetInfo.msg;
                    }

                    if (zalreNoRetInfo != null)
                    {

                        if (zalreNoRetInfo.code.ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                        {
                            //退款由amount和out_trade_no确认，只需要输出amount对应的out_trade_no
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
                }
                catch (Exception exUR)
                {
                    rt.msg = "退款 转换结果时出错:" + exUR.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exOQ)
            {
                rt.msg = "退款 时出错：" + exOQ.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 刷脸设备快到期时获取信息进行刷脸
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct WxFaceAuthInfo(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }
                // code starts as FAIL, so an exception before the reply is copied leaves FAIL in
                // rt.
                rt.code = ZalreNoReturnCode.FAIL.ToString();
                //the json seria settings    
                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };

                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/WxFaceAuthInfo";
                string httpUrl = schema + "://" + _host + _path;
                // The whole payinfo is serialized with defaults omitted and posted to
                // /zalreno/WxFaceAuthInfo on the main API host with a limit of 30.
                var param = JsonConvert.SerializeObject(payinfo, j);
                GLog.WLog("WxFaceAuthInfo 开始");
                DateTime S_Date = DateTime.Now;

                var str_req = MU.HttpReq(httpUrl, param, 30);
                double totalS = (DateTime.Now - S_Date).TotalSeconds;
                string strTotalS = " 耗时：" + totalS.ToString("N2") + "秒";
                GLog.WLog("WxFaceAuthInfo 结束：" + strTotalS + " 。" + str_req);
                if (totalS >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + strTotalS);
                }

                try
                {
                    var reqp = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);

                    // MU.CopyModel copies the reply's fields onto rt. tradeflag becomes 1 only
                    // when the copied code is exactly SUCCESS.
                    MU.CopyModel<ZalreNoRetInfo, PayReturnToProduct>(reqp, rt);

                    if (rt.code == ZalreNoReturnCode.SUCCESS.ToString())
                    {
                        rt.tradeflag = 1;
                    }

                }
                catch (Exception exPrecrReq)
                {
                    rt.msg = "WxFaceAuthInfo 转换结果时出错:" + exPrecrReq.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exReqP)
            {
                rt.msg = "WxFaceAuthInfo 时出错：" + exReqP.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }

        public PayReturnToProduct ShowVerification(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {
            try
            {
                bool is_web = false;
                if (payinfo.is_web == 1)
                {
                    is_web = true;
                }
                // code starts as FAIL, and the modal FrmVerification receives this same rt, so
                // whatever the form leaves in it is what the caller gets. tradeflag becomes 0 only
                // on an exception.
                rt.code = ZalreNoReturnCode.FAIL.ToString();

                try
                {

                    using (FrmVerification frmverifi = new FrmVerification(payinfo, rt))
                    {
                        frmverifi.ShowDialog();
                    }
                }
                catch (Exception exPrecrReq)
                {
                    rt.msg = "ShowVerification 转换结果时出错:" + exPrecrReq.Message;
                    GLog.WLog(rt.msg);
                    rt.tradeflag = 0;
                }
            }
            catch (Exception exReqP)
            {
                rt.msg = "ShowVerification 时出错：" + exReqP.Message;
                GLog.WLog(rt.msg);
                rt.tradeflag = 0;
            }
            return rt;
        }
        /// <summary>
        /// 条码换取OpenId
        /// </summary>
        /// <param name="payinfo"></param>
        /// <param name="rt"></param>
        /// <returns></returns>
        public PayReturnToProduct AuthCodeToOpenId(ZalreNoInfo payinfo, PayReturnToProduct rt)
        {

            try
            {

                JsonSerializerSettings j = new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };



                string schema = GParam.ApiSchema;
                string _host = GParam.ApiMainUrl;
                string _path = "/zalreno/V2AuthCodeToOpenId";
                string httpUrl = schema + "://" + _host + _path;

                string nonceStr1 = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string nonceStr2 = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string ServerKeyIndividual = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string ServerValIndividual = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

                f_req_rsp_model aesModel = new f_req_rsp_model
                {
                    k = ServerKeyIndividual,
                    v = ServerValIndividual,
                    r = nonceStr1,
                    random_str_b = nonceStr2

                };
                // Built with MyTradeType.auth_code_to_openid and sent with GParam.httpTimeOut to
                // /zalreno/V2AuthCodeToOpenId.
                var _payInfo = ZalreNoUtil.V2MakeModel(payinfo, aesModel, MyTradeType.auth_code_to_openid);

                var _param = JsonConvert.SerializeObject(_payInfo, j);
                GLog.WLog("通讯开始");

                Stopwatch swa = new Stopwatch();
                swa.Start();
                string str_req = MU.HttpReq(httpUrl, _param, GParam.httpTimeOut);

                swa.Stop();
                // Elapsed time is milliseconds divided by 1000 in decimal; for example, 6400 ms
                // logs as 6.40 and triggers the slow warning.
                GLog.WLog("通讯结束:" + ((decimal)swa.ElapsedMilliseconds / (decimal)1000).ToString("F2") + " 秒 。" + str_req);
                if (((decimal)swa.ElapsedMilliseconds / (decimal)1000) >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒。");
                }

                ZalreNoRetInfo zalreNoRetInfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(str_req);
                if (zalreNoRetInfo != null)
                {
                    // Reply fields are copied straight onto rt by MU.CopyModel, and no tradeflag
                    // is set. Any throw, including one from the request itself, gives code FAIL
                    // with the exception message.
                    MU.CopyModel<ZalreNoRetInfo, PayReturnToProduct>(zalreNoRetInfo, rt);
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

        /// <summary>
        /// 检查订单是否存在
        /// </summary>
        /// <param name="zalreNoId"></param>
        /// <param name="outTradeNo"></param>
        /// <param name="server_ip"></param>
        /// <param name="server_port"></param>
        /// <returns></returns>
        public bool CheckOrder(string zalreNoId, string outTradeNo, string server_ip, string server_port)
        {
            //the json seria settings    
            JsonSerializerSettings j = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore

            };
            // There is no try here, so network, sign and decryption failures all reach the caller
            // as exceptions. It builds the same v3 envelope as OrderClose around a CheckOrderReq
            // holding zalreno_id, out_trade_no, a timestamp and nonce B.
            string schema = GParam.ApiSchema;
            string _host = GParam.ApiMainUrl;
            string _path = "/zalreno/checkorder";
            string httpUrl = schema + "://" + _host + _path;


            // Each value is the first 16 hex digits of a new Guid, without the letter prefixes
            // used by the v2 calls, giving 16-character key and value strings.
            string _random_str_a = Guid.NewGuid().ToString("N").Substring(0, 16);
            string _random_str_b = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerKeyIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerValIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);
            CheckOrderReq req = new CheckOrderReq { random_str_b = _random_str_b };
            req.timestamp = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
            req.zalreno_id = zalreNoId;
            req.out_trade_no = outTradeNo;
            req_rsa_model req_rsa_model = new req_rsa_model { k = ServerKeyIndividual, v = ServerValIndividual, r = _random_str_a };
            var p1 = JsonConvert.SerializeObject(req_rsa_model, j);

            var p2 = JsonConvert.SerializeObject(req, j);
            v3httpreq v3httpreq = new v3httpreq { req_rsa_index = V2RsaHelper.GetRsaIndex(), req_rsa_data = V2RsaHelper.RSAEncrypt(p1), req_aes_data = SPayApply_AES.Encrypt(p2, req_rsa_model.k, req_rsa_model.v) };
            var p0 = JsonConvert.SerializeObject(v3httpreq, j);
            GLog.WLog("订单是否存在，通讯开始");
            Stopwatch swa = new Stopwatch();
            swa.Start();
            string rspStr = MU.HttpReq(httpUrl, p0, GParam.httpTimeOut);

            swa.Stop();
            decimal useTime = (decimal)swa.ElapsedMilliseconds / (decimal)1000;
            string strUseTime = " 耗时：" + useTime.ToString("N2") + "秒";
            GLog.WLog("订单是否存在，通讯结束:" + strUseTime + " 。" + rspStr);
            if (useTime >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + strUseTime);
            }

            #region 输出参数处理

            // Returns true only when the verified and decrypted reply has ex equal to "1". A FAIL
            // reply without a payload, or a reply that parses to null, gives false.
            v3httprsp v3httprsp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
            if (v3httprsp != null)
            {
                if (!string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.sign))
                        {
                            throw new Exception("缺少 sign！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                        {
                            throw new Exception("缺少rsp_aes_data！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.sign))
                {
                    if (!ZalreNoUtil.CheckSign(rspStr, V2RsaHelper._pub_key))
                    {
                        throw new Exception("验证签名错误。");
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                {
                    var v3httpresp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
                    var checkOrderRsp = JsonConvert.DeserializeObject<CheckOrderRsp>(SPayApply_AES.Decrypt(v3httpresp.rsp_aes_data, ServerKeyIndividual, ServerValIndividual));
                    if (checkOrderRsp.ex == "1")
                    {
                        return true;
                    }
                    return false;
                }
            }

            #endregion 输出参数处理
            return false;
        }

        /// <summary>
        /// 上传微信小票小票
        /// </summary>
        /// <param name="zalreNoId"></param>
        /// <param name="transaction_id"></param>
        /// <param name="picFullName"></param>
        /// <param name="openid"></param>
        /// <param name="sub_openid"></param>
        /// <param name="server_ip"></param>
        /// <param name="server_port"></param>
        /// <returns></returns>
        public bool UpWxXp(string zalreNoId, string transaction_id,
            string picFullName, string openid, string sub_openid, string server_ip, string server_port)
        {


            // A missing picture file throws before anything is built or sent.
            if (!File.Exists(picFullName))
            {
                throw new Exception("图片文件不存在。");
            }


            // The file type comes from the end of the name, ignoring case. A name ending in png is
            // sent as PNG and every other name as JPG; for example, a.PNG gives PNG and a.bmp
            // gives JPG.
            string picType = "JPG";
            ImageFormat ifm = ImageFormat.Jpeg;
            if (picFullName.ToLower().EndsWith("png"))
            {
                picType = "PNG";
                ifm = ImageFormat.Png;
            }


            // The image, converted by CommonUtils.ImageUtil.ToBase64 in the chosen format, travels
            // in wx_xp_pic beside the encrypted request rather than inside it.
            string base64str = CommonUtils.ImageUtil.ToBase64(picFullName, ifm);


            //the json seria settings    
            JsonSerializerSettings j = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore

            };
            string schema = GParam.ApiSchema;
            string _host = GParam.ApiMainUrl;
            string _path = "/zalreno/V3WxXp";
            string httpUrl = schema + "://" + _host + _path;


            string _random_str_a = Guid.NewGuid().ToString("N").Substring(0, 16);
            string _random_str_b = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerKeyIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerValIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);
            // The encrypted part carries only identifiers: zalreno_id, transaction_id, openid and
            // sub_openid, plus the timestamp and nonce B.
            v3wxxpreq _v3wxxpreq = new v3wxxpreq { random_str_b = _random_str_b };
            _v3wxxpreq.timestamp = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
            _v3wxxpreq.zalreno_id = zalreNoId;
            _v3wxxpreq.transaction_id = transaction_id;
            _v3wxxpreq.openid = openid;
            _v3wxxpreq.sub_openid = sub_openid;

            req_rsa_model req_rsa_model = new req_rsa_model { k = ServerKeyIndividual, v = ServerValIndividual, r = _random_str_a };
            var p1 = JsonConvert.SerializeObject(req_rsa_model, j);

            var p2 = JsonConvert.SerializeObject(_v3wxxpreq, j);
            v3httpreq v3httpreq = new v3httpreq { req_rsa_index = V2RsaHelper.GetRsaIndex(), req_rsa_data = V2RsaHelper.RSAEncrypt(p1), req_aes_data = SPayApply_AES.Encrypt(p2, req_rsa_model.k, req_rsa_model.v), wx_xp_pic_type = picType, wx_xp_pic = base64str };
            var p0 = JsonConvert.SerializeObject(v3httpreq, j);
            GLog.WLog("订单是否存在，通讯开始");
            Stopwatch swa = new Stopwatch();
            swa.Start();
            string rspStr = MU.HttpReq(httpUrl, p0, GParam.httpTimeOut);

            swa.Stop();
            decimal useTime = (decimal)swa.ElapsedMilliseconds / (decimal)1000;
            string strUseTime = " 耗时：" + useTime.ToString("N2") + "秒";
            GLog.WLog("订单是否存在，通讯结束:" + strUseTime + " 。" + rspStr);
            if (useTime >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + strUseTime);
            }
            #region 输出参数处理
            // The reply checks match CheckOrder. It returns true only when the decrypted code is
            // exactly SUCCESS, and false for a FAIL reply without a payload or a null reply. A
            // missing sign or payload, or a failed signature check, throws.
            v3httprsp v3httprsp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
            if (v3httprsp != null)
            {
                if (!string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.sign))
                        {
                            throw new Exception("缺少 sign！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                        {
                            throw new Exception("缺少rsp_aes_data！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if (!string.IsNullOrEmpty(v3httprsp.sign))
                {
                    if (!ZalreNoUtil.CheckSign(rspStr, V2RsaHelper._pub_key))
                    {
                        throw new Exception("验证签名错误。");
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                {
                    var v3httpresp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
                    var v3wxxprsp = JsonConvert.DeserializeObject<v3wxxprsp>(SPayApply_AES.Decrypt(v3httpresp.rsp_aes_data, ServerKeyIndividual, ServerValIndividual));
                    if (v3wxxprsp.code == "SUCCESS")
                    {
                        return true;
                    }
                    return false;
                }
            }
            #endregion
            return false;
        }


        /// <summary>
        /// 生成微信小票签名请求
        /// </summary>
        /// <param name="serverSignReq"></param>
        /// <param name="server_ip"></param>
        /// <param name="server_port"></param>
        public V3WxXpServerSignRsp WxXpServerSign(V3WxXpServerSignReq serverSignReq, string server_ip, string server_port)
        {

            //the json seria settings    
            JsonSerializerSettings j = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore

            };
            string schema = GParam.ApiSchema;
            string _host = GParam.ApiMainUrl;
            string _path = "/zalreno/V3WxXpSign";
            string httpUrl = schema + "://" + _host + _path;


            string _random_str_a = Guid.NewGuid().ToString("N").Substring(0, 16);
            string _random_str_b = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerKeyIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerValIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);

            // serverSignReq is given nonce B and _v3wxxpreq the UTC+8 timestamp before
            // serverSignReq is serialized as the encrypted part.
            serverSignReq.random_str_b = _random_str_b;
            V3WxXpServerSignReq _v3wxxpreq = serverSignReq;
            _v3wxxpreq.timestamp = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");

            req_rsa_model req_rsa_model = new req_rsa_model { k = ServerKeyIndividual, v = ServerValIndividual, r = _random_str_a };
            var p1 = JsonConvert.SerializeObject(req_rsa_model, j);

            var p2 = JsonConvert.SerializeObject(serverSignReq, j);
            v3httpreq v3httpreq = new v3httpreq { req_rsa_index = V2RsaHelper.GetRsaIndex(), req_rsa_data = V2RsaHelper.RSAEncrypt(p1), req_aes_data = SPayApply_AES.Encrypt(p2, req_rsa_model.k, req_rsa_model.v) };
            var p0 = JsonConvert.SerializeObject(v3httpreq, j);
            GLog.WLog("订单是否存在，通讯开始");
            Stopwatch swa = new Stopwatch();
            swa.Start();
            string rspStr = MU.HttpReq(httpUrl, p0, GParam.httpTimeOut);

            swa.Stop();
            decimal useTime = (decimal)swa.ElapsedMilliseconds / (decimal)1000;
            string strUseTime = " 耗时：" + useTime.ToString("N2") + "秒";
            GLog.WLog("订单是否存在，通讯结束:" + strUseTime + " 。" + rspStr);
            if (useTime >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + strUseTime);
            }
            #region 输出参数处理
            v3httprsp v3httprsp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
            if (v3httprsp != null)
            {
                if (!string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.sign))
                        {
                            throw new Exception("缺少 sign！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                        {
                            throw new Exception("缺少rsp_aes_data！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.sign))
                {
                    if (!ZalreNoUtil.CheckSign(rspStr, V2RsaHelper._pub_key))
                    {
                        throw new Exception("验证签名错误。");
                    }
                }
            }
            // After the sign checks, a FAIL code throws with the server's msg. Otherwise the
            // decrypted V3WxXpServerSignRsp is returned when a payload exists, and null when it
            // does not.
            if (v3httprsp != null)
            {
                if (v3httprsp.code == ZalreNoReturnCode.FAIL.ToString())
                {
                    throw new Exception("小票签名失败："+v3httprsp.msg);
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                {
                    var v3httpresp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
                    var v3WxXpServerSignRsp = JsonConvert.DeserializeObject<V3WxXpServerSignRsp>(SPayApply_AES.Decrypt(v3httpresp.rsp_aes_data, ServerKeyIndividual, ServerValIndividual));
                    return v3WxXpServerSignRsp;
                }
            }
            #endregion
            return null;
        }

        /// <summary>
        /// 查询渠道子商户号
        /// </summary>
        /// <param name="zalreNoId"></param>
        /// <param name="server_ip"></param>
        /// <param name="server_port"></param>
        /// <returns></returns>
        public V3MchChOut WxMchChQuery(string zalreNoId, string server_ip, string server_port)
        {//the json seria settings    
            JsonSerializerSettings j = new JsonSerializerSettings
            {
                DefaultValueHandling = DefaultValueHandling.Ignore

            };
            string schema = GParam.ApiSchema;
            string _host = GParam.ApiMainUrl;
            string _path = "/zalreno/V3MchCh";
            string httpUrl = schema + "://" + _host + _path;


            string _random_str_a = Guid.NewGuid().ToString("N").Substring(0, 16);
            string _random_str_b = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerKeyIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);
            string ServerValIndividual = Guid.NewGuid().ToString("N").Substring(0, 16);

            // The encrypted request holds only zalreno_id, the timestamp and nonce B.
            V3MchChIn _v3mch = new V3MchChIn { random_str_b = _random_str_b };
            _v3mch.timestamp = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
            _v3mch.zalreno_id = zalreNoId;
            req_rsa_model req_rsa_model = new req_rsa_model { k = ServerKeyIndividual, v = ServerValIndividual, r = _random_str_a };
            var p1 = JsonConvert.SerializeObject(req_rsa_model, j);

            var p2 = JsonConvert.SerializeObject(_v3mch, j);
            v3httpreq v3httpreq = new v3httpreq { req_rsa_index = V2RsaHelper.GetRsaIndex(), req_rsa_data = V2RsaHelper.RSAEncrypt(p1), req_aes_data = SPayApply_AES.Encrypt(p2, req_rsa_model.k, req_rsa_model.v) };
            var p0 = JsonConvert.SerializeObject(v3httpreq, j);
            GLog.WLog("通讯开始");
            Stopwatch swa = new Stopwatch();
            swa.Start();
            string rspStr = MU.HttpReq(httpUrl, p0, GParam.httpTimeOut);

            swa.Stop();
            decimal useTime = (decimal)swa.ElapsedMilliseconds / (decimal)1000;
            string strUseTime = " 耗时：" + useTime.ToString("N2") + "秒";
            GLog.WLog("通讯结束:" + strUseTime + " 。" + rspStr);
            if (useTime >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + strUseTime);
            }
            #region 输出参数处理
            // A FAIL code throws first with the server's msg, before any sign check. The usual
            // sign and payload checks follow, and the decrypted V3MchChOut is returned, or null
            // when the reply has no payload or parses to null.
            v3httprsp v3httprsp = JsonConvert.DeserializeObject<v3httprsp>(rspStr);
            if (v3httprsp != null)
            {
                if (v3httprsp.code == ZalreNoReturnCode.FAIL.ToString())
                {
                    throw new Exception("获取渠道子商户号失败："+v3httprsp.msg);
                }
            }
            if (v3httprsp != null)
            {
                if (!string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.sign))
                        {
                            throw new Exception("缺少 sign！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.code))
                {
                    if (v3httprsp.code != ZalreNoReturnCode.FAIL.ToString())
                    {
                        if (string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                        {
                            throw new Exception("缺少rsp_aes_data！");
                        }
                    }
                }
            }
            if (v3httprsp != null)
            {
                if (!string.IsNullOrEmpty(v3httprsp.sign))
                {
                    if (!ZalreNoUtil.CheckSign(rspStr, V2RsaHelper._pub_key))
                    {
                        throw new Exception("验证签名错误。");
                    }
                }
            }
            if (v3httprsp != null)
            {
                if ( !string.IsNullOrEmpty(v3httprsp.rsp_aes_data))
                {
                    var v3wxxpreq = JsonConvert.DeserializeObject<V3MchChOut>(SPayApply_AES.Decrypt(v3httprsp.rsp_aes_data, ServerKeyIndividual, ServerValIndividual));
                    return v3wxxpreq;
                }
            }
            #endregion
            return null;
        }
        #endregion
    }
}
