// Stand-in for the face-pay device library of the self-order kiosk (027). No face device (camera
// with the payment platforms' face SDKs) can be had here: every device call answers that no
// device is there, so no one is ever recognised and no face payment or member lookup succeeds.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FaceRecognition.Model;
using FaceRecognition.Model.WXFrog;

namespace FaceRecognition
{
    internal static class NoDevice
    {
        public const string Message = "未连接刷脸设备";

        public static MainRefMsg<T> Refuse<T>()
        {
            return new MainRefMsg<T> { status = false, Msg = Message };
        }
    }

    /// <summary>
    /// A face device. The kiosk reads and stores the device settings through the static handlers.
    /// </summary>
    public abstract class FaceManagerBase
    {
        public static event Func<List<string>, Dictionary<string, string>> LoadInitDataHandler;
        public static event Func<Dictionary<string, string>, bool> SaveSettingHandler;
        public static event Func<List<string>, Dictionary<string, string>> LoadSettingHandler;
        public static event Action<string> OpenIdOrFaceCodeHandler;

        public abstract string FaceDeviceName { get; }

        /// <summary>The device settings screen: there is no device, so it only says so.</summary>
        public static void OpenSetting()
        {
            MessageBox.Show(NoDevice.Message);
        }

        public virtual MainRefMsg<ServerRefModel> Init() { return NoDevice.Refuse<ServerRefModel>(); }
        public virtual MainRefMsg<string> PhoneQueryOpen() { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> PhoneQueryClose() { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> ClearData() { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> FaceDisable() { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> ItemCommit(FrogModelMain<FrogItemData> item) { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> VipIdentify(string param) { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<ServerRefModel> VipQuery() { return NoDevice.Refuse<ServerRefModel>(); }
        public virtual MainRefMsg<string> VipCommit(VipCommitModel vip) { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> PayIdentity(int type, string param) { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> PayQuery() { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> VipCharge(FrogChargeInfo charge) { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> ClearVipData() { return NoDevice.Refuse<string>(); }
        public virtual MainRefMsg<string> ClearListData() { return NoDevice.Refuse<string>(); }
    }

    internal class AbsentFaceManager : FaceManagerBase
    {
        public override string FaceDeviceName { get { return "无"; } }
    }

    public static class FaceManagerFactory
    {
        public static FaceManagerBase GetFaceManager(bool withPay)
        {
            return new AbsentFaceManager();
        }
    }

    /// <summary>Where the device asks the kiosk for the sales figures it shows.</summary>
    public static class FaceMarager
    {
        public static Func<DateValue, BuyData> GetBuyDataHandler;
    }

    /// <summary>Face payment through the device (the device pays).</summary>
    public static class FaceManagerExWithPay
    {
        public static void Init()
        {
            throw new InvalidOperationException(NoDevice.Message);
        }

        public static FaceDataReturn FacePayAction(FacePayParam param)
        {
            return new FaceDataReturn { status = false, msg = NoDevice.Message };
        }

        public static void OpenSetting()
        {
            FaceManagerBase.OpenSetting();
        }
    }

    /// <summary>Face recognition only: the device hands back a face code that the kiosk pays with.</summary>
    public static class FaceManagerExNoPay
    {
        public static FaceDataReturn FacePayAction(FacePayParam param)
        {
            return new FaceDataReturn { status = false, msg = NoDevice.Message };
        }

        public static void UpdateResult(bool success, string branchNo)
        {
        }
    }

    /// <summary>The wait screen shown while the device looks for a face.</summary>
    public class FrmFaceLodding : Form
    {
        public string CurrentFaceID { get; set; }

        public string ErrorMessage { get; set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            ErrorMessage = NoDevice.Message;
            FrmClose();
        }

        public void FrmClose()
        {
            if (InvokeRequired)
                BeginInvoke(new Action(Close));
            else
                Close();
        }
    }
}

namespace FaceRecognition.SDK
{
}

namespace FaceRecognition.Model
{
    public class FacePayParam
    {
        public string ProductName { get; set; }
        public string appId { get; set; }
        public string key { get; set; }
        public string privateKey { get; set; }
        public string publicKey { get; set; }
        public int is_isv_auth { get; set; }
        public string sub_mch_id { get; set; }
        public string softdog_id { get; set; }
        public string store_id { get; set; }
        public string store_name { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        public string evmetor_posid { get; set; }
        public string flow_no { get; set; }
        public string quantity { get; set; }
        public string total_fee { get; set; }
        public List<DalreVo.ali_goods_detail> goods_detail_wx { get; set; }
        public object goods_detail_ali { get; set; }
    }

    public class FaceDataReturn
    {
        public bool status { get; set; }
        public string msg { get; set; }
        public string FaceCode { get; set; }
        public string Uid { get; set; }
        public string outTradeNo { get; set; }
    }

    public class DateValue
    {
    }

    public class BuyData
    {
        public decimal NotVipAmt { get; set; }
        public decimal VIPAmt { get; set; }
    }
}

namespace FaceRecognition.Model.WXFrog
{
    public class MainRefMsg<T>
    {
        public bool status { get; set; }
        public T MsgData { get; set; }
        public string Msg { get; set; }
        public string UidOrFaceCode { get; set; }
    }

    public class ServerRefModel
    {
        public string code { get; set; }
        public string message { get; set; }
    }

    public class FrogModelMain<T>
    {
    }

    public class FrogItemData
    {
    }

    public class VipCommitModel
    {
    }

    public class FrogChargeInfo
    {
    }
}
