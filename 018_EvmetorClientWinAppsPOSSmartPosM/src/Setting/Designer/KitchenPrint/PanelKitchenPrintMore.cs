/*
 * Edits the extra kitchen-print options kept on the assigned proxy's KitchenMoreModel: whether to
 * print the consumer count, whether to print the whole-bill memo, and the memo font size. On load
 * the combo box is configured first, then the controls are filled from the model. SaveData writes
 * the control state back into that same model object. The proxy must be assigned before the
 * control loads for its values to be shown. The back button only hides the panel.
 */
using Microsoft.Common.ShareModel;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.KitchenPrint;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrint
{
    public partial class PanelKitchenPrintMore : UserControl
    {
        /// <summary>
        /// Shared by InitData, which reads from it, and Save, which writes to it.
        /// </summary>
        private KitchenPrintProxy m_kitchenPrintProxy;
        public PanelKitchenPrintMore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 厨打设置
        /// </summary>
        public KitchenPrintProxy kitchenPrintProxy
        {
            get { return m_kitchenPrintProxy; }
            set
            {
                m_kitchenPrintProxy = value;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public bool SaveData()
        {
            return Save();
        }

        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // InitFace sets the display and value members before InitData binds the list, so items
            // show their Text.
            InitFace();
            InitData();
        }

        /// <summary>
        /// 按钮点击。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // Both btnCancel and chkPrintBillMeno are wired to this handler, so the switch
            // dispatches on the control's Name.
            GLog.Instance.WriteLog($"点击[{(sender as Control).Name}]按钮[{(sender as Control).Text}]:{nameof(PanelKitchenPrintMore)}");
            switch ((sender as Control).Name)
            {
                case "btnConfirm":
                    this.Hide();
                    break;
                case "btnClose":
                case "btnCancel":
                    this.Hide();
                    break;
                // Only logged; the checkbox state is read later, in Save.
                case "chkPrintBillMeno":
                    break;
            }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            InitFaceComboBox(cmbPrintBillMemo);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // With no proxy or model, the controls keep their designer defaults: both boxes
            // checked and the combo box left unbound.
            if (m_kitchenPrintProxy?.KitchenMoreModel == null)
            {
                return;
            }
            chkPrintConsumerCount.Checked = m_kitchenPrintProxy.KitchenMoreModel.IsPrintConsumerCount;
            chkPrintBillMeno.Checked = m_kitchenPrintProxy.KitchenMoreModel.IsPrintBillMemo;

            // A null stored size falls back to "小", which then selects the matching item if the
            // list has one.
            InitDataFontSizeComboBox(cmbPrintBillMemo, m_kitchenPrintProxy.KitchenMoreModel.KitBillMemoFontSize ?? "小");

        }
        private void InitcmbRewardType(Microsoft.WinControls.Default.ComboBoxUC comboBoxUC)
        {
        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns></returns>
        private bool Save()
        {
            try
            {
                // If the proxy or its model is null, the exception is caught below, shown to the
                // user, and false is returned.
                m_kitchenPrintProxy.KitchenMoreModel.IsPrintConsumerCount = chkPrintConsumerCount.Checked;
                m_kitchenPrintProxy.KitchenMoreModel.IsPrintBillMemo = chkPrintBillMeno.Checked;
                // If no item is selected, for example because InitData returned early, "小" is
                // stored.
                m_kitchenPrintProxy.KitchenMoreModel.KitBillMemoFontSize = GetComboBoxValue(cmbPrintBillMemo, "小");
            }
            catch (Exception e)
            {
                SysUIAssistor.ShowErrorMessage("保存厨打更多设置异常:" + e.Message);
                return false;
            }

            return true;
        }

        #region 初始化控件

        /// <summary>
        /// 初始化comboBoxUC
        /// </summary>
        private void InitFaceComboBox(Microsoft.WinControls.Default.ComboBoxUC comboBoxUC)
        {
            // "Text" and "Value" are the property names read from each ComItemData; DropDownList
            // stops free typing.
            comboBoxUC.comboBox.DisplayMember = "Text";
            comboBoxUC.comboBox.ValueMember = "Value";
            comboBoxUC.comboBox.Name = "Text";
            comboBoxUC.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Loaded once per panel and reused on later calls.
        /// </summary>
        private List<ComItemData> m_comItemDataFontSizeList;
        /// <summary>
        /// 打印字号设置
        /// </summary>
        /// <param name="comboBoxUC"></param>
        /// <param name="value"></param>
        public void InitDataFontSizeComboBox(Microsoft.WinControls.Default.ComboBoxUC comboBoxUC, string value)
        {
            // Stays 0 when the value is empty or not found. If values repeat, the last match wins:
            // with values A, B, B and value B, index ends at 2.
            int index = 0;
            if (m_comItemDataFontSizeList == null)
            {
                m_comItemDataFontSizeList =SaleOrderTool.GetPrintFontSize();
            }

            if (m_comItemDataFontSizeList != null
               && !string.IsNullOrEmpty(value))
            {
                for (int i = 0; i < m_comItemDataFontSizeList.Count; i++)
                {
                    if (m_comItemDataFontSizeList[i].Value == value)
                    {
                        index = i;
                    }
                }
            }
            comboBoxUC.comboBox.DataSource = m_comItemDataFontSizeList;
            comboBoxUC.comboBox.SelectedIndex = index;
        }

        private string GetComboBoxValue(Microsoft.WinControls.Default.ComboBoxUC comboBoxUC, string defaultValue="小")
        {
            // Gives the default when nothing is selected, the item is not a ComItemData, or its
            // Value is null.
            return (comboBoxUC.comboBox.SelectedItem as ComItemData)?.Value ?? defaultValue;
        }
        #endregion
    }
}
