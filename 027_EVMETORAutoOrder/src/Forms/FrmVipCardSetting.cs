/*
 * Shows the member IC card settings screen. On load it fills the reader and port dropdowns with
 * fixed choices. It copies card type, baud rate and password from the server parameter list into
 * text boxes, which the designer disables, and selects the locally saved port and reader. Saving
 * writes only the two dropdown selections to the local client settings and closes the form; the
 * server values are shown but not written back.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Client.Common;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.Vip;
using EVMETOR.Win;

namespace EVMETOR.AutoOrder.Forms
{
    public partial class FrmVipCardSetting : Form
    {
        /// <summary>
        /// Created in the constructor from the configured server address; Load depends on it
        /// already being set.
        /// </summary>
        private IVipServerParameterService _serverService;
        public FrmVipCardSetting()
        {
            InitializeComponent();
            _serverService = ServiceProxy.Create<IVipServerParameterService>(ClientConfig.Current.ServerAddress);
        }

        private void FrmVipCardSetting_Load(object sender, EventArgs e)
        {
            try
            {
                // Runs before the SelectedItem assignments below, which can only match entries
                // already added to the lists.
                InitLoadCombox();
                txt_vip_ic_password.TextBox.PasswordChar = '*';
                var LstModel = _serverService.GetVipServerParameter();
                // A null or empty list leaves all three boxes blank; each parameter name is looked
                // up separately, so a missing one empties only its own box.
                if (LstModel != null && LstModel.Count > 0)
                {
                    //IC卡类型
                    var _Type = LstModel.ToList().Find(x => x.VchParameter == "vip_ic_model");
                    if (_Type != null)
                    {
                        txt_vip_ic_model.Text = _Type.VchValue;
                    }
                    //IC卡波特率
                    _Type = LstModel.ToList().Find(x => x.VchParameter == "vip_ic_baud");
                    if (_Type != null)
                    {
                        txt_vip_ic_baud.Text = _Type.VchValue;
                    }
                    //IC卡读写密码
                    _Type = LstModel.ToList().Find(x => x.VchParameter == "vip_ic_password");
                    if (_Type != null)
                    {
                        txt_vip_ic_password.Text = _Type.VchValue;
                    }
                }
                //会员卡读写器
                cb_vip_ic_port.SelectedItem = ClientConfig.Current.GetSetting("Member.Vip_ic_port");
                //会员卡读写器接口
                cb_vip_ic_machine.SelectedItem = ClientConfig.Current.GetSetting("Member.Vip_ic_machine");
            }
            catch (Exception ex)
            {
                // Any failure, including the server call, is only logged, and the form still opens
                // with whatever was filled before the exception.
                Middleware.Logger.ErrorLog("自助大屏：会员卡实体卡参数设置界面初始化时发生异常！", ex);
            }
        }
        public void InitLoadCombox()
        {
            cb_vip_ic_port.Items.Add("NONE");
            cb_vip_ic_port.Items.Add("COM1");
            cb_vip_ic_port.Items.Add("COM2");
            cb_vip_ic_port.Items.Add("COM3");
            cb_vip_ic_port.Items.Add("COM4");
            cb_vip_ic_port.Items.Add("COM5");
            cb_vip_ic_port.Items.Add("COM6");
            cb_vip_ic_port.Items.Add("USB");

            cb_vip_ic_machine.Items.Add("明华澳汉");
            cb_vip_ic_machine.Items.Add("龙飞");
            cb_vip_ic_machine.Items.Add("明华RF");
            cb_vip_ic_machine.Items.Add("天宝TBOX");
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An unselected box is saved as an empty value instead of calling ToString on
                // null.
                ClientConfig.Current.SaveSetting("Member.Vip_ic_port", cb_vip_ic_port.SelectedItem == null ? "" : cb_vip_ic_port.SelectedItem.ToString());
                ClientConfig.Current.SaveSetting("Member.Vip_ic_machine", cb_vip_ic_machine.SelectedItem == null ? "" : cb_vip_ic_machine.SelectedItem.ToString());
                MsgBox.Information("保存成功！", "提示");
                this.Close();
            }
            catch (Exception er)
            {
                // The form stays open on failure, so the user can try saving again.
                MsgBox.Information("保存失败！原因：" + er.Message, "提示");
                Middleware.Logger.ErrorLog("自助大屏：会员卡实体卡参数设置，保存时发生异常！", er);
            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
