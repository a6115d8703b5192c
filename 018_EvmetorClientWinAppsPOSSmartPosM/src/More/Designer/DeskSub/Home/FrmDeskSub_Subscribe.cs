/*
 * Hosts the table reservation screen, which switches between a table view and a list of all
 * reservations. OnLoad builds the child views: DeskList goes into deskBody, SubInfo into
 * areaDetail and TimeSelect into TimeSelectTop. Shown then asks the processor to load areas and
 * tables, so the child views exist before any data is loaded. The button text and isSubscribe
 * together decide which view is docked in deskBody, and ChangeInit swaps the views. The refresh
 * methods read the date and search text from timeSelect, and the reservation state from the
 * processor's Bean.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using EasyConfig;

using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Top;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home {
    /// <summary>
    /// 预定管理
    /// </summary>
    public partial class FrmDeskSub_Subscribe : Form {

        /// <summary>
        /// 餐时数据模型
        /// </summary>
        private MealTimeModel mealTimeModel = new MealTimeModel();

        /// <summary>
        /// Used here only when switching to the reservation list, where it is called with false.
        /// </summary>
        private DeskSubProxy deskSubProxy = new DeskSubProxy();
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmDeskSub_Subscribe() {
            InitializeComponent();
            // Created after InitializeComponent; Bean and the Shown handler both go through this
            // processor.
            this.processor = new FrmDeskSub_SubscribeProcessor(this);
        }
        /// <summary>
        /// 是否改变数据
        /// </summary>
        public bool IsDataChanged { get; set; }
        /// <summary>
        /// 文字显示
        /// </summary>
        public string Caption { get { return this.lblCaption.Text; } set { this.lblCaption.Text = value; } }
        /// <summary>
        ///  关闭
        /// </summary>
        /// <param name="sender">传入对象Object</param>
        /// <param name="e">传入对象EventArgs</param>
        private void btnBack_click(object sender, EventArgs e) {
            // The form is hidden first, then closed.
            this.Visible = false;
            this.Close();
        }
        /// <summary>
        ///  高级函数，这儿主要是切换界面显示
        /// </summary>
        /// <param name="sender">传入对象Object</param>
        /// <param name="e">传入对象EventArgs</param>
        private void btnFunction_Click(object sender, EventArgs e) {
            // The button's own text holds the mode. If it reads "查看所有预订", the table view is
            // showing, so a click switches to the list and relabels the button "新建预订". Any other
            // text switches back. Changing either label elsewhere would break this toggle.
            if (this.btnFunction.Text.Trim() == "查看所有预订") { this.isSubscribe = false; this.ChangeInit(); this.btnFunction.Text = "新建预订"; } else { this.isSubscribe = true; this.ChangeInit(); this.btnFunction.Text = "查看所有预订"; }
        }
        /// <summary>
        /// 是否已初始化
        /// </summary>
        public bool IsInited { get; set; }
        /// <summary>
        /// 是否预订
        /// </summary>
        public bool isSubscribe { get; set; }
        /// <summary>
        /// 查询的当前餐时类型
        /// </summary>
        public TimeType TimeTypeNow {
            // If the selector has no meal type, the type for the current time is used. The string
            // is parsed as an int and cast, so "2" becomes (TimeType)2, and non-numeric text
            // throws a FormatException.
            get { return (TimeType)int.Parse(this.timeSelect.MealTimeType ?? mealTimeModel.GetMealTimeTypeByNow()); }
        }
        /// <summary>
        /// 查询的当前日期
        /// </summary>
        public String DateNow {
            // Gives an empty string rather than null when no date is chosen.
            get { return this.timeSelect.MealDate ?? ""; }
        }
        public FrmDeskSub_SubscribeBean Bean {

            get { return this.processor.Bean; }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Child views are built here, so they exist before Shown triggers the processor's
            // loads.
            this.InitFace();
        }
        /// <summary>
        /// 界面化
        /// </summary>
        public void InitFace() {
            // Starts in the table view, which matches the initial button text "查看所有预订".
            this.isSubscribe = true;
            //界面设计
            this.deskList = new DeskList(this);
            deskList.Dock = DockStyle.Fill;
            this.deskBody.Controls.Add(deskList);
            this.deskList.InitFace();
            this.subInfo = new SubInfo(this);
            this.areaDetail.Controls.Add(subInfo);
            this.subInfo.Dock = DockStyle.Fill;

            // The refresh methods read MealDate and wsSearch from this control, so they need
            // InitFace to have run.
            this.timeSelect = new TimeSelect(this);
            this.timeSelect.Dock = DockStyle.Fill;
            this.TimeSelectTop.Controls.Add(timeSelect);

        }

        /// <summary>
        /// 界面转换
        /// </summary>
        public void ChangeInit() {
            if (this.isSubscribe) {
                this.deskList.Visible = true;
                // Reuses the existing table view instead of creating a new one on each switch.
                this.deskList = this.deskList ?? new DeskList(this);
                var _deskList = this.deskList;
                _deskList.Dock = DockStyle.Fill;
                // The other view is taken out of deskBody before this one is added, so only one
                // docked view fills it.
                this.deskBody.Controls.Remove(subList);
                this.deskBody.Controls.Add(_deskList);
                _deskList.InitFace();
            } else {
                this.deskList.Visible = false;
                // The list view is created on the first switch and reused after that.
                this.subList = this.subList ?? new SubList(this);
                var _subList = this.subList;
                _subList.Dock = DockStyle.Fill;
                this.deskBody.Controls.Remove(deskList);
                this.deskBody.Controls.Add(_subList);
                this.deskSubProxy.RegularUpdateStatus(false);
                _subList.SelectData();
            }
        }
        /// <summary>
        /// 区域加载
        /// </summary>
        public void LoadAreas() {
            this.deskList.LoadAreas();
        }
        /// <summary>
        /// 加载方式
        /// </summary>
        public void LoadDeskList() {
            // The first load passes an empty date and keyword, so no filter comes from the time
            // selector.
            this.deskList.SelectData(true, "", "", false);
        }
        public void DeskListRefresh() {
            String mealDate = this.timeSelect.MealDate;
            String keyword = this.timeSelect.wsSearch.Text.Trim();
            // Unlike LoadDeskList, this filters by the selected date and the trimmed search text.
            this.deskList.SelectData(true, mealDate, keyword, false);
        }
        /// <summary>
        /// 刷新列表
        /// </summary>
        public void SublistReFresh() {
            var mealDate = this.timeSelect.MealDate;
            var search = this.timeSelect.wsSearch.Text.Trim();
            // The state is passed as its numeric string; an enum value of 1 becomes "1".
            var state = ((int)this.Bean.DeskSubState).ToString();
            subList.SelectHandler(search, state);
        }

        private void FrmDeskSub_Subscribe_Shown(object sender, EventArgs e) {
            // Shown fires after OnLoad, so deskList already exists when the processor loads into
            // it.
            this.processor.SelectInit();
        }
        /// <summary>
        /// 数据加载
        /// </summary>
        private FrmDeskSub_SubscribeProcessor processor;
    }
}
