/*
 * Wraps a face-recognition device manager behind one shared instance that POS screens use for
 * member lookup, face payment and showing orders on the device. The constructor wires the
 * manager's static callbacks to this instance, reads the device type and settings from
 * FaceConfig.bin (Base64 over a UTF-8 JSON dictionary), and fetches the mobile-pay settings. Init
 * must run first: it creates _faceManagerBase on a background task, and almost every other method
 * dereferences that field. Device replies are copied into local MainRefMsg types through a JSON
 * serialize and deserialize round trip, and most wrappers return a default object when the device
 * returns null or throws. Scanned codes come back through OpenIdOrFaceCode, which hands them to
 * the loading dialog and to the PayBarCode and ShowMemberPhone callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using FaceRecognition;
using Newtonsoft.Json;
using EVMETOR.AutoOrder.FaceRecognitionServices.Model;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware.Models.Sys.SysSettingModel;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Pos;
using EVMETOR.Middleware.Services.Sys;
using EVMETOR.Win;
using System.IO;
using WXFrog = FaceRecognition.Model.WXFrog;

namespace EVMETOR.AutoOrder.FaceRecognitionServices
{
    public partial class FaceContextServices
    {
        /// <summary>
        /// Set to true only by Init's background task, and only when the device reports status
        /// true; the display and clear methods do nothing while it is false.
        /// </summary>
        public bool FaceDeviceStart = false;
        /// <summary>
        /// 人脸识别公共方法
        /// </summary>
        private FaceManagerBase _faceManagerBase;

        /// <summary>
        /// Fetched once in the constructor; EditFacePayGoodsInfo and LoadInitData read merchant
        /// values from it.
        /// </summary>
        private MobilePaySettingModel _mobliePaySetting;

        /// <summary>
        /// The dialog StartVipFace shows while it waits for a scan; OpenIdOrFaceCode writes the
        /// scanned code into it and closes it.
        /// </summary>
        FrmFaceLodding frmFaceLodding = null;

        /// <summary>
        /// Called by OpenIdOrFaceCode with each scanned code; StartVipFace resets it to null so a
        /// new dialog starts without earlier subscribers.
        /// </summary>
        public Action<string> PayBarCode;

        /// <summary>
        /// Holds MsgData from the last phone-query open or close that succeeded, or "" after one
        /// that failed; it is updated from background tasks.
        /// </summary>
        public string CurrentPhone = string.Empty;

        /// <summary>
        /// StartVipFace rebinds this to the current dialog's FrmClose each time it opens a dialog.
        /// </summary>
        public Action FrmLoadingClose;

        /// <summary>
        /// Set to true when StartVipFace returns a face ID and to false on error or exception.
        /// </summary>
        public bool IsShowMemberInfo = false;

        /// <summary>
        /// When it is non-null, OpenIdOrFaceCode closes the phone query and passes the scanned code
        /// here; SaleListCommit clears it.
        /// </summary>
        public Action<string> ShowMemberPhone;

        /// <summary>
        /// Device settings keyed by name, returned as they are by LoadSetting and filled from
        /// FaceConfig.bin or from defaults.
        /// </summary>
        Dictionary<string, string> FaceSettingDic = new Dictionary<string, string>();

        public FaceContextServices()
        {
            //初始化参数
           
            FaceManagerBase.LoadInitDataHandler += LoadInitData;
            // The settings and code-scan hooks are static events, so each subscription calls back
            // into this instance; Current keeps one instance alive for them.
            FaceManagerBase.SaveSettingHandler += SaveSetting;
            FaceManagerBase.LoadSettingHandler += LoadSetting;
            FaceManagerBase.OpenIdOrFaceCodeHandler += OpenIdOrFaceCode;

            // Plain assignment, so this replaces any earlier buy-data handler rather than adding
            // one.
            FaceMarager.GetBuyDataHandler = GetBuyData;

            // Sets DeviceType from the file or the default before EnableFace can be asked about
            // it.
            LoadlocalSettingData();

            // Looked up by this POS's server address and number; a failure here propagates out of
            // the constructor.
            _mobliePaySetting = MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
            IsUserDeviceFace = false;

            
        }

        /// <summary>
        /// Reads FaceConfig.bin, decodes it from Base64 to a JSON dictionary and takes DeviceType
        /// from it. A missing or empty file falls back to "WXFrog" defaults. Any exception, such as
        /// invalid Base64, is swallowed, which leaves FaceSettingDic and DeviceType as they were.
        /// </summary>
        private void LoadlocalSettingData()
        {
            try
            {
                string configFilePath = Application.StartupPath + "\\FaceConfig.bin";
                string jsonSetting = string.Empty;
                if (File.Exists(configFilePath))
                {
                    #region 读取配置文件
                    FileStream fs = new FileStream(configFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                    {
                        jsonSetting = sr.ReadToEnd().ToString();
                        sr.Close();
                        fs.Close();
                    }
                    string setting = Base64Decode(Encoding.UTF8, jsonSetting);
                    // JSON that deserializes to null becomes an empty dictionary, so the code
                    // below never sees null.
                    FaceSettingDic = JsonConvert.DeserializeObject<Dictionary<string, string>>(setting) ?? new Dictionary<string, string>();
                    if (FaceSettingDic != null && FaceSettingDic.Count > 0)
                    {
                        string DeviceType = "";
                        FaceSettingDic.TryGetValue("DeviceType", out DeviceType);
                        // A missing or empty DeviceType entry falls back to "WXFrog".
                        if (string.IsNullOrEmpty(DeviceType))
                        {
                            this.DeviceType = "WXFrog";
                        }
                        else
                        {
                            this.DeviceType = DeviceType;
                        }
                    }
                    #endregion
                }
                // Runs only when there was no file or it was empty; it seeds the default device
                // type, a loopback ipAddress and an empty ComPort.
                if (string.IsNullOrEmpty(jsonSetting))
                {
                    this.DeviceType = "WXFrog";
                    FaceSettingDic.Add("DeviceType", "WXFrog");
                    FaceSettingDic.Add("ipAddress", "127.0.0.1");
                    FaceSettingDic.Add("ComPort", "");

                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Ignores the date value and always returns the same two fixed amounts.
        /// </summary>
        FaceRecognition.Model.BuyData GetBuyData(FaceRecognition.Model.DateValue dateValue)
        {
            return new FaceRecognition.Model.BuyData()
            {
                NotVipAmt = 5000,
                VIPAmt = 2500
            };
        }

        /// <summary>
        /// 修改当前设备类型 
        /// </summary>
        public string DeviceType{ get; set; }

        /// <summary>
        /// Reads through _faceManagerBase, so it throws until Init's task has assigned the manager.
        /// </summary>
        public string DeviceName {
            get {
                return _faceManagerBase.FaceDeviceName;
            }
        }

        public bool IsUserDeviceFace { get; set; }

        /// <summary>
        /// Returns true only for the three listed device type names, compared exactly and
        /// case-sensitively.
        /// </summary>
        public bool EnableFace()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(DeviceType) && new string[] { "WXFrog", "AliDragonfly", "Ejeton" }.Contains(DeviceType))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return false;
            }
        }
        /// <summary>
        /// Starts the device on a background task and returns at once, so FaceDeviceStart becomes
        /// true only later, and only if the manager exists and reports status true. The factory may
        /// return null; in that case the default serverModel is what gets logged.
        /// </summary>
        public void Init()
        {
            Task tk = new Task(() =>
            {
                MainRefMsg<ServerRefModel> serverModel = new MainRefMsg<ServerRefModel>();
                try
                {
                    
                    _faceManagerBase = FaceManagerFactory.GetFaceManager(false);
                    if (_faceManagerBase != null)
                    {
                        WXFrog.MainRefMsg<WXFrog.ServerRefModel> result = _faceManagerBase.Init();

                        if (result != null && result.status)
                        {
                            FaceDeviceStart = true;
                        }
                        if (result != null)
                        {
                            // The serialize and deserialize round trip copies fields that share
                            // names from the device reply type into the local reply type used for
                            // logging.
                            serverModel = JsonConvert.DeserializeObject<MainRefMsg<ServerRefModel>>(JsonConvert.SerializeObject(result));
                        }
                    }
                    
                }
                catch (Exception ex)
                {
                    Logger.LogFaceManager($"人脸初始化结果:{ex.Message}");
                }
                Logger.LogFaceManager($"人脸初始化结果:{JsonConvert.SerializeObject(serverModel)}");

            });

            tk.Start();
        }

        /// <summary>
        /// Closes any earlier dialog, then shows a new one modally, which blocks until it closes,
        /// for example when OpenIdOrFaceCode calls FrmClose. A non-empty ErrorMessage gives false
        /// with that message in result; otherwise result holds the dialog's CurrentFaceID and both
        /// flags turn on.
        /// </summary>
        public bool StartVipFace(out string result)
        {
            try
            {

                if (this.frmFaceLodding != null)
                {
                    this.frmFaceLodding.Close();
                    this.frmFaceLodding.Dispose();

                }
                this.frmFaceLodding = new FrmFaceLodding();
                this.FrmLoadingClose = null;
                this.PayBarCode = null;
                // Because the delegate was nulled above, this leaves only the new dialog's
                // FrmClose attached.
                this.FrmLoadingClose += this.frmFaceLodding.FrmClose;
                this.frmFaceLodding.ShowDialog();
                if (!string.IsNullOrEmpty(this.frmFaceLodding.ErrorMessage))
                {
                    result = this.frmFaceLodding.ErrorMessage;
                    IsUserDeviceFace = false;
                    IsShowMemberInfo = false;
                    return false;
                }
                else
                {
                    result = this.frmFaceLodding.CurrentFaceID;
                    IsUserDeviceFace = true;
                    IsShowMemberInfo = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                IsUserDeviceFace = false;
                IsShowMemberInfo = false;
                result = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 在人脸识别设备上显示会员信息及菜品信息
        /// </summary>
        /// <param name="_member"></param>
        public void DeviceShowVipInfoAndSaleInfo(VipMemberModel _member, CheckoutMasterModel checkOut, OrderTempMasterModel orderTempMasterModel)
        {
            Task tk = new Task(() =>
            {
                try
                {
                    // Both the device-started flag and IsUserDeviceFace must be true, or nothing
                    // is sent.
                    if (!Current.FaceDeviceStart)
                    {
                        return;
                    }
                    if (!IsUserDeviceFace)
                    {
                        return;
                    }
                    // The device is cleared before the new member and sale are sent, so old data
                    // does not stay on screen. The member and list clears run on this task, so
                    // they finish before the new data is sent.
                    ClearSaleData();
                    try { _faceManagerBase.ClearVipData(); } catch (Exception ex) { Logger.LogFaceManager(ex.ToString()); }
                    try { _faceManagerBase.ClearListData(); } catch { }
                    VipCommitModel vipCommitModel = new VipCommitModel();
                    vipCommitModel.vip_no = _member.Memberno;
                    vipCommitModel.vip_name = _member.Member;
                    vipCommitModel.vip_accnum = _member.Point;
                    vipCommitModel.residual_amt = _member.Num_Amount;
                    vipCommitModel.mobile = _member.Handtel;
                    vipCommitModel.saving_flag = "1";
                    vipCommitModel.ralvibex_flag = "1";
                    vipCommitModel.coupons = new List<CouponInfo>();

                    #region 查询会员券

                    try
                    {
                        var result = ServiceProxy.Create<EVMETOR.Middleware.Services.Vip.IVipMember>(EVMETOR.Client.Common.ClientConfig.Current.ServerAddress)
                            .GetDishTicketsByMemNoAndBranchNo(EVMETOR.Client.Common.ClientConfig.Current.BranchNo, _member.Memberno, "1");
                        
                    }
                    catch
                    {
                    }

                    // Coupons come from the member's DishTickets; each validity string joins the
                    // date as yyyy-MM-dd and the time as HH:mm:ss with a space. coupon_num is set
                    // only when the list exists.
                    if (_member.DishTickets != null)
                    {
                        foreach (var item in _member.DishTickets)
                        {
                            vipCommitModel.coupons.Add(new CouponInfo() 
                            { 
                                face_amt=item.Amount,
                                desc_short=item.DishfavName,
                                effect_date=item.BeginDate.ToString("yyyy-MM-dd")+" "+ Convert.ToDateTime(item.BeginTime).ToString("HH:mm:ss"),
                                expire_date= item.EndDate.ToString("yyyy-MM-dd") + " " + Convert.ToDateTime(item.EndTime).ToString("HH:mm:ss"),
                                desc_detail=item.TicketDescription,
                                condition_use=item.TicketDescription

                            });
                        }
                        vipCommitModel.coupon_num = _member.DishTickets.Count;
                    }

                    #endregion

                    #region 菜品信息
                    List<FrogItemInfo> saleDetialse = new List<FrogItemInfo>();

                    orderTempMasterModel.Tables[0].OrderDishes.ToList().ForEach(item =>
                    {
                        // sale_money is unit price times quantity, e.g. 12 × 2 gives 24;
                        // Convert.ToInt32 rounds a fractional quantity to the nearest integer,
                        // with halves going to the even number.
                        saleDetialse.Add(new FrogItemInfo() { com_no = item.IntId, item_no = item.ChDishno, item_name = item.ChDishName, sale_money = item.NumPrice * item.NumNum, sale_price = item.NumPrice, sale_qty = Convert.ToInt32(item.NumNum) });
                    });
                    // The device flow number is the checkout bill number, and real_amt is the
                    // checkout's Due.
                    FrogModelMain<FrogItemData> saleItem = new FrogModelMain<FrogItemData>() { Data = new FrogItemData() { flow_no=checkOut.Billno,real_amt=checkOut.Due,items=saleDetialse } };
                    #endregion


                    // Member data is sent first, then 500 ms pass before the sale list is sent, so
                    // the device receives the two commands in that order and apart.
                    VipCommit(vipCommitModel);
                    System.Threading.Thread.Sleep(500);
                    SaleDataCommit(saleItem);

                }
                catch (Exception ex)
                {
                    Logger.Error(ex, true);
                  
                }
              
            });
            tk.Start();
        }

        /// <summary>
        /// 方法正常执行返回true
        /// </summary>
        /// <param name="checkOut"></param>
        /// <param name="order"></param>
        /// <param name="setting"></param>
        /// <returns></returns>
        public bool SaleListCommit(CheckoutMasterModel checkOut, OrderMasterModel order, CashierSettingModel setting)
        {
            try
            {
                // Clearing this stops a scan during checkout from reaching the phone-display
                // callback, because OpenIdOrFaceCode skips it when it is null.
                this.ShowMemberPhone = null;

                // The flow number is the whole seconds from 1970-01-01 to local DateTime.Now,
                // rounded by Convert.ToInt64; e.g. 90.6 s gives "91".
                TimeSpan ts = DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                string billNum = Convert.ToInt64(ts.TotalSeconds).ToString();
                FrogItemData frogModel = new FrogItemData();

                frogModel.flow_no = billNum;
                // The checkout is recalculated before the order's cost amount is read; both
                // real_amt and sale_money take that same amount.
                checkOut.Calcuate(order, setting, "");
                frogModel.real_amt = order.CalcuateCostAmount();
                frogModel.sale_money = order.CalcuateCostAmount();//真实交易金额 根据当前使用支付方式

                List<FrogItemInfo> ItemInfoList = new List<FrogItemInfo>();
                order.Tables[0].OrderDishes.ToList().ForEach(item =>
                {
                    ItemInfoList.Add(new FrogItemInfo() { com_no = item.IntId, item_no = item.ChDishno, item_name = item.ChDishName, sale_money = item.NumPrice * item.NumNum, sale_price = item.NumPrice, sale_qty = Convert.ToInt32(item.NumNum) });
                });
                frogModel.items = ItemInfoList;

                FrogModelMain<FrogItemData> saleItem = new FrogModelMain<FrogItemData>() { Data = frogModel };


                // Set before sending so later display calls are allowed; an exception turns it
                // off, while a failed status leaves it on.
                IsUserDeviceFace = true;
                var dRef = SaleDataCommit(saleItem);
                // A null reply or status false counts as failure; the log message includes the
                // amount and, when present, the device's MsgData reason.
                if (dRef == null || !dRef.status)
                {
                    string message = $"菜品消费金额：{frogModel.real_amt}, 菜品信息提交到人脸识别设备失败！";
                    if (dRef != null && !string.IsNullOrWhiteSpace(dRef.MsgData))
                    {
                        message = $"菜品消费金额：{frogModel.real_amt}, 菜品信息提交到人脸识别设备失败，原因：{dRef.MsgData}！";
                    }
                    Logger.LogFaceManager(message);
                    return false;
                }
                else {
                    return true;
                }
                
                
            }
            catch (Exception ex)
            {
                IsUserDeviceFace = false;
                Logger.LogFaceManager(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Waits one second, then runs device pay identification synchronously. On success it
        /// returns the exact literal "sucess", which callers must match; on failure it returns
        /// MsgData, which PayIdentity fills with the exception text when the device call throws.
        /// </summary>
        public string SaleByFacePay()
        {
            try
            {
                System.Threading.Thread.Sleep(1000);
                var dRef = PayIdentity();
                if (dRef.status)
                {
                    return "sucess";
                }
                else
                {
                    return dRef.MsgData;
                }
                
            }
            catch (Exception ex)
            {
                IsUserDeviceFace = false;
                Logger.Error(ex, true);
                return "程序错误";
            }
        }

        public void ClearDeviceShowVipInfoAndSaleInfo()
        {
            try
            {
                // Does nothing until Init has marked the device started; ClearVipData and
                // ClearListData run as tasks, so FaceDisable can run before they finish.
                if (!Current.FaceDeviceStart)
                {
                    return;
                }
                //清除菜品
                ClearSaleData();
                //清除会员信息信息
                ClearVipData();
                //清除菜品列表
                ClearListData();
                //关闭会员人脸识别功能
                FaceDisable();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }

        /// <summary>
        /// 人脸识别扫描后 会员二维码 和 佛奥认证码
        /// </summary>
        /// <param name="str"></param>
        public void OpenIdOrFaceCode(string str)
        {
            try
            {
                // The code goes to each target that is set, in order: the loading dialog, which
                // closes, then the pay callback, then the phone callback.
                if (frmFaceLodding != null)
                {
                    frmFaceLodding.CurrentFaceID = str;
                    frmFaceLodding.FrmClose();
                }
                if (PayBarCode != null)
                {
                    PayBarCode(str);
                }
                if (ShowMemberPhone != null)
                {
                    // Starts closing the device phone query on a background task before the
                    // member-phone callback receives the code.
                    AliCancelPhone();
                    ShowMemberPhone(str);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
            }
        }

        /// <summary>
        /// 启动获取号码识别
        /// </summary>
        public void AliPhonequeryOpen()
        {
            // Runs on a background task, so CurrentPhone changes only after the device replies;
            // reading it right after this call may still give the earlier value.
            Task tk = new Task(() =>
            {
                try
                {
                    var result = _faceManagerBase.PhoneQueryOpen();
                    if (result.status)
                    {
                        CurrentPhone = result.MsgData;
                    }
                    else
                    {
                        CurrentPhone = "";
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, true);
                }

            });

            tk.Start();
        }

        /// <summary>
        /// 取消获取号码识别
        /// </summary>
        public void AliCancelPhone()
        {
            Task tk = new Task(() =>
            {
                try
                {
                    // Closing the query also overwrites CurrentPhone with the close reply's
                    // MsgData, or with "" on failure.
                    var result = _faceManagerBase.PhoneQueryClose();
                    if (result.status)
                    {
                        CurrentPhone = result.MsgData;
                    }
                    else {
                        CurrentPhone = "";
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, true);
                }
            });

            tk.Start();
        }

        public void OpenSetting()
        {
            try
            {
                FaceManagerBase.OpenSetting();
            }
            catch (Exception ex)
            {
                Logger.LogFaceManager(ex.ToString());
            }
        }

        public bool SaveSetting(Dictionary<string, string> param)
        {
            try
            {
                // The dictionary is stored as Base64 of its UTF-8 JSON, the form
                // LoadlocalSettingData decodes.
                string JsonParam = Base64Encode(Encoding.UTF8, JsonConvert.SerializeObject(param));
                string configFilePath = Application.StartupPath + "\\FaceConfig.bin";
                if (File.Exists(configFilePath))
                {
                    // OpenOrCreate does not truncate, so an existing file is emptied first;
                    // otherwise a shorter payload would leave old bytes after it and break
                    // decoding.
                    File.Create(configFilePath).Close();
                }
                FileStream fs = new FileStream(configFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                using (StreamWriter sr = new StreamWriter(fs, Encoding.Default))
                {
                    // WriteLine adds a line break after the Base64 text; Convert.FromBase64String
                    // ignores white space when reading it back.
                    sr.WriteLine(JsonParam);
                    sr.Close();
                    fs.Close();
                }
                // Reloads from disk so FaceSettingDic and DeviceType match the saved file; any
                // exception in this method returns false.
                LoadlocalSettingData();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Ignores the key list and returns the same dictionary instance the class holds, so
        /// changes made by the caller show up in it.
        /// </summary>
        public Dictionary<string, string> LoadSetting(List<string> list)
        {
            return FaceSettingDic;
        }

        /// <summary>
        /// 启动设备时 执行初始化参数
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public Dictionary<string, string> LoadInitData(List<string> list)
        {

            // Returns one entry per distinct requested key; unknown keys get "", and a repeated
            // key keeps its first value. E.g. ["posId", "x"] gives {posId: PosNo, x: ""}. An
            // exception returns whatever entries were added before it.
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                if (list != null && list != null && list.Count > 0)
                {
                    string resultValue = string.Empty;
                    foreach (var itemKey in list)
                    {
                        resultValue = string.Empty;
                        switch (itemKey)
                        {
                            case "wzf_appid":
                                {
                                    resultValue = _mobliePaySetting.Appid;
                                    break;
                                }
                            case "wzf_mch_id":
                                {
                                    resultValue = _mobliePaySetting.WXPayMchId;
                                    break;
                                }
                            case "wzf_sub_mch_id":
                                {
                                    resultValue = _mobliePaySetting.wxpay_sub_mch_id;
                                    break;
                                }
                            case "wzf_paternerkey":
                                {
                                    resultValue = _mobliePaySetting.WXAppkey;
                                    break;
                                }
                            case "wzf_wxpay_serverip":
                                {
                                    // The server address from the pay settings is joined with the
                                    // fixed port 18916.
                                    resultValue = _mobliePaySetting.WXServerip + ":18916";
                                    break;
                                }
                            case "branchNo":
                                {
                                    resultValue = ClientConfig.Current.BranchNo;
                                    break;
                                }
                            case "branchName":
                                {
                                    // Falls back to the branch number when the owner branch is not
                                    // loaded.
                                    resultValue = ClientConfig.Current.OwnerBranch == null ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany;
                                    break;
                                }
                            case "posId":
                                {
                                    resultValue = ClientConfig.Current.PosNo;
                                    break;
                                }
                            case "app_version":
                                {
                                    resultValue = "1.0.0";
                                    break;
                                }
                            case "computer_name":
                                {
                                    resultValue = Computer.Instance.ComputerName;
                                    break;
                                }
                            default: break;
                        }
                        if (!result.ContainsKey(itemKey))
                        {
                            result.Add(itemKey, resultValue);
                        }
                    }
                }
               
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// 清除菜品信息
        /// </summary>
        public MainRefMsg<string> ClearSaleData()
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                var result = _faceManagerBase.ClearData();
                if (result != null)
                {
                    // A null device reply or an exception leaves the default MainRefMsg, so
                    // callers cannot tell a failure from an empty reply; the wrappers below use
                    // the same pattern.
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {
                
            }

            return mainRefMsg;
        }

        public MainRefMsg<string> ClearFaceDisable()
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // Makes the same device call as FaceDisable and returns its converted reply.
                var result = _faceManagerBase.FaceDisable();
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {

            }

            return mainRefMsg;
        }

        public MainRefMsg<string> SaleDataCommit(FrogModelMain<FrogItemData> saleItem)
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // The local sale model is converted to the device type by a JSON round trip, so
                // only properties whose names match carry over.
                var resMsg = JsonConvert.DeserializeObject<WXFrog.FrogModelMain<WXFrog.FrogItemData>>(JsonConvert.SerializeObject(saleItem));
                var result = _faceManagerBase.ItemCommit(resMsg);
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {

            }

            return mainRefMsg;
        }

        /// <summary>
        /// 执行会员识别
        /// </summary>
        public void VipIdentify()
        {
            // Runs on a background task; the converted reply is only logged, not returned.
            Task tk = new Task(() =>
            {
                try
                {
                    MainRefMsg<string> ret = new MainRefMsg<string>();
                    var result = _faceManagerBase.VipIdentify("");
                    if (result != null)
                    {
                        ret = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                        Logger.LogFaceManager($"人脸会员识别：{JsonConvert.SerializeObject(ret)}");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, true);
                }
            });

            tk.Start();
        }
        
        /// <summary>
        /// 查询会员
        /// </summary>
        public MainRefMsg<ServerRefModel> VipQuery()
        {
            try
            {
                MainRefMsg<ServerRefModel> mainRefMsg = new MainRefMsg<ServerRefModel>();

                var result = _faceManagerBase.VipQuery();
                
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<ServerRefModel>>(JsonConvert.SerializeObject(result));
                    // When the reply has no Msg, the message inside MsgData is copied into Msg so
                    // callers can read one field; an exception returns status false with its
                    // message.
                    if (string.IsNullOrEmpty(result.Msg) && result.MsgData != null && !string.IsNullOrEmpty(result.MsgData.message)) {
                        mainRefMsg.Msg = result.MsgData.message;
                    }
                }
                return mainRefMsg;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, true);
                return new MainRefMsg<ServerRefModel>() { status = false, Msg = ex.Message };
            }
        }

        /// <summary>
        /// 提交会员券及积分
        /// 此方法耗时大
        /// </summary>
        public MainRefMsg<string> VipCommit(VipCommitModel vipModel)
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // Converted to the device's member model by the same JSON round trip; the summary
                // marks this call as slow.
                var vipCommit = JsonConvert.DeserializeObject<WXFrog.VipCommitModel>(JsonConvert.SerializeObject(vipModel));
                var result = _faceManagerBase.VipCommit(vipCommit);
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {

            }

            return mainRefMsg;
        }

        public MainRefMsg<string> PayIdentity()
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // The device arguments are passed as fixed values; on exception MsgData carries
                // the message while status stays at its default.
                var result = _faceManagerBase.PayIdentity(1, "");
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch (Exception ex)
            {
                Logger.LogFaceManager(ex.ToString());
                mainRefMsg.MsgData = ex.Message;
            }

            return mainRefMsg;
        }

        public MainRefMsg<string> PayQuery()
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // Synchronous device pay query; it returns a default reply on null or exception.
                var result = _faceManagerBase.PayQuery();
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {

            }

            return mainRefMsg;
        }

        public MainRefMsg<string> VipCharge(FrogChargeInfo vipReChargeModel)
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // The recharge model goes to the device type by JSON round trip, and the reply
                // comes back the same way.
                var resModel = JsonConvert.DeserializeObject<WXFrog.FrogChargeInfo>(JsonConvert.SerializeObject(vipReChargeModel));
                var result = _faceManagerBase.VipCharge(resModel);
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {

            }

            return mainRefMsg;
        }

        /// <summary>
        /// 清除vip数据
        /// </summary>
        public void ClearVipData()
        {
           
            // Runs on a background task and returns at once; the converted reply is discarded and
            // exceptions are only logged.
            Task tk = new Task(() =>
            {
                try
                {
                    MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
                    var result = _faceManagerBase.ClearVipData();
                    if (result != null)
                    {
                        mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogFaceManager(ex.ToString());
                }
            });

            tk.Start();
        }

        /// <summary>
        /// 清除菜品列表
        /// </summary>
        public void ClearListData()
        {
            // Runs on a background task like ClearVipData, but exceptions here are silently
            // dropped.
            Task tk = new Task(() =>
            {
                try
                {
                    MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
                    var result = _faceManagerBase.ClearListData();
                    if (result != null)
                    {
                        mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                    }
                }
                catch
                {

                }
            });

            tk.Start();
        }

        /// <summary>
        /// 停用人脸识别
        /// </summary>
        public MainRefMsg<string> FaceDisable()
        {
            MainRefMsg<string> mainRefMsg = new MainRefMsg<string>();
            try
            {
                // Same device call as ClearFaceDisable, with a default reply on null or exception.
                var result = _faceManagerBase.FaceDisable();
                if (result != null)
                {
                    mainRefMsg = JsonConvert.DeserializeObject<MainRefMsg<string>>(JsonConvert.SerializeObject(result));
                }
            }
            catch
            {

            }

            return mainRefMsg;
        }

        #region 字符编码转换

        private string Base64Encode(Encoding encodeType, string source)
        {
            string encode = string.Empty;
            // GetBytes runs outside the try, so only Base64 conversion failures fall back to
            // returning the source text; e.g. "{}" encodes to "e30=".
            byte[] bytes = encodeType.GetBytes(source);
            try
            {
                encode = Convert.ToBase64String(bytes);
            }
            catch
            {
                encode = source;
            }
            return encode;
        }
        private string Base64Decode(Encoding encodeType, string result)
        {
            string decode = string.Empty;
            // FromBase64String is outside the try, so invalid Base64 throws to the caller; only a
            // failure to decode the bytes returns the input unchanged.
            byte[] bytes = Convert.FromBase64String(result);
            try
            {
                decode = encodeType.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        #endregion
    }
}
