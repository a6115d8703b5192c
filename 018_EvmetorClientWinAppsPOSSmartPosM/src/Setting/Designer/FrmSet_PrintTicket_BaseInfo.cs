/*
 * Fills the ticket-printing settings panel with fixed choices when it loads. The designer wires
 * the control's Load event to frm_load, which calls InitFace. InitFace asks GetSelectSource for a
 * list per key and binds each list to one of the panel's selectors. In the designer, paper size
 * and copy count have IsOnlySelectOne set to true, and the detail-field list has it set to false.
 */
using Microsoft.WinControls.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public partial class FrmSet_PrintTicket_BaseInfo : UserControl
    {
        /// <summary>
        /// Builds the child controls only; no choices exist until InitFace runs on Load.
        /// </summary>
        public FrmSet_PrintTicket_BaseInfo()
        {
            InitializeComponent();
        }public void InitFace()
        {
            // Each list uses Text as the caption and Value as the stored value, and reads
            // selection state from a Checked member, where "1" means selected and "0" means not.
            rbtLst.DataSource = GetSelectSource("paper-size");
            rbtLst.DisplayMember = "Text";
            rbtLst.ValueMember = "Value";
            rbtLst.StatusMember = "Checked";
            rbtLst.StatusTrueValue = "1";
            rbtLst.StatusFalseValue = "0";
            rbtLst.Create();

            rbtsPrintAmount.DataSource = GetSelectSource("print-amount");
            rbtsPrintAmount.DisplayMember = "Text";
            rbtsPrintAmount.ValueMember = "Value";
            rbtsPrintAmount.StatusMember = "Checked";
            rbtsPrintAmount.StatusTrueValue = "1";
            rbtsPrintAmount.StatusFalseValue = "0";
            rbtsPrintAmount.Create();

            chkPrintFields.DataSource = GetSelectSource("print-fields");
            chkPrintFields.DisplayMember = "Text";
            chkPrintFields.ValueMember = "Value";
            chkPrintFields.StatusMember = "Checked";
            chkPrintFields.StatusTrueValue = "1";
            chkPrintFields.StatusFalseValue = "0";
            chkPrintFields.Create();

            // The driver choice is bound through the inner ComboBox; DropDownList keeps the user
            // from typing a value that is not in the list.
            cmbPrintDriver.comboBox.DataSource= GetSelectSource("print-driver");
            cmbPrintDriver.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbPrintDriver.comboBox.DisplayMember = "Text";
            cmbPrintDriver.comboBox.ValueMember = "Value";
        }
        private void InitData()
        {
           
        }
        private void DispatchAction(string _key)
        {
           
        }
        #region 业务数据
        /// <summary>
        /// Returns a new list on each call, so no two controls share item instances. A key with no
        /// matching case falls through to default and yields an empty list, which leaves that
        /// control with no choices.
        /// </summary>
        private List<SelectItemData> GetSelectSource(string _key)
        {
            List<SelectItemData> dataList = new List<SelectItemData>();
            switch (_key)
            {
                case "paper-size":
                    // itemTypeData is declared in this first case but is scoped to the whole
                    // switch, so later cases assign it without declaring it again.
                    SelectItemData itemTypeData = new SelectItemData(){Text="58mm",Value="58"};
                    dataList.Add(itemTypeData);
                    itemTypeData = new SelectItemData() { Text = "80mm", Value = "80" };
                    dataList.Add(itemTypeData);
                    break;
                case "print-amount":
                    // Example: "print-amount" yields four items, with Text "1份" to "4份" and Value
                    // "1" to "4".
                    itemTypeData = new SelectItemData() { Text = "1份", Value = "1" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "2份", Value = "2" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "3份", Value = "3" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "4份", Value = "4" };
                    dataList.Add(itemTypeData);   
                    break;
                case "print-fields":
                    itemTypeData = new SelectItemData() { Text = "营业员", Value = "1" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "货号", Value = "2" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "单价", Value = "3" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "单号条码", Value = "4" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "会员名称", Value = "5" };
                    dataList.Add(itemTypeData);
                    break;
                case "print-driver":
                    itemTypeData = new SelectItemData() { Text = "佳能打印机", Value = "1" };
                    dataList.Add(itemTypeData); itemTypeData = new SelectItemData() { Text = "松下打印机", Value = "2" };
                    dataList.Add(itemTypeData);
                    break;
                
                default:
                    break ;
            }

            return dataList;
        }
        #endregion
        /// <summary>
        /// Wired to Load in the designer, so the choices are filled after the constructor, when the
        /// control loads.
        /// </summary>
        private void frm_load(object sender, EventArgs e)
        {
            InitFace();
        }
    }
}
