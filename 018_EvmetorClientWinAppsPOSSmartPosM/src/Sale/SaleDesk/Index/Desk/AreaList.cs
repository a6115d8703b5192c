/*
 * Shows the dining areas as a scrolling strip of items and reloads the desk list when one is
 * picked. SelectData queries areas for the operator's tenant and passes them to ShowAreas, which
 * adds a 全部 entry (AreaId -1) when there are two or more areas, caches the list and selects the
 * first item. Opening the drop-down reuses that cached list. Selection events are wired in
 * InitFace and go to navigator_afterSelect, which records the current area, asks whichever desk
 * list was supplied to load that area's desks and raises AfterSelect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.ScrollNavigate;

using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.ViewDefault;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Desk
{
    public partial class AreaList : UserControl
    {
        private Form mainForm;
        private DefaultView view;
        /// <summary>
        /// Desk list of the sale desk screen; only the first constructor sets it.
        /// </summary>
        private DeskList deskView;
        /// <summary>
        /// Desk list of the designer sub-view; only the second constructor sets it, and it may be
        /// null there.
        /// </summary>
        Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body.DeskList deskSubview;
        
        #region 主要初始化过程
        /// <summary>
        /// Used by the sale desk screen: keeps the main form, the default view and the desk list
        /// that reloads when an area is picked.
        /// </summary>
        public AreaList(Form _mainForm, DefaultView _view, DeskList _deskView)
        {
            InitializeComponent();
            mainForm = _mainForm;
            view = _view;
            deskView = _deskView;
        }
        /// <summary>
        /// Used by the designer sub-view: view stays null and deskView unset, so a selection
        /// reloads only the sub-view list, if one was given.
        /// </summary>
        public AreaList(Form _mainForm, Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body.DeskList _deskSubview = null)
        {
            InitializeComponent();
            mainForm = _mainForm;
            deskSubview = _deskSubview;
            view = null;
        }
        
         DeskAreaProxy areaProxy = new DeskAreaProxy();

        public String Caller { get; set; }

        /// <summary>
        /// Cached list, including any inserted 全部 entry; ShowAreas reuses it when the drop-down is
        /// opened.
        /// </summary>
        List<DeskAreaData> m_areaList;
        DeskAreaData m_currentAreaData;
        /// <summary>
        /// Setting this changes which AreaId the selection handler treats as already current, so
        /// picking that area again does nothing.
        /// </summary>
        public DeskAreaData CurrentAreaData {
            get { return m_currentAreaData; }
            set {
                m_currentAreaData = value;
            }
        }

        #endregion

        #region 事件响应
        protected override void OnAutoSizeChanged(EventArgs e)
        {
            base.OnAutoSizeChanged(e);
            // Keeps the navigator 3 pixels shorter than the control, e.g. a 60-pixel control gives
            // a 57-pixel navigator.
            this.navigator.Height = this.Height-3;
        }
        private void navigator_afterDropdown(object sender, EventArgs e)
        {
            ShowAreas();
        }
        public System.EventHandler AfterSelect;
        /// <summary>
        /// Handles both inline selection and selection from the pop-up form; the picked area is
        /// read from the sender's Tag.
        /// </summary>
        private void navigator_afterSelect(object sender, EventArgs e)
        {
            GLog.Instance.WriteLog(String.Format("点击[{1}]按钮[{2}]:{0}", "Desk.AreaList", (sender as Control).Name, (sender as Control).Text), GLogEnum.UserAction);
            DeskAreaData data = Microsoft.Common.Entity.GetProperty(sender, "Tag", (DeskAreaData)null);

            // Picking the area that is already current returns before any reload, event or
            // highlight.
            if(m_currentAreaData!=null && data.AreaId==m_currentAreaData.AreaId){
                return;
            }
            // The current area is recorded before the desk lists load and before AfterSelect
            // fires.
            m_currentAreaData = data;

            if (deskView != null)
            {
                deskView.LoadDesks(data.AreaId);
            }
            if (deskSubview != null)
            {
                deskSubview.LoadDesks(data.AreaId);
            }

            if (AfterSelect != null)
            {
                // Subscribers get the selected area as the sender and null event args.
                AfterSelect(data, null);
            }
            navigator.SetCurrentItem(data.AreaId.ToString(), false);
        }

        #endregion

        public void InitFace() {
            // Places the pop-up by its width: with the designer width of 450, OffsetLeft becomes
            // -350 and the arrow offset 360.
            navigator.ChildProperties.OffsetLeft = 100-navigator.ChildProperties.Width;
            navigator.ChildProperties.ArrowLefOffset = navigator.ChildProperties.Width - 90;
            navigator.ChildProperties.OffsetRight = 10;
            navigator.TipData.Font = new System.Drawing.Font("微软雅黑", 10, FontStyle.Bold);
            navigator.TipData.Raduis = 11;

            navigator.TipData.DisplayMember = "SelectedQuantity";
            // Tip badges show each item's SelectedQuantity, with 0 set as the ignored value.
            navigator.TipData.IgnoreValue = 0;
            // Handlers are attached only here, so selection and drop-down clicks reach this
            // control only after InitFace has run.
            navigator.AfterSelect = navigator_afterSelect;
            navigator.AfterPopupFormSelect = navigator_afterSelect;

            navigator.AfterDropDownButtonClick = navigator_afterDropdown;
            SetEnabled();
        }

        public void LoadData() {
            SelectData();
        }


        public void SetEnabled() {
        }

        private void ShowAreas(List<DeskAreaData> _list = null) {
            // A null list means the call came from the drop-down button; a supplied list means
            // fresh data to bind.
            string itemSelectType = _list == null ? "dropDown" : "";
 
            if (_list != null) {
                // Three areas become four items with 全部 (AreaId -1) first; one area or none gets
                // no 全部 entry. The insert changes the caller's list.
                if (_list.Count > 1) {
                    DeskAreaData d=new DeskAreaData();
                    d.AreaId=-1;
                    d.AreaName="全部";
                    _list.Insert(0, d);
                }
                this.m_areaList = _list;
            }
            else {
                // Drop-down case: binds and shows the list cached by the last load.
                _list = this.m_areaList;
            }


            this.navigator.DataSource = _list;
            this.navigator.DisplayMember = "AreaName";
            this.navigator.ValueMember = "AreaId";


            try
            {
                if (itemSelectType == "dropDown")
                {
                    this.navigator.ShowDoropDownForm(_list, null);
                }
                else
                {
                    // Rebuilds the strip and selects the first item, which is 全部 when it was
                    // inserted.
                    this.navigator.Create(true);
                    navigator.SetCurrentItem(0, true);
                }
            }
            catch (Exception ex)
            {
                // Display failures are only logged; the user sees no message.
                GLog.Instance.WriteLog(ex.Message, GLogEnum.ErrData);
            }
        }

        public void SelectData()
        {
            SQLResult<List<DeskAreaData>> areaResult=null;
            try
            {
                DeskAreaQuery query = new DeskAreaQuery();
                // Areas are queried only for the tenant of the logged-in operator.
                query.TenantId = SysEnvironment.LoginData.OperatorData.TenantId;

                areaResult = this.areaProxy.Select(query);

                if (!string.IsNullOrEmpty(areaResult.ErrMessage))
                {
                    // The error is shown, but the strip is still rebuilt from whatever data came
                    // back.
                    SysUIAssistor.ShowErrorMessage(areaResult.ErrMessage);
                }
                // Null data becomes an empty list, so the strip is rebuilt with no items and no 全部
                // entry.
                ShowAreas(areaResult.Data ?? new List<DeskAreaData>());
            }
            catch (Exception ex)
            {
                // Query or display failures are logged and also shown in a message box.
                GLog.Instance.WriteLog(String.Format("AreaList:[{0}]", ex.Message), GLogEnum.ErrData);
                MessageBox.Show("AreaList:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
