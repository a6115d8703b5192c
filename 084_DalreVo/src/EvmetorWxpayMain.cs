/*
 * Main is the entry point a host product calls with a filled WxPayInfo. It checks the input, fills
 * defaults, and loads shared GParam settings from files beside the assembly. It then dispatches on
 * interface_type, either to FrmMain for the dialog or headless operations, or to the request
 * methods in this class. Those methods build a signed XML or JSON request, post it through MU,
 * deserialize the reply and copy its codes into the caller's WxReturnToProduct, setting
 * wxpay_tradeflag to 1 on success. The AddGoodsDetail helpers let a caller build the goods list
 * before calling Main.
 */
namespace DalreVo
{
    using LibBarCodePay;
    using Newtonsoft.Json;
    using EVMETOR.Renbenor.Util;
    using GalriNex;
    using Jalvino.V2Https;
    using XmlSerializerUtil = VallaTec.XmlSerializerUtil;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using ThoughtWorks.QRCode.Codec;

    /// <summary>
    /// Holds no instance fields. Main writes process-wide static GParam and GLog values, so
    /// settings made by one call are still in place for later calls in the same process.
    /// </summary>
    public class EvmetorWxpayMain
    {
        /// <summary>
        /// Runs one operation per call and returns the same rt object that FrmMain and the helpers
        /// fill in. A failed validation returns rt with only return_msg set. Any exception thrown
        /// inside the try is caught, and its message becomes return_msg, so callers see failures as
        /// data rather than as exceptions from the dispatch.
        /// </summary>
        public WxReturnToProduct Main(WxPayInfo payinfo)
        {
            WxReturnToProduct rt = new WxReturnToProduct();
            try
            {
                // Only the exact string "1" turns the web flag on. Any other value leaves
                // GLog._isWeb as it already was.
                if (payinfo != null && payinfo.is_web == "1")
                {
                    GLog._isWeb = true;
                }
                GLog.WLog("--------------------------------");
                // Raises the outgoing HTTP connection limit for the whole process to at least 200
                // before any request is made. A higher value set elsewhere is kept.
                if (System.Net.ServicePointManager.DefaultConnectionLimit < 200)
                {
                    System.Net.ServicePointManager.DefaultConnectionLimit = 200;
                }
                // Validation runs before the defaults below are filled in. For most interface
                // types, branch_no and softdog_id must therefore already be non-empty, even though
                // defaults for them follow.
                if (!this.ValidParam(payinfo, rt))
                {
                    return rt;
                }
                // Overwrites any payc_ver the caller supplied with this assembly's file version.
                // H5Pay and the V2 requests later send that value.
                payinfo.payc_ver = GetAppVer();
                // Because of the checks in ValidParam, these two defaults only take effect for
                // interface types 7, 91 and 92, which skip the branch and lock-number checks.
                if (string.IsNullOrEmpty(payinfo.branch_no))
                {
                    payinfo.branch_no = "99";
                }
                if (string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    payinfo.softdog_id = "00000000";
                }
                // Values of 2 or less leave the shared GParam.RandomNoLen untouched. A caller
                // passing 0 keeps whatever length an earlier call or the default set.
                if (payinfo.RandomNoLen > 2)
                {
                    GParam.RandomNoLen = payinfo.RandomNoLen;
                }
                // Uses the directory of the loaded module, not the current working directory.
                // Every ini, txt and config file below is resolved against it.
                string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                GLog.MyDocLog("apppath:" + directoryName);
                GLog.WLog("apppath:" + directoryName);
                GParam.InputIniFullName = Path.Combine(directoryName, GParam.InputIniName);
                GParam.ResultIniFullName = Path.Combine(directoryName, GParam.ResultIniName);
                GParam.InputTXTFullName = Path.Combine(directoryName, GParam.InputTXTName);
                GParam.LastQueryOrderIniFname = Path.Combine(directoryName, GParam.LastQueryOrderIni);
                GParam.ZalreNoOtherIniFname = Path.Combine(directoryName, GParam.ZalreNoOtherIni);
                // Only a server address other than the usual one is logged. The comparison trims
                // the value and ignores case.
                if (payinfo.wxpay_serverip.Trim().ToLower() != "pay.paygateway.example")
                {
                    GLog.WLog("传入的server_ip:" + payinfo.wxpay_serverip);
                }
                // An override file beside the assembly replaces the caller's server address with
                // its trimmed contents, so it takes precedence over the value passed in.
                string path = "EvmetorWxpayClientRequestIp.txt";
                string fileName = Path.Combine(directoryName, path);
                if (File.Exists(fileName))
                {
                    GLog.WLog("存在文件:" + path);
                    payinfo.wxpay_serverip = File.ReadAllText(fileName).Trim();
                    GLog.WLog(" server_ip被改为:" + payinfo.wxpay_serverip);
                }
                // This check runs after the override, so an override file containing the loopback
                // address is rejected as well. A failure here sets wxpay_tradeflag to 0 and
                // return_code to "0".
                if (!string.IsNullOrEmpty(payinfo.wxpay_serverip) && (payinfo.wxpay_serverip == "127.0.0.1"))
                {
                    GLog.WLog(" 非法IP：" + payinfo.wxpay_serverip);
                    rt.wxpay_tradeflag = 0;
                    rt.return_code = "0";
                    rt.return_msg = "非法IP";
                    return rt;
                }
                // Builds one summary log line of the identifying inputs and leaves out fields that
                // are empty or zero. For the goods, only the count is included, plus a marker when
                // the first item has item_subno. The full list is logged as JSON just after.
                string inputInfo = "";
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    inputInfo = inputInfo + " out_trade_no:" + payinfo.out_trade_no;
                }
                if (payinfo.refund_fee != 0)
                {
                    object current = inputInfo;
                    inputInfo = string.Concat(new object[] { current, " refund_fee:", payinfo.refund_fee });
                }
                if (!string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    inputInfo = inputInfo + " softdog_id:" + payinfo.softdog_id;
                }
                if (!string.IsNullOrEmpty(payinfo.branch_no))
                {
                    inputInfo = inputInfo + " branch_no:" + payinfo.branch_no;
                }
                if (!string.IsNullOrEmpty(payinfo.branch_name))
                {
                    inputInfo = inputInfo + " branch_name:" + payinfo.branch_name;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_posid))
                {
                    inputInfo = inputInfo + " evmetor_posid:" + payinfo.evmetor_posid;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_oper_id))
                {
                    inputInfo = inputInfo + " evmetor_oper_id:" + payinfo.evmetor_oper_id;
                }
                if (!string.IsNullOrEmpty(payinfo.evmetor_oper_name))
                {
                    inputInfo = inputInfo + " evmetor_oper_name:" + payinfo.evmetor_oper_name;
                }
                if (!string.IsNullOrEmpty(payinfo.flow_no))
                {
                    inputInfo = inputInfo + " flow_no:" + payinfo.flow_no;
                }
                if (!string.IsNullOrEmpty(payinfo.lock_serial_no))
                {
                    inputInfo = inputInfo + " lock_serial_no:" + payinfo.lock_serial_no;
                }
                if (payinfo.goods_detail != null)
                {
                    inputInfo = inputInfo + " goods_detail count:" + payinfo.goods_detail.Count.ToString();
                    if ((payinfo.goods_detail.Count > 0) && !string.IsNullOrEmpty(payinfo.goods_detail[0].item_subno))
                    {
                        inputInfo = inputInfo + " item_subno ";
                    }
                }
                GLog.WLog("传入的:" + inputInfo);
                if ((payinfo.goods_detail != null) && (payinfo.goods_detail.Count > 0))
                {
                    string goodsJson = JsonConvert.SerializeObject(payinfo.goods_detail);
                    GLog.WLog("商品明细json:" + goodsJson);
                }
                // device_info falls back to the branch number when the caller leaves it empty.
                if (string.IsNullOrEmpty(payinfo.device_info) && !string.IsNullOrEmpty(payinfo.branch_no))
                {
                    payinfo.device_info = payinfo.branch_no;
                }
                // The two UI switches are stored in the shared GParam as strings, using ToString
                // of the caller's values.
                GParam.EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();
                GParam.WindowMax = payinfo.WindowMax.ToString();
                // The proxy defaults to the system setting. It is switched off only when the
                // companion .exe.config sets defaultProxy/proxy usesystemdefault to "false",
                // compared after trimming and ignoring case. A missing file, a missing node or XML
                // that fails to load leaves it true, and a load failure is only logged.
                GParam.proxy_usesystemdefault = true;
                string configFile = Path.Combine(directoryName, @"EvmetorWxpayClientRequest.exe.config");
                if (File.Exists(configFile))
                {
                    try
                    {
                        XmlDocument document = new XmlDocument();
                        // With no resolver, DTDs and external entities referenced by the config
                        // are not fetched while it is loaded.
                        document.XmlResolver = null;
                        document.Load(configFile);
                        XmlNode node = document.SelectSingleNode("configuration/system.net/defaultProxy/proxy");
                        if (((node != null) && (node.Attributes["usesystemdefault"] != null)) && (node.Attributes["usesystemdefault"].Value.Trim().ToLower() == "false"))
                        {
                            GParam.proxy_usesystemdefault = false;
                            GLog.WLog("proxy_usesystemdefault false");
                        }
                    }
                    catch (Exception exception)
                    {
                        GLog.WLog("读取exReadOrgCfg出错：" + exception);
                    }
                }
                // Seeds the ini file with a placeholder key if it does not exist yet, before the
                // reads below.
                if (!System.IO.File.Exists(GParam.ZalreNoOtherIniFname))
                {
                    SIIniFile.SetLocalSysParam("ot", "ot", "ot", GParam.ZalreNoOtherIniFname);
                }
                // The cancel-button timeout comes from the ini and is parsed with TryInt, which is
                // passed 30 as its second argument. An empty entry keeps the previous value, and
                // anything under 10 is raised to 10. The HTTP timeout is set one below it: ini 25
                // gives 25 and 24, and ini 5 gives 10 and 9.
                string cancelBtnTimeOut = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelBtnTimeOut", "", GParam.ZalreNoOtherIniFname);
                if (!string.IsNullOrEmpty(cancelBtnTimeOut))
                {
                    GParam.EnableCancelBtnTimeOut = SIString.TryInt(cancelBtnTimeOut, 30);
                }
                if (GParam.EnableCancelBtnTimeOut < 10)
                {
                    GParam.EnableCancelBtnTimeOut = 10;
                }
                GParam.httpTimeOut = GParam.EnableCancelBtnTimeOut - 1;
                // A non-empty ini value overrides whatever EnableCancelWhenPay the caller passed.
                string cancelWhenPay = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableCancelWhenPay", "", GParam.ZalreNoOtherIniFname);
                if (!string.IsNullOrEmpty(cancelWhenPay))
                {
                    payinfo.EnableCancelWhenPay = SIString.TryInt(cancelWhenPay, 0);
                }
                // The caller's proxy settings are copied into GParam first. WxUtil.GetProxyFromINI
                // is consulted only when z_use_proxy is not exactly "1".
                GParam.z_use_proxy = payinfo.z_use_proxy;
                GParam.z_proxy_ip = payinfo.z_proxy_ip;
                GParam.z_proxy_port = payinfo.z_proxy_port;
                if (payinfo.z_use_proxy != "1")
                {
                    WxUtil.GetProxyFromINI();
                }
                if (!string.IsNullOrEmpty(payinfo.z_main_esc_cfm))
                {
                    GParam._MainEscCfm = payinfo.z_main_esc_cfm;
                }
                // The certificate check is queued on a thread-pool thread and not awaited, so the
                // dispatch below can start before it finishes.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(MU.CheckAndSetupCA));
                // FrmMain receives payinfo and rt and is created before dispatch for every
                // interface type. It is disposed once the chosen branch returns.
                FrmMain main = new FrmMain(payinfo, rt);
                // interface_type selects the operation. 0 shows the payment dialog modally. 2, 5,
                // 6, 9, 11 and 7 each run one headless FrmMain step and then EnvExit. 3, 61 and 91
                // to 94 are handled by methods in this class. Any other value runs nothing and
                // returns rt without a result.
                if (payinfo.interface_type == 0)
                {
                    main.ShowDialog();
                }
                else if (payinfo.interface_type == 2)
                {
                    main.ScanBarCodePay();
                    main.EnvExit();
                }
                else if (payinfo.interface_type == 3)
                {
                    // For type 3, a QR image is generated only when both code_url and out_trade_no
                    // are given, and its path is stored in rt. The order query runs in either
                    // case.
                    string qr_code_img_full_name;
                    GLog.WLog("查询接口，开始处理二维码");
                    if (!string.IsNullOrEmpty(payinfo.code_url) && !string.IsNullOrEmpty(payinfo.out_trade_no))
                    {
                        qr_code_img_full_name = string.Empty;
                        FrmMain.GenQrCodeFromUrl(payinfo.code_url, payinfo.out_trade_no, out qr_code_img_full_name);
                        rt.qr_code_img_full_name = qr_code_img_full_name;
                    }
                    GLog.WLog("查询接口，开始处理查询");
                    this.OrderQuery(payinfo, rt);
                }
                else if (payinfo.interface_type == 5)
                {
                    main.TransCancel();
                    main.EnvExit();
                }
                else if (payinfo.interface_type == 6)
                {
                    main.CreatePayOnly();
                    main.EnvExit();
                }
                else if (payinfo.interface_type == 9)
                {
                    main.TransClose();
                    main.EnvExit();
                }
                else if (payinfo.interface_type == 11)
                {
                    main.RefundNoUI();
                    main.EnvExit();
                }
                else if (payinfo.interface_type == 7)
                {
                    main.DownloadBill();
                    main.EnvExit();
                }
                else if (payinfo.interface_type == 61)
                {
                    this.H5Pay(payinfo, rt);
                }
                else if (payinfo.interface_type == 91)
                {
                    this.GetMchId(payinfo, rt);
                }
                else if (payinfo.interface_type == 92)
                {
                    this.GetFaceAuthInfo(payinfo, rt);
                }
                else if (payinfo.interface_type == 93)
                {
                    this.FacePay(payinfo, rt);
                }
                else if (payinfo.interface_type == 94)
                {
                    this.FacePayQuery(payinfo, rt);
                }
                main.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure inside the try ends up here, including those from FrmMain or from
                // H5Pay, which has no catch of its own. Only the message is kept, and
                // wxpay_tradeflag is left as it was.
                GLog.WLog("main ex:" + ex.Message);
                rt.return_msg = ex.Message;
            }
            // Every path reaches this line except the early returns above.
            if (!string.IsNullOrEmpty(rt.return_msg))
            {
                GLog.WLog("RT.return_msg:" + rt.return_msg);
            }
            return rt;
        }

        /// <summary>
        /// Checks the required fields for the given interface_type. It writes the first problem it
        /// finds into rt.return_msg and returns false at once. It also decrypts total_fee_enc into
        /// total_fee, so an encrypted amount replaces any plain amount.
        /// </summary>
        private bool ValidParam(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            if (payinfo == null)
            {
                rt.return_msg = "主参数不能为null";
                GLog.WLog(rt.return_msg);
                return false;
            }
            // An exception from decrypting or converting the amount stops validation with a fixed
            // message and no log entry.
            if (!string.IsNullOrEmpty(payinfo.total_fee_enc))
            {
                try
                {
                    payinfo.total_fee = SIString.TryInt(DllChecker.RSADecrypt(payinfo.total_fee_enc));
                    GLog.WLog("金额_enc处理");
                }
                catch (Exception)
                {
                    string message = "金额_enc处理错误！";
                    rt.return_msg = message;
                    return false;
                }
            }
            // Types 7, 91 and 92 skip the product, lock, flow, branch, amount and body checks.
            // Type 61 additionally needs both the agent id and the agent key.
            if (((payinfo.interface_type != 7) && (payinfo.interface_type != 91)) && (payinfo.interface_type != 92))
            {
                if (payinfo.interface_type == 61)
                {
                    if (string.IsNullOrEmpty(payinfo.jalvino_agent_id))
                    {
                        rt.return_msg = "jalvino_agent_id 不能为空";
                        return false;
                    }
                    if (string.IsNullOrEmpty(payinfo.jalvino_agent_key))
                    {
                        rt.return_msg = "jalvino_agent_key 不能为空";
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(payinfo.app_name))
                {
                    rt.return_msg = "app_name 产品简称不能为空";
                    GLog.WLog(rt.return_msg);
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.softdog_id))
                {
                    rt.return_msg = "softdog_id 锁号不能为空，取不到请传8个0。‘00000000’";
                    GLog.WLog(rt.return_msg);
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.flow_no))
                {
                    rt.return_msg = "flow_no 流水号不能为空";
                    GLog.WLog(rt.return_msg);
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.branch_no))
                {
                    rt.return_msg = "branch_no 门店号(机构号)不能为空";
                    GLog.WLog(rt.return_msg);
                    return false;
                }
                // A positive amount is only required when sell_way is exactly "A" or "B". This
                // test is case-sensitive, unlike the upper-cased sell_way test further down.
                if (((payinfo.sell_way == "A") || (payinfo.sell_way == "B")) && (payinfo.total_fee <= 0))
                {
                    rt.return_msg = "total_fee不能小于等于0";
                    GLog.WLog(rt.return_msg);
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.body))
                {
                    rt.return_msg = "body 订单标题不能为空，以'条码支付-'开头";
                    GLog.WLog(rt.return_msg);
                    return false;
                }
            }
            // These server and merchant checks apply to every interface type. At least one of
            // mch_id and sub_mch_id must be given.
            if (string.IsNullOrEmpty(payinfo.wxpay_serverip))
            {
                rt.return_msg = "wxpay_serverip不能为空";
                GLog.WLog(rt.return_msg);
                return false;
            }
            if (string.IsNullOrEmpty(payinfo.mch_id) && string.IsNullOrEmpty(payinfo.sub_mch_id))
            {
                rt.return_msg = "mch_id或sub_mch_id不能同时为空！";
                GLog.WLog(rt.return_msg);
                return false;
            }
            // && binds tighter than ||, so an order identifier (out_trade_no or transaction_id) is
            // required in two cases: type 0 with sell_way "B" in any case, or types 3, 5 and 94.
            // Only when neither applies is type 6 checked for auth_code.
            if (((payinfo.interface_type == 0) && !string.IsNullOrEmpty(payinfo.sell_way)) && (payinfo.sell_way.ToUpper() == "B") || (((payinfo.interface_type == 3) || (payinfo.interface_type == 5)) || (payinfo.interface_type == 94)))
            {
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.transaction_id))
                {
                    string message = "out_trade_no 或 transaction_id 不能为空";
                    rt.return_msg = message;
                    GLog.WLog(rt.return_msg);
                    return false;
                }
            }
            else if ((payinfo.interface_type == 6) && string.IsNullOrEmpty(payinfo.auth_code))
            {
                string message = "auth_code（手机条码） 不能为空";
                rt.return_msg = message;
                return false;
            }
            // Type 11 needs total_fee and refund_fee both above zero, so a value of 0 fails here
            // too, and it needs at least one order identifier.
            if (payinfo.interface_type == 11)
            {
                if (payinfo.total_fee <= 0)
                {
                    rt.return_msg = "total_fee不能小于0";
                    return false;
                }
                if (payinfo.refund_fee <= 0)
                {
                    rt.return_msg = "refund_fee不能小于0";
                    return false;
                }
                if (string.IsNullOrEmpty(payinfo.out_trade_no) && string.IsNullOrEmpty(payinfo.transaction_id))
                {
                    string message = "out_trade_no 或 transaction_id 不能为空";
                    rt.return_msg = message;
                    return false;
                }
            }
            // Beyond the shared server and merchant checks, type 7 only needs bill_date.
            if ((payinfo.interface_type == 7) && string.IsNullOrEmpty(payinfo.bill_date))
            {
                string message = "bill_date 不能为空";
                rt.return_msg = message;
                return false;
            }
            return true;
        }

        public static string GetAppVer()
        {
            string fileVersion = "1.0.0.0";
            try
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (customAttributes.Length > 0)
                {
                    fileVersion = ((AssemblyFileVersionAttribute) customAttributes[0]).Version;
                }
            }
            catch
            {
            }
            return fileVersion;
        }

        /// <summary>
        /// Appends one trimmed item to payinfo.goods_detail and creates the list on first use. It
        /// returns 0 for a null payinfo and 1 otherwise. goods_id, goods_name, quantity and price
        /// must not be null, because each is trimmed.
        /// </summary>
        public int AddGoodsDetail(WxPayInfo payinfo, string goods_id, string goods_name, string quantity, string price)
        {
            if (payinfo == null)
            {
                return 0;
            }
            if (payinfo.goods_detail == null)
            {
                payinfo.goods_detail = new List<ali_goods_detail>();
            }
            List<ali_goods_detail> goods_detail = payinfo.goods_detail;
            ali_goods_detail item = new ali_goods_detail {
                goods_id = goods_id.Trim(),
                goods_name = goods_name.Trim(),
                quantity = quantity.Trim(),
                price = price.Trim()
            };
            goods_detail.Add(item);
            return 1;
        }

        /// <summary>
        /// Works like AddGoodsDetail but also sets item_subno, where null becomes an empty string.
        /// Main's log line adds a marker when the first item carries one.
        /// </summary>
        public int AddGoodsDetail2(WxPayInfo payinfo, string goods_id, string goods_name, string quantity, string price, string item_subno)
        {
            if (payinfo == null)
            {
                return 0;
            }
            if (payinfo.goods_detail == null)
            {
                payinfo.goods_detail = new List<ali_goods_detail>();
            }
            List<ali_goods_detail> goods_detail = payinfo.goods_detail;
            ali_goods_detail item = new ali_goods_detail {
                goods_id = goods_id.Trim(),
                goods_name = goods_name.Trim(),
                quantity = quantity.Trim(),
                price = price.Trim(),
                item_subno = (item_subno == null) ? "" : item_subno.Trim()
            };
            goods_detail.Add(item);
            return 1;
        }

        /// <summary>
        /// Hashes a file's contents into uppercase hex with the dashes removed. On any error it
        /// logs the message and returns an empty string. The read-only stream is closed in finally
        /// whether or not hashing succeeded.
        /// </summary>
        private static string GetMd5Hash(string pathName)
        {
            string hash = "";
            string hex = "";
            FileStream inputStream = null;
            try
            {
                byte[] buffer;
                System.Security.Cryptography.MD5CryptoServiceProvider provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
                inputStream = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.Read);
                buffer = provider.ComputeHash(inputStream);
                hex = BitConverter.ToString(buffer);
                hex = hex.Replace("-", "");
                hash = hex;
            }
            catch (Exception exception)
            {
                GLog.WLog("GetMd5Hash ex:" + exception.Message);
            }
            finally
            {
                if (inputStream != null)
                {
                    inputStream.Close();
                }
            }
            return hash;
        }

        /// <summary>
        /// Unlike the V2 methods, sends a form-style XML request signed with the agent key to the
        /// configured domain. Null identity fields are sent with fixed fallback values. On success,
        /// with both return_code and result_code "SUCCESS", it hands back mweb_url.
        /// </summary>
        public void H5Pay(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            string scheme = GParam.ApiSchema;
            string domain = GParam.domain_name;
            string apiPath = "/WxAgent/H5Pay";
            string url = ((scheme + "://") + domain) + apiPath;
            // Replaces payinfo.out_trade_no with a newly generated number before sending. Both the
            // request and the caller's object therefore carry the new value.
            payinfo.out_trade_no = WxUtil.MakeOutTradeNo(payinfo);
            RequestHandler handler = new RequestHandler(payinfo.jalvino_agent_key);
            handler.setParameter("jalvino_agent_id", payinfo.jalvino_agent_id);
            handler.setParameter("nonce_str", MU.GetNstr());
            // The timestamp is local time in year-month-day 24-hour form.
            handler.setParameter("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            handler.setParameter("payc_ver", payinfo.payc_ver ?? "1.0");
            handler.setParameter("app_ver", payinfo.payc_ver ?? "1.0");
            handler.setParameter("app_name", payinfo.app_name);
            handler.setParameter("softdog_id", payinfo.softdog_id ?? "00000000");
            handler.setParameter("branch_no", payinfo.branch_no ?? "001");
            handler.setParameter("branch_name", payinfo.branch_name ?? "总部");
            handler.setParameter("evmetor_posid", payinfo.evmetor_posid ?? "0001");
            handler.setParameter("evmetor_oper_id", payinfo.evmetor_oper_id ?? "1001");
            handler.setParameter("evmetor_oper_name", payinfo.evmetor_oper_name ?? "管理员");
            handler.setParameter("sub_mch_id", payinfo.sub_mch_id);
            handler.setParameter("body", payinfo.body);
            handler.setParameter("out_trade_no", payinfo.out_trade_no);
            handler.setParameter("total_fee", payinfo.total_fee.ToString());
            handler.setParameter("notify_url", payinfo.notify_url ?? "");
            handler.setParameter("scene_info", payinfo.scene_info ?? "");
            // The signature is created after every parameter has been set and before parseXML
            // builds the request body.
            handler.createSign();
            string requestXml = handler.parseXML();
            GLog.WLog("H5Pay，通讯开始");
            string responseXml = MU.HttpReqXml(url, requestXml);
            GLog.WLog("H5Pay，通讯结束:\r\n" + responseXml);
            WxPayReturnInfo info = XmlSerializerUtil.Deserialize<WxPayReturnInfo>(responseXml);
            // Fields are copied only when non-empty, so an empty or missing reply field does not
            // wipe values rt already holds.
            if (info != null)
            {
                if (!string.IsNullOrEmpty(info.return_code))
                {
                    rt.return_code = info.return_code;
                }
                if (!string.IsNullOrEmpty(info.return_msg))
                {
                    rt.return_msg = info.return_msg;
                }
                if (!string.IsNullOrEmpty(info.result_code))
                {
                    rt.result_code = info.result_code;
                }
                if (!string.IsNullOrEmpty(info.err_code))
                {
                    rt.err_code = info.err_code;
                }
                if (!string.IsNullOrEmpty(info.err_code_des))
                {
                    rt.err_code_des = info.err_code_des;
                }
            }
            if (((info != null) && (info.return_code == "SUCCESS")) && (info.result_code == "SUCCESS"))
            {
                rt.wxpay_tradeflag = 1;
                rt.mweb_url = info.mweb_url;
            }
        }

        /// <summary>
        /// Posts JSON to /api/V2GetMchId. Fresh random strings and payinfo are passed to
        /// WxUtil.V2MakeModel to build the request model. With DefaultValueHandling.Ignore,
        /// properties left at their defaults are omitted. Success needs only return_code "SUCCESS",
        /// and on success it returns appid, mch_id and sub_mch_id.
        /// </summary>
        public void GetMchId(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string scheme = GParam.ApiSchema;
                string domain = GParam.domain_name;
                string apiPath = "/api/V2GetMchId";
                string url = ((scheme + "://") + domain) + apiPath;
                // Each value is a prefix plus hex digits taken from a new GUID, generated fresh on
                // every call. RA and RB take 16 digits (0x10), giving 18 characters. K and V take
                // 15 digits, giving 16 characters.
                string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string key = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string value = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                Jalvino.V2Https.f_req_rsp_model frr = new Jalvino.V2Https.f_req_rsp_model {
                    k = key,
                    v = value,
                    r = randomA,
                    random_str_b = randomB
                };
                WxPayInfo requestModel = WxUtil.V2MakeModel(payinfo, frr);
                // Set to null after the model is built. Because null is the default for a string,
                // the Ignore setting then leaves sub_appid out of the JSON.
                requestModel.sub_appid = null;
                string requestJson = JsonConvert.SerializeObject(requestModel, settings);
                GLog.WLog("GetMchId，通讯开始");
                string responseJson = MU.HttpReq(url, requestJson);
                GLog.WLog("GetMchId，通讯结束:\r\n" + responseJson);
                WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseJson);
                if (returnInfo != null)
                {
                    rt.return_code = returnInfo.return_code;
                    rt.result_code = returnInfo.result_code;
                    rt.appid = returnInfo.appid;
                    rt.mch_id = returnInfo.mch_id;
                    rt.sub_mch_id = returnInfo.sub_mch_id;
                }
                // Unlike FacePay, result_code is not required for the trade flag here.
                if ((returnInfo != null) && (returnInfo.return_code == "SUCCESS"))
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception exception)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = exception.Message;
                GLog.WLog(" GetMchId ex: " + MU.GED(exception));
            }
        }

        /// <summary>
        /// Uses the same V2 request pattern against /api/V2FaceAuth. It copies return_msg as well
        /// as the codes and returns authinfo and expires_in. An exception sets wxpay_tradeflag 0
        /// and return_code "FAIL", with the message in return_msg.
        /// </summary>
        public void GetFaceAuthInfo(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string scheme = GParam.ApiSchema;
                string domain = GParam.domain_name;
                string apiPath = "/api/V2FaceAuth";
                string url = ((scheme + "://") + domain) + apiPath;
                string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string key = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string value = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                Jalvino.V2Https.f_req_rsp_model frr = new Jalvino.V2Https.f_req_rsp_model {
                    k = key,
                    v = value,
                    r = randomA,
                    random_str_b = randomB
                };
                WxPayInfo requestModel = WxUtil.V2MakeModel(payinfo, frr);
                requestModel.sub_appid = null;
                string requestJson = JsonConvert.SerializeObject(requestModel, settings);
                GLog.WLog("GetFaceAuthInfo，通讯开始");
                string responseJson = MU.HttpReq(url, requestJson);
                GLog.WLog("GetFaceAuthInfo，通讯结束:\r\n" + responseJson);
                WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseJson);
                if (returnInfo != null)
                {
                    rt.return_code = returnInfo.return_code;
                    rt.return_msg = returnInfo.return_msg;
                    rt.result_code = returnInfo.result_code;
                    rt.appid = returnInfo.appid;
                    rt.mch_id = returnInfo.mch_id;
                    rt.sub_mch_id = returnInfo.sub_mch_id;
                    rt.authinfo = returnInfo.authinfo;
                    rt.expires_in = returnInfo.expires_in;
                }
                if ((returnInfo != null) && (returnInfo.return_code == "SUCCESS"))
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception exception)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = exception.Message;
            }
        }

        /// <summary>
        /// Echoes out_trade_no into rt before the request, so it is present even when the call
        /// fails. MU.CopyModel copies the reply into rt as a whole, and success requires both
        /// return_code and result_code to be "SUCCESS".
        /// </summary>
        public void FacePay(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                rt.out_trade_no = payinfo.out_trade_no;
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string scheme = GParam.ApiSchema;
                string domain = GParam.domain_name;
                string apiPath = "/api/V2FacePay";
                string url = ((scheme + "://") + domain) + apiPath;
                string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string key = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string value = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                Jalvino.V2Https.f_req_rsp_model frr = new Jalvino.V2Https.f_req_rsp_model {
                    k = key,
                    v = value,
                    r = randomA,
                    random_str_b = randomB
                };
                WxPayInfo requestModel = WxUtil.V2MakeModel(payinfo, frr);
                requestModel.sub_appid = null;
                string requestJson = JsonConvert.SerializeObject(requestModel, settings);
                GLog.WLog("FacePay，通讯开始");
                string responseJson = MU.HttpReq(url, requestJson);
                GLog.WLog("FacePay，通讯结束:\r\n" + responseJson);
                WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseJson);
                if (returnInfo != null)
                {
                    MU.CopyModel<WxPayReturnInfo, WxReturnToProduct>(returnInfo, rt);
                }
                if (((returnInfo != null) && (returnInfo.return_code == "SUCCESS")) && (returnInfo.result_code == "SUCCESS"))
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception exception)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = exception.Message;
            }
        }

        /// <summary>
        /// Uses the same request pattern against /api/V2FacePayQuery. Success is judged by
        /// trade_state being "SUCCESS", not by the return and result codes.
        /// </summary>
        public void FacePayQuery(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                rt.out_trade_no = payinfo.out_trade_no;
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string scheme = GParam.ApiSchema;
                string domain = GParam.domain_name;
                string apiPath = "/api/V2FacePayQuery";
                string url = ((scheme + "://") + domain) + apiPath;
                string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string key = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string value = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                Jalvino.V2Https.f_req_rsp_model frr = new Jalvino.V2Https.f_req_rsp_model {
                    k = key,
                    v = value,
                    r = randomA,
                    random_str_b = randomB
                };
                WxPayInfo requestModel = WxUtil.V2MakeModel(payinfo, frr);
                requestModel.sub_appid = null;
                string requestJson = JsonConvert.SerializeObject(requestModel, settings);
                GLog.WLog("FacePayQuery，通讯开始");
                string responseJson = MU.HttpReq(url, requestJson);
                GLog.WLog("FacePayQuery，通讯结束:\r\n" + responseJson);
                WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseJson);
                if (returnInfo != null)
                {
                    MU.CopyModel<WxPayReturnInfo, WxReturnToProduct>(returnInfo, rt);
                }
                if ((returnInfo != null) && (returnInfo.trade_state == "SUCCESS"))
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception exception)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = exception.Message;
            }
        }

        /// <summary>
        /// Used by interface type 3 in Main. It copies the reply into rt, then parses the reply's
        /// text total_fee into rt's integer total_fee, so "100" gives 100. A non-numeric value
        /// makes int.Parse throw, and the catch then sets FAIL and flag 0 after the reply has
        /// already been copied.
        /// </summary>
        public void OrderQuery(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string scheme = GParam.ApiSchema;
                string domain = GParam.domain_name;
                string apiPath = "/api/V2OrderQuery";
                string url = ((scheme + "://") + domain) + apiPath;
                string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string key = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string value = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                Jalvino.V2Https.f_req_rsp_model frr = new Jalvino.V2Https.f_req_rsp_model {
                    k = key,
                    v = value,
                    r = randomA,
                    random_str_b = randomB
                };
                WxPayInfo requestModel = WxUtil.V2MakeModel(payinfo, frr);
                requestModel.sub_appid = null;
                string requestJson = JsonConvert.SerializeObject(requestModel, settings);
                GLog.WLog("FacePayQuery，通讯开始");
                string responseJson = MU.HttpReq(url, requestJson);
                GLog.WLog("FacePayQuery，通讯结束:\r\n" + responseJson);
                WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(responseJson);
                if (returnInfo != null)
                {
                    MU.CopyModel<WxPayReturnInfo, WxReturnToProduct>(returnInfo, rt);
                    if (!string.IsNullOrEmpty(returnInfo.total_fee))
                    {
                        rt.total_fee = int.Parse(returnInfo.total_fee);
                    }
                }
                if ((returnInfo != null) && (returnInfo.trade_state == "SUCCESS"))
                {
                    rt.wxpay_tradeflag = 1;
                }
            }
            catch (Exception exception)
            {
                rt.wxpay_tradeflag = 0;
                rt.return_code = "FAIL";
                rt.return_msg = exception.Message;
            }
        }
    }
}
