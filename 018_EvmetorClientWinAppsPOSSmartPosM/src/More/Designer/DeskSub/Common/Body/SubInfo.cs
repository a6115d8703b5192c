using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Deposit;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home;
using Evmetor.Client.WinApps.POS.SysBase.Com;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body
{
    /// <summary>
    /// 预订信息(预订管理右侧：客人、电话、人数、餐别、时间、保留时间、备注；新建预订或修改、取消预订)
    /// </summary>
    public partial class SubInfo : UserControl
    {
        private MealTimeModel mealTimeModel = new MealTimeModel();
        private DeskSubProxy deskSubProxy = new DeskSubProxy();
        private FrmDeskSub_Subscribe mainForm = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public SubInfo(FrmDeskSub_Subscribe _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            // The lists are filled here: the desk and booking lists set the boxes (index 0 of the
            // time list, a meal type value) as soon as they show data.
            foreach (var minutes in new[] { "0", "15", "30", "45", "60" })
            {
                this.cbmLateTime.comboBox.Items.Add(minutes);
            }
            this.cbmLateTime.comboBox.Text = "30";
            this.cbmMealTimeType.comboBox.ValueMember = "Value";
            this.cbmMealTimeType.comboBox.DisplayMember = "Text";
            this.cbmMealTimeType.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbmMealTimeType.comboBox.DataSource = mealTimeModel.MealTypeList;
            this.cbmMealTimeType.comboBox.SelectedValue = mealTimeModel.GetMealTimeTypeByNow();
            this.LoadMealTimes();
            this.cbmMealTimeType.comboBox.SelectedIndexChanged += new EventHandler(this.cbmMealTimeType_SelectedIndexChanged);
            this.panelSub.Enabled = false;
            this.panelUpdate.Visible = false;
        }

        /// <summary>
        /// 餐别改变：时间列表换成该餐别的时段
        /// </summary>
        private void cbmMealTimeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadMealTimes();
        }

        /// <summary>
        /// 所选餐别时段(如 11:00-14:30)内每半小时一项
        /// </summary>
        private void LoadMealTimes()
        {
            var combo = this.cbmMealTime.comboBox;
            combo.Items.Clear();
            int type;
            var value = this.cbmMealTimeType.comboBox.SelectedValue;
            if (value == null || !int.TryParse(value.ToString(), out type))
                type = int.Parse(mealTimeModel.GetMealTimeTypeByNow());
            string span = mealTimeModel.GetMealTimeSpan(type) ?? "";
            string[] parts = span.Split('-');
            TimeSpan begin, end;
            if (parts.Length == 2 && TimeSpan.TryParse(parts[0], out begin) && TimeSpan.TryParse(parts[1], out end))
            {
                for (var t = begin; t <= end; t = t.Add(TimeSpan.FromMinutes(30)))
                {
                    combo.Items.Add(DateTime.Today.Add(t).ToString("HH:mm"));
                }
            }
            if (combo.Items.Count == 0)
                combo.Items.Add(DateTime.Now.ToString("HH:mm"));
            combo.SelectedIndex = 0;
        }

        /// <summary>
        /// 当前选中的预订(桌台模式为当前桌台的预订，列表模式为列表当前行)
        /// </summary>
        private DeskSubData CurrentDeskSub
        {
            get
            {
                if (mainForm.isSubscribe)
                {
                    var desk = mainForm.deskList == null ? null : mainForm.deskList.CurrentDesk;
                    return desk == null ? null : desk.DeskSubdata;
                }
                return mainForm.subList == null ? null : mainForm.subList.CurrentDeskSub;
            }
        }

        /// <summary>
        /// 把输入写入预订数据；输入不全时提示并返回false
        /// </summary>
        private bool FillData(DeskSubData _data)
        {
            int num;
            if (string.IsNullOrEmpty(this.txtName.Text.Trim()))
            {
                SysUIAssistor.ShowPrompt("请输入预订人");
                return false;
            }
            if (string.IsNullOrEmpty(this.txtPhone.Text.Trim()))
            {
                SysUIAssistor.ShowPrompt("请输入联系电话");
                return false;
            }
            if (!int.TryParse(this.txtNum.Text.Trim(), out num) || num <= 0)
            {
                SysUIAssistor.ShowPrompt("请输入正确的人数");
                return false;
            }
            int lateTime;
            if (!int.TryParse(this.cbmLateTime.comboBox.Text.Trim(), out lateTime) || lateTime < 0)
            {
                SysUIAssistor.ShowPrompt("请输入正确的保留时间(分钟)");
                return false;
            }
            DateTime subTime;
            string date = _data.SubTime == DateTime.MinValue ? mainForm.DateNow : _data.SubTime.ToString("yyyy/MM/dd");
            if (!DateTime.TryParse(date + " " + this.cbmMealTime.comboBox.Text.Trim(), out subTime))
            {
                SysUIAssistor.ShowPrompt("请输入正确的预订时间");
                return false;
            }
            _data.SubCustomer = this.txtName.Text.Trim();
            _data.SubPhone = this.txtPhone.Text.Trim();
            _data.SubNum = num;
            _data.Memo = this.txtDescription.Text.Trim();
            _data.Mealtimetype = (TimeType)int.Parse(this.cbmMealTimeType.comboBox.SelectedValue.ToString());
            _data.LateTime = lateTime.ToString();
            if (string.IsNullOrEmpty(_data.AdvanceTime))
                _data.AdvanceTime = "45";
            _data.SubTime = subTime;
            // As the bookings taken online: expiry LateTime minutes after the booked time, shown on
            // the desk AdvanceTime minutes before it.
            _data.ExprieTime = _data.SubTime.AddMinutes(lateTime);
            _data.ShowTime = _data.SubTime.AddMinutes(-int.Parse(_data.AdvanceTime));
            return true;
        }

        /// <summary>
        /// 刷新当前模式的列表
        /// </summary>
        private void RefreshList()
        {
            mainForm.IsDataChanged = true;
            if (mainForm.isSubscribe)
                mainForm.DeskListRefresh();
            else
                mainForm.SublistReFresh();
        }

        /// <summary>
        /// 新建预订(当前桌台)
        /// </summary>
        private void btnSub_Click(object sender, EventArgs e)
        {
            var desk = mainForm.deskList == null ? null : mainForm.deskList.CurrentDesk;
            if (desk == null)
            {
                SysUIAssistor.ShowPrompt("请选择桌台");
                return;
            }
            var data = new DeskSubData();
            data.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;
            data.BranchId = SysEnvironment.LoginData.OperatorData.BranchId;
            data.DeskList = new List<DeskData>() { desk };
            if (!FillData(data))
                return;
            data.Desksubstate = DeskSubState.预订中;
            data.CheckDeposit = false;
            data.DepositList = new List<DepositInfoData>();
            data.SubItemFlows = new List<SaleItemData>();
            data.IsSubItem = false;
            data.BillNo = deskSubProxy.SelectNextOrderNo();
            var result = deskSubProxy.Insert(data);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, result.ErrMessage, result);
                return;
            }
            RefreshList();
        }

        /// <summary>
        /// 修改预订
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            var data = CurrentDeskSub;
            if (data == null)
                return;
            if (!FillData(data))
                return;
            Save(data);
        }

        /// <summary>
        /// 取消预订
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            var data = CurrentDeskSub;
            if (data == null)
                return;
            if (SysUIAssistor.ShowConfirm("确定取消该预订吗？") != DialogResult.OK)
                return;
            data.Desksubstate = DeskSubState.已作废;
            Save(data);
        }

        /// <summary>
        /// 保存已有预订(先带上预点的菜品，修改会重写它们)
        /// </summary>
        private void Save(DeskSubData _data)
        {
            if (_data.IsSubItem && _data.SubItemFlows.Count == 0)
                deskSubProxy.AttachSubItemFlow(_data);
            var result = deskSubProxy.Update(_data);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                SysUIAssistor.ShowErrorMessage(this.ParentForm, result.ErrMessage, result);
                return;
            }
            RefreshList();
        }
    }
}
