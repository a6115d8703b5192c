/*
 * Collects a table number and guest count as a borderless dialog and reports them through
 * DialogResult and the TableNo, Person and TableName properties. Input arrives from the physical
 * keyboard through ProcessCmdKey or from the on-screen keypad through NKey_EventClick; both routes
 * end in ConfirmKey or CloseKey. ConfirmKey validates the table number, stores both values, looks
 * up the table's display name through the dining-table service, then closes with Yes. CloseKey
 * closes with Cancel and leaves the properties unchanged. The caller should read the properties
 * only after a Yes result.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.Win.Controls;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.AutoOrder.Forms
{
    /// <summary>
    /// 录入桌台号
    /// </summary>
    public partial class FrmTableInput : Form
    {

        #region 公共属性

        private string _tableNo=string.Empty;
        /// <summary>
        /// 桌台号
        /// </summary>
        public string TableNo
        {
            get { return _tableNo;}
            set{ _tableNo=value;}
        }

        /// <summary>
        /// Stays 1 unless ConfirmKey reads a non-blank guest count.
        /// </summary>
        private int _person=1;
        /// <summary>
        /// 人数
        /// </summary>
        public int Person
        {
            get { return _person; }
            set { _person = value; }
        }

        /// <summary>
        /// Set by ConfirmKey: the service's Tablename, or the entered number when no table matches.
        /// </summary>
        private string _tableName=string.Empty;
        /// <summary>
        /// 台位名称
        /// </summary>
        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        #endregion

        /// <summary>
        /// 录入桌台号窗体构造
        /// </summary>
        public FrmTableInput()
        {
            InitializeComponent();
        }

        private void FrmTableInput_Load(object sender, EventArgs e)
        {
            // Attached in Load so that key handling begins once the form's controls exist.
            numKeyBoard1.EventClick += NKey_EventClick;
            // The keypad writes into whichever text box CommFunc.GetFocusTextBox returns, so the
            // table number box receives input first.
            this.txtTableNo.Select();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // F1 is not marked handled, so it also passes on to the base processing.
            if (keyData == Keys.F1)
            {
                tbMode.SelectedTab = tpEatIn;
            }
            // Return and Escape return true, so the focused control never receives them as well.
            if (keyData == Keys.Return)
            {
                ConfirmKey();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                this.CloseKey();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// 取消输入
        /// </summary>
        public void CloseKey()
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 输入桌台号确认
        /// </summary>
        public void ConfirmKey()
        {
            #region  桌台录入验证

            string tableNo = this.txtTableNo.Text.Trim();
            if (string.IsNullOrEmpty(tableNo))
            {
                EVMETOR.Win.MsgBox.Information("请输入桌台号！", "");
                txtTableNo.Focus();
                return;
            }

            // Counts bytes in the system default encoding, so a character that takes two bytes
            // there counts twice. "A12" is 3 bytes and passes, while three two-byte characters are
            // 6 bytes and are rejected.
            if (Encoding.Default.GetByteCount(tableNo) > 4)
            {
                EVMETOR.Win.MsgBox.Information("输入字数超过允许输入字数（4个英文数字或2个汉字），请检查。", "");
                txtTableNo.Focus();
                return;
            }
            #endregion
            _tableNo = tableNo;
            // A blank guest count falls back to 1.
            _person = string.IsNullOrWhiteSpace(txtPersonCount.Text) ? 1 : Convert.ToInt32(txtPersonCount.Text.Trim());
            
            
            IDiningTableService _ITableService = ServiceProxy.Create<EVMETOR.Middleware.Services.BaseData.IDiningTableService>();
            // TableName is filled only after both checks pass, so it always matches the stored
            // TableNo.
            DiningTableModel model = _ITableService.GetTableByNo(tableNo, "");
            if (model == null)
            {
                _tableName = tableNo;
            }
            else
            {
                _tableName = model.Tablename;
            }


            // Yes, not OK, is the value that marks a confirmed entry.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// 小键盘点击处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NKey_EventClick(object sender, EventArgs e)
        {
            ButtonForPos button = sender as ButtonForPos;
            if (button != null)
            {
                TextBox _currTextBox = null;

                _currTextBox = CommFunc.GetFocusTextBox(this);
                // A key whose Tag is empty does nothing, and nothing is logged.
                if (button.Tag.ToString() != "")
                {
                    Logger.LogBoardInput(this.Name + "  " + (_currTextBox == null ? "" : _currTextBox.Name + "  :" + _currTextBox.Text) + "   key:" + button.Tag.ToString());
                    switch (button.Tag.ToString())
                    {
                        case "{BACKSPACE}":
                            if (_currTextBox != null && _currTextBox.Text.Length > 0)
                            {
                                // When the whole text is selected, Backspace clears it. Otherwise
                                // it removes the last character, wherever the caret is.
                                if (_currTextBox.SelectionLength == _currTextBox.Text.Length && _currTextBox.Text.Length != 0)
                                {
                                    _currTextBox.Clear();
                                }
                                else
                                {
                                    _currTextBox.Text = _currTextBox.Text.Substring(0, _currTextBox.Text.Length - 1);
                                }
                                // The caret is moved to the end, so later keypad input appends.
                                _currTextBox.SelectionStart = _currTextBox.Text.Length;
                                _currTextBox.Focus();
                            }
                            break;

                        case "{ESC}":
                            this.CloseKey();
                            break;

                        case "{ENTER}":
                            ConfirmKey();
                            break;

                        default:
                            if (_currTextBox != null)
                            {
                                if (_currTextBox != null)
                                {
                                    // Any selection clears the entire text before the key is
                                    // added, not only the selected part.
                                    if (_currTextBox.SelectionLength > 0)
                                    {
                                        _currTextBox.Clear();
                                    }
                                    // Keeps keypad input within MaxLength, which is 4 for both
                                    // boxes. "123" plus "4" is accepted, while "1234" plus "5"
                                    // would give length 5 and the key is ignored.
                                    if ((_currTextBox.Text + button.Tag.ToString()).Length <= _currTextBox.MaxLength )
                                    {
                                        _currTextBox.Text += button.Tag.ToString();
                                        _currTextBox.SelectionStart = _currTextBox.Text.Length;
                                        _currTextBox.Focus();
                                    }
                                }
                            }
                            break;

                    }


                }

            }
            

        }
    }
}
