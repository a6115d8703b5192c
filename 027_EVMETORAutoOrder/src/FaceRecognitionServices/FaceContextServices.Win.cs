/*
 * Builds the request object for a face-scan payment from an order and its checkout, for either the
 * "WX" pay type or the other branch. Merchant keys come from the payment settings that the
 * FaceContextServices constructor loads, and store, operator and POS values come from client
 * configuration. The method adds a random 14-digit flow number, one line per dish of the first
 * table, and the amount still due. It returns null if anything throws.
 */
using FaceRecognition.Model;
using EVMETOR.Client.Common;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Middleware.Models.Sys;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVMETOR.AutoOrder.FaceRecognitionServices
{
    public partial class FaceContextServices
    {

        /// <summary>
        /// Creates the instance on first access and returns that same instance on every later call,
        /// so all callers share its state and device manager.
        /// </summary>
        public static FaceContextServices Current
        {
            get
            {
                if (Singleton<FaceContextServices>.Instance == null)
                {
                    Singleton<FaceContextServices>.Instance = new FaceContextServices();
                }
                return Singleton<FaceContextServices>.Instance;
            }
        }
        /// <summary>
        /// 餐厅端设备类型-用于判断是处于电脑点餐还是自助点餐
        /// </summary>
        public string WinDeviceType { get; set; }
        /// <summary>
        /// 餐厅人脸是否初始化
        /// </summary>
        public bool WinHasInit { get; set; }

        /// <summary>
        /// A single Random shared by all calls; the flow-number loop locks on it before drawing
        /// digits.
        /// </summary>
        private static readonly Random _flowNoRandom = new Random();

        /// <summary>
        /// 组装人脸支付提交对象
        /// payType 支付类型 
        /// WX:微信 ZFB :支付宝
        /// </summary>
        /// <returns></returns>
        public FacePayParam EditFacePayGoodsInfo(Middleware.Models.Pos.OrderMasterModel masterModel, Middleware.Models.Pos.CheckoutMasterModel checkoutMaster, string payType)
        {
            try
            {
                // Any exception in the steps below is logged and turns the result into null, so
                // callers must handle a null return.
                FacePayParam faceParam = new FacePayParam();

                #region 单独参数
                //商户编号
               
                if (payType == "WX")
                {
                    // Only the exact string "WX" takes this branch; every other value, null
                    // included, is treated as the second pay type.
                    faceParam.sub_mch_id = this._mobliePaySetting.wxpay_sub_mch_id;
                    faceParam.key = this._mobliePaySetting.WXAppkey;
                }
                else //支付宝
                {
                    // A missing or unparsable flag counts as 0; when it is 1, the private and
                    // public keys are sent empty and is_isv_auth carries 1.
                    int IsAliPayAuthorization = Extensions.TryInt(this._mobliePaySetting.IsAliPayAuthorization,0);
                    faceParam.appId = this._mobliePaySetting.alipay_appid;
                    faceParam.privateKey = IsAliPayAuthorization == 1 ? "" : this._mobliePaySetting.alipay_key;
                    faceParam.publicKey = IsAliPayAuthorization == 1 ? "" : this._mobliePaySetting.alipay_public_key;
                    faceParam.is_isv_auth = IsAliPayAuthorization;
                }
                
                #endregion
                #region 固定参数
                //门店编号
                faceParam.store_id = ClientConfig.Current.BranchNo;
                //门店名称
                faceParam.store_name = ClientConfig.Current.OwnerBranch == null ? "" : ClientConfig.Current.OwnerBranch.VchCompany;
                //获取加密狗ID
                faceParam.softdog_id = ServerUtils.GetDogId();
                //获取操作员id
                faceParam.evmetor_oper_id = Singleton<OperatorModel>.Instance.VchOperID;
                //获取操作员name
                faceParam.evmetor_oper_name = Singleton<OperatorModel>.Instance.VchOperator;
                //获取posid
                faceParam.evmetor_posid = ClientConfig.Current.PosNo;
                faceParam.ProductName = "美食家汇食客PRO+门店系统";
                #endregion

                #region 计算参数
                //流水号
                Random rd = _flowNoRandom;
                string orderServiceNo = string.Empty;
                // Appends one digit from 0 to 9 until there are 14, so leading zeros can occur;
                // the lock keeps concurrent calls from using the Random at the same time.
                lock (rd)
                {
                    do
                    {
                        orderServiceNo += rd.Next(10).ToString();
                    } while (orderServiceNo.Length < 14);
                }
                faceParam.flow_no = orderServiceNo;

                decimal goodCountNum = 0;
                if (payType == "WX")
                {
                    List<DalreVo.ali_goods_detail> wx_ali_goods_details = new List<DalreVo.ali_goods_detail>();
                    // Only the first table's dishes are sent; a line's quantity is NumNum minus
                    // NumBack, e.g. 3 ordered with 1 returned gives "2.00", and goodCountNum sums
                    // those net quantities.
                    for (int i = 0; i < masterModel.Tables[0].OrderDishes.Count; i++)
                    {
                        var dishModel = masterModel.Tables[0].OrderDishes[i];
                        wx_ali_goods_details.Add(new DalreVo.ali_goods_detail
                        {
                            goods_id = dishModel.ChDishno,
                            goods_name = dishModel.ChDishName,
                            quantity = (dishModel.NumNum - dishModel.NumBack).ToString("0.00"),
                            price = dishModel.NumPrice.ToString("0.00")
                        });
                        goodCountNum = goodCountNum + dishModel.NumNum - dishModel.NumBack;
                    }
                    faceParam.goods_detail_wx = wx_ali_goods_details;
                    // The amount due is reduced by the RealAmount of every checkout detail before
                    // the fee is set.
                    decimal useTicketsAmount = checkoutMaster.Details.Sum(d => d.RealAmount);

                    // The fee is converted to hundredths, e.g. Due 58.50 less 8.50 in details
                    // gives 50.00, times 100 gives "5000"; if the conversion fails, TryInt yields
                    // 0.
                    faceParam.total_fee = Extensions.TryInt((checkoutMaster.Due - useTicketsAmount) * 100M, 0).ToString();
                    faceParam.quantity = goodCountNum.ToString("0.00");
                }
                else //支付宝
                {
                    List<ObneNex.goods_detail> ali_goods_details = new List<ObneNex.goods_detail>();
                    for (int i = 0; i < masterModel.Tables[0].OrderDishes.Count; i++)
                    {
                        var dishModel = masterModel.Tables[0].OrderDishes[i];
                        ali_goods_details.Add(new ObneNex.goods_detail
                        {
                            goods_id = dishModel.ChDishno,
                            goods_name = dishModel.ChDishName,
                            quantity = (dishModel.NumNum - dishModel.NumBack).ToString("0.00"),
                            price = dishModel.NumPrice.ToString("0.00")
                        });
                        goodCountNum = goodCountNum + dishModel.NumNum - dishModel.NumBack;
                    }
                    faceParam.goods_detail_ali = ali_goods_details;

                    decimal useTicketsAmount = checkoutMaster.Details.Sum(d => d.RealAmount);

                    // This branch keeps the fee unscaled in the decimal's own text form, e.g.
                    // 50.00 stays "50.00".
                    faceParam.total_fee = (checkoutMaster.Due - useTicketsAmount).ToString();
                    faceParam.quantity = goodCountNum.ToString("0.00");
                    string privateKey = faceParam.privateKey;
                    // The private key is swapped for "***" only while the object is serialized to
                    // the log, then restored so the returned object still carries the real key.
                    faceParam.privateKey = string.IsNullOrEmpty(privateKey) ? privateKey : "***";
                    Middleware.Logger.LogFaceManager($"###inputparam  1111*********    :{Newtonsoft.Json.JsonConvert.SerializeObject(faceParam)}{System.Environment.NewLine}");
                    faceParam.privateKey = privateKey;
                    return faceParam;
                }
                
                // Only the "WX" branch reaches this return, because the other branch returns
                // early.
                return faceParam;
                #endregion
            }
            catch (Exception ex)
            {
                Middleware.Logger.ErrorLog("EditFacePayGoodsInfo异常！", ex);
                return null;
            }
        }
    }
}
