/*
 * Hosts the tile home screen and swaps in a feature form when a tile is clicked. InitFace embeds a
 * FrmHome that fills this form and routes its tile clicks to ShowChild. ShowChild maps the tile's
 * Name to a type path, and GetChildForm builds that form by reflection from the application exe
 * and embeds it. The home form is hidden while the child shows, and frmChild_closed brings it back
 * when the child closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Home;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common;
using Microsoft.WinControls.Common;
using Microsoft.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Index
{
    public partial class FrmMain : FrmBaseChild
    {
        FrmHome frmHome;

        public FrmMain()
        {
            InitializeComponent();

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();
            InitData();
        }

        private void frmHome_itemClick(object sender, EventArgs e)
        {
            ShowChild(sender as ButtonItem);
        }

        private void frmChild_closed(object sender, FormClosedEventArgs e)
        {
            this.frmHome.Visible = true;
            this.frmHome.BringToFront();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Only the first control that is not the home form, in collection order, is taken;
            // with no child shown, nothing changes.
            Control child = null;
            foreach (Control c in base.Controls)
            {
                if (!(c is FrmHome))
                {
                    child = c;
                    break;
                }
            }

            if (child != null)
            {
                // Removing and re-adding the child and then calling BringToFront keeps it ahead of
                // the home form in z-order after the resize.
                base.Controls.Remove(child);
                base.Controls.Add(child);
                child.BringToFront();
            }
        }

        #region method

        public void InitFace()
        {
            FrmHome form = this.frmHome = new FrmHome();
            form.TopLevel = false;
            form.Dock = DockStyle.Fill;
            form.Visible = true;
            this.Controls.Add(form);

            form.AfterItemClick = new EventHandler(this.frmHome_itemClick);
        }

        private void InitData()
        {
        }
        #endregion

        /// <summary>
        /// Only the key btnBack has an effect, which is to raise the home form; any other key is
        /// ignored.
        /// </summary>
        private void DispatchAction(string _key)
        {
            if (_key == "btnBack")
            {
                this.frmHome.BringToFront();
            }   
        }

        private void ShowChild(ButtonItem _button)
        {
            GLog.Instance.WriteLog(string.Format("点击{0}[{1}]更多:{2}", _button.ItemText, _button.Name, "SmartPos.Modules.Report.Index"), GLogEnum.UserOper);
            // The button's Name, not its text, selects the form; for example, btnUpload gives
            // Designer.UploadLog.Home.FrmUploadLog.
            String formUrl = GetMappingFormUrl(_button.Name);
            Form child = GetChildForm(formUrl);
            if (child != null)
            {
                child.Show();
                this.frmHome.Visible = false;
                child.BringToFront();
            }
            else
            {
                // When no form was built, the home stays in view and the user is told the feature
                // is not implemented.
                this.frmHome.Visible = true;
                this.frmHome.BringToFront();
                MessageBox.Show("功能未实现！");
            }
        }

        private string GetMappingFormUrl(string _buttonName)
        {
            // This starts as the button name, so an unmatched name passes through unchanged and
            // GetChildForm tries it directly as a type path under the More namespace.
            String mappingButtonUrl = _buttonName;

            switch (_buttonName)
            {
                case "btnDeskSubscribe":
                    mappingButtonUrl = "Designer.DeskSub.Home.FrmDeskSub_Subscribe";
                    break;
                case "btnUpload":
                    mappingButtonUrl = "Designer.UploadLog.Home.FrmUploadLog";
                    break;
                case "btnSaveWine":
                    mappingButtonUrl = "Designer.WineStorage.Home.FrmWineStorage";
                    break;
                case "btnCard":
                    mappingButtonUrl = "Designer.Card.Home.FrmBankCard";
                    break;
                case "btnExceptionHandle":
                    mappingButtonUrl = "Designer.ExceptionHandle.Home.FrmExceptionHandle";
                    break;
            }

            return mappingButtonUrl;
        }

        private Form GetChildForm(String _name)
        {
            string filePath = AppTool.GetRunPath() + "\\Evmetor.Client.WinApps.POS.SmartPos.exe";
            // For example btnSaveWine gives
            // Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.WineStorage.Home.FrmWineStorage,
            // loaded from the exe in the run path.
            string typeName = String.Format("Evmetor.Client.WinApps.POS.SmartPos.Modules.More.{0}", _name);
            // The as cast gives null when the created object is not a Form, which sends ShowChild
            // to its not-implemented branch.
            Form frmChild = Assemble.CreateInstance(filePath, typeName) as Form;

            if (frmChild != null)
            {
                frmChild.Dock = DockStyle.Fill;
                frmChild.TopMost = false;
                // TopLevel must be false before the form can be added to this form's Controls as
                // an embedded child.
                frmChild.TopLevel = false;
                frmChild.Visible = true;
                this.Controls.Add(frmChild);
                // Each new child gets this handler, so closing any of them restores the home form.
                frmChild.FormClosed += new FormClosedEventHandler(this.frmChild_closed);
            }

            return frmChild;
        }
    }
}
