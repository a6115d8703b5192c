/*
 * A user control that edits an existing member record held in Data and is hosted by the FrmAdd
 * form passed to its constructor. On load, InitFace binds the member type combo to the list
 * returned by the member proxy, then SetEnabled copies Data's fields into the controls, so Data
 * must be assigned before the control loads. Save validates the inputs, copies them back into
 * Data, sends Data through the proxy's Insert call and closes the host form on success. Two
 * buttons write or blank the member code on a card through the card reader proxy, and two picture
 * boxes open a handwriting dialog that fills the name or memo box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType;
using Microsoft.WinControls.Default.Buttons;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Add;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.CardReader;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Evmetor.Client.WinApps.POS.SmartLog;

// ReSharper disable once CheckNamespace
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member
{
    public partial class Edit : UserControl {
        /// <summary>
        /// Host form; Save closes it after a successful write.
        /// </summary>
        private FrmAdd mainForm;
        private MemberData m_member;

        public Edit(FrmAdd mainForm)
        {
            InitializeComponent();
            this.mainForm = mainForm;
        }

        /// <summary>
        /// Must be set before OnLoad runs, because SetEnabled reads Data, Data.MemberTypeData and
        /// Data.Sex without null checks.
        /// </summary>
        public MemberData Data {
            get { return m_member; }
            set { m_member = value; }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            // InitFace must run first so the combo already has its DataSource when SetEnabled sets
            // its Text to the member type name.
            InitFace();
            SetEnabled();
        }

        /// <summary>
        /// Shared Click handler for both card buttons. It dispatches on the control's Name, so
        /// renaming either button in the designer stops it from reaching SetCardId or DeleteCard.
        /// </summary>
        private void btn_Click(object sender, EventArgs e) {
            GLog.Instance.WriteLog(string.Format("点击[{1}]按钮[{2}]:{0}", "Member.Edit", (sender as Control).Name, (sender as Control).Text), GLogEnum.MuchData);
            var button = sender as ButtonEx;
            if (button == null) {
                return;
            }

            var Name = button.Name;
            switch (Name)
            {
                case "btnsetcard":
                    SetCardId();
                    break;
                case "btndelecard":
                    DeleteCard();
                    break;
                default:
                    break;
            }
        }

        private void InitFace() {
            // The memo is capped at 25 characters; DisplayMember and ValueMember are set before
            // DataSource is assigned.
            txtMemo.TextBox.MaxLength = 25;
            cmbMemberType.comboBox.DisplayMember = "MemberTypeName";
            cmbMemberType.comboBox.ValueMember = "MemberTypeId";
            dtpBirthday.InitFace();
            SQLResult<List<MemberTypeData>> membertypeList = _Proxy.GetMemberType();
            // A query error only shows a prompt; the DataSource is still assigned from whatever
            // Data the result holds.
            if (!string.IsNullOrEmpty(membertypeList.ErrMessage)) {
                SysUIAssistor.ShowPrompt("查询会员类别异常", membertypeList.ErrMessage);
            }

            this.cmbMemberType.comboBox.DataSource = membertypeList.Data;
        }

        private void SetEnabled() {
            lblCode.Text = Data.MemberCode;
            txtMemberName.Text = Data.MemberName;
            this.cmbMemberType.comboBox.Text = Data.MemberTypeData.MemberTypeName;
            txtPhone.Text = Data.Phone;
            txtMemo.Text = Data.Memo;
            // An empty Birthday leaves the picker's value unchanged; a non-empty one goes through
            // DateTime.Parse, which throws on text it cannot parse.
            if (!string.IsNullOrEmpty(Data.Birthday)) {
                dtpBirthday.Value = DateTime.Parse(Data.Birthday);
                
            }
            // Each radio button is checked only on an exact match with its label text.
            radioman.Checked = Data.Sex.Equals("男");
            radiowoman.Checked = Data.Sex.Equals("女");
        }

        /// <summary>
        /// Checks run in order (type, name, phone) and stop at the first failure. The phone must be
        /// exactly 11 characters, so a 10-character entry fails; that check does not move focus.
        /// </summary>
        private bool Verification() {
            if (string.IsNullOrEmpty(this.cmbMemberType.comboBox.Text)) {
                flash.ShowMessage("", 5000);
                this.cmbMemberType.Focus();
                return false;
            }

            if (string.IsNullOrEmpty(txtMemberName.Text)) {
                flash.ShowMessage("", 5000);
                txtMemberName.Focus();
                return false;
            }

            if (txtPhone.Text.Length != 11) {
                flash.ShowMessage("", 5000);
                return false;
            }

            return true;
        }

        private void SetCardId() {
            if (_card.DevReadWirter == null) {
                SysUIAssistor.ShowPromptWithOffset("请设置读卡器再使用此功能");
                return;
            }

            try {
                var rwType = SystemParmProxy.GetValue("rw_type", "NONE", -1, null);
                // For every reader type except this one value, the card is marked, its current ID
                // is read and the user confirms before overwriting; for the matching type the
                // write happens directly.
                if (rwType != "天宝TBOX") {
                    var resultBlank = CardReaderProxy.MarkCard(Data.MemberCode);
                    if (!string.IsNullOrEmpty(resultBlank.ErrMessage)) {
                        SysUIAssistor.ShowPrompt(resultBlank.ErrMessage);
                        return;
                    }
                

                    var result = CardReaderProxy.GetCardID();
                    if (!string.IsNullOrEmpty(result.ErrMessage)) {
                        SysUIAssistor.ShowPrompt("读卡提示", result.ErrMessage);
                        return;
                    }

                    // A null ID is treated as empty, so a blank or whitespace-only ID counts as an
                    // unused card and needs no confirmation.
                    if ((result.Data ?? "").Trim().Length > 0) {
                        if (SysUIAssistor.ShowConfirm("当前卡已被使用，卡号是:" + result.Data + ",是否覆盖当前信息？") == DialogResult.Cancel) {
                            return;
                        }
                    }
                }

                var r = CardReaderProxy.WriteMemeberCardId(Data.MemberCode, 0m);
                if (!string.IsNullOrEmpty(r.ErrMessage)) {
                    SysUIAssistor.ShowPrompt("写卡提示", r.ErrMessage);
                    return;
                }
            }
            catch (Exception ex) {
                SysUIAssistor.ShowPrompt("写卡提示", ex.Message);
                return;
            }

            SysUIAssistor.ShowPromptWithOffset("写卡成功");
        }

        private void DeleteCard()
        {
            if (_card.DevReadWirter == null)
            {
                SysUIAssistor.ShowPromptWithOffset("请设置读卡器再使用此功能");
                return;
            }

            try
            {
                // The card is blanked with no confirmation; only an exception is reported as
                // failure.
                _card.DevReadWirter.BlankOut(Data.MemberCode);
            }
            catch (Exception ex)
            {
                SysUIAssistor.ShowPrompt("抹卡提示", ex.Message);
                return;
            }

            SysUIAssistor.ShowPromptWithOffset("抹卡成功");
        }

        // ReSharper disable once InconsistentNaming
        public void Save() {
            // On failure Verification has already shown its flash message, so Save returns without
            // a prompt.
            if (!Verification()) {
                return;
            }

            // An item must be selected in the combo, not just text typed into it, for the cast to
            // yield a MemberTypeData.
            Data.MemberTypeId = (this.cmbMemberType.comboBox.SelectedItem as MemberTypeData).MemberTypeId;
            Data.MemberCode = lblCode.Text;
            Data.MemberName = txtMemberName.Text;
            Data.Phone = txtPhone.Text;
            // The birthday is stored as a string in this format, which SetEnabled later reads back
            // through DateTime.Parse.
            Data.Birthday = dtpBirthday.Value.ToString("yyyy-MM-dd HH:mm");
            Data.Sex = radioman.Checked ? "W" : "M";
            Data.Memo = this.txtMemo.Text;
            var resultTemp = _Proxy.Insert(Data);
            if (!string.IsNullOrEmpty(resultTemp.ErrMessage)) {
                SysUIAssistor.ShowPrompt("编辑异常", resultTemp.ErrMessage);
                return;
            }

			SysUIAssistor.ShowPrompt("操作成功！", resultTemp.ErrMessage);

            // Reached only when Insert returns no error message.
            mainForm.Close();
        }

        private void pbHandW_Click(object sender, EventArgs e) {
            FrmEtfHand frm = new FrmEtfHand();
            // Handwriting input is limited to 10 characters and replaces the whole name; the caret
            // is then placed at the end of the text.
            frm.MaxLength = 10;
            frm.ShowDialog();
            txtMemberName.Text = frm.HandValue;
            txtMemberName.Focus();
            txtMemberName.TextBox.Select(txtMemberName.TextBox.TextLength, 0);
        }
        private void pictureBox1_Click(object sender, EventArgs e) {
            FrmEtfHand frm = new FrmEtfHand();
            // Same flow for the memo with a 20-character limit, which stays within the memo box's
            // limit of 25.
            frm.MaxLength = 20;
            frm.ShowDialog();
            txtMemo.Text = frm.HandValue;
            txtMemo.Focus();
            txtMemo.TextBox.Select(txtMemo.TextBox.TextLength, 0);
        }
    }
}
