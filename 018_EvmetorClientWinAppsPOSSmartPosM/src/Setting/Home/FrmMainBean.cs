/*
 * Builds the menu buttons for the settings home panel and the paging figures used to show them one
 * page at a time. A fixed set of menu entries is created lazily into a static list. The
 * ButtonItemList getter then turns each entry into a button control, places it on a column-by-row
 * grid and hides every button past the first page. ColumnCount and RowCount must be set before
 * ButtonItemList is first read, because the built list is cached and later changes do not re-place
 * the buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Common;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SysBase.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.Home;
using ButtonItem = Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Home
{
    /// <summary>
    /// 系统设置主面板业务操作类
    /// </summary>
    public class FrmMainBean : FrmBaseBean
    {
        #region 模块级变量

        /// <summary>
        /// Cached button controls, built on the first read of ButtonItemList and reused afterwards
        /// unless replaced through the setter.
        /// </summary>
        private List<ButtonItem> m_buttonItemList;


        /// <summary>
        /// Static, so the menu entries are created once and shared by every FrmMainBean instance.
        /// </summary>
        private static List<ButtonItemData> m_buttonItemDataList;
        /// <summary>
        /// 列数量
        /// </summary>
        private int m_columnCount = 4;
        /// <summary>
        /// 行数量
        /// </summary>
        private int m_rowCount = 3;
        /// <summary>
        /// 当前页索引
        /// </summary>
        private int m_curPageIndex = 1;

        #endregion

        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public FrmMainBean()
        {
        }
        #endregion

        #region 属性
        /// <summary>
        /// 菜单按钮项集合
        /// </summary>
        public List<ButtonItem> ButtonItemList
        {
            get
            {
                // Returns the cached list so that paging always toggles the same control
                // instances.
                if (m_buttonItemList != null)
                    return m_buttonItemList;
                if (ButtonItemDataList == null)
                    return new List<ButtonItem>();

                // Zero counts are treated as one so the division and modulo below never divide by
                // zero.
                int columnCount = this.m_columnCount == 0 ? 1 : this.m_columnCount;
                int rowCount = this.RowCount == 0 ? 1 : this.RowCount;

                m_buttonItemList = new List<ButtonItem>();
                ButtonItem buttonItem = null;

                for (int i = 0; i < m_buttonItemDataList.Count; i++)
                {
                    buttonItem = GetDefaultButtonItem(m_buttonItemDataList[i]);
                    buttonItem.TabIndex = i + 1;
                    // The column is i mod columnCount and the row is (i div columnCount) mod
                    // rowCount, so every page reuses the same grid cells; with 4 columns and 3
                    // rows, item 5 lands at (225, 137) and item 12 wraps back to (10, 3), the cell
                    // of item 0.
                    buttonItem.Location = new Point(10 + 215 * ((i % columnCount)), 3 + 134 * (((i / columnCount) % rowCount)));

                    // Only the first page starts visible; FrmMainProcessor.ShowData toggles the
                    // other pages.
                    if (i >= this.PageSize)
                        buttonItem.Visible = false;

                    m_buttonItemList.Add(buttonItem);
                }
                SysEnvironment.RecordSpentTime("按钮控件集完成");

                return m_buttonItemList;
            }
            set
            {
                m_buttonItemList = value;
            }
        }

        /// <summary>
        /// 菜单配置集合
        /// </summary>
        public List<ButtonItemData> ButtonItemDataList
        {
            get
            {
                // Built on first access, so a read returns a filled list even after null was
                // assigned.
                if (m_buttonItemDataList == null)
                    GetButtonItemDataList();

                return FrmMainBean.m_buttonItemDataList;
            }
            set
            {
                FrmMainBean.m_buttonItemDataList = value;
            }
        }

        /// <summary>
        /// 列数量
        /// </summary>
        public int ColumnCount
        {
            get
            {
                return this.m_columnCount;
            }
            set
            {
                this.m_columnCount = value;
            }
        }
        /// <summary>
        /// 行数量
        /// </summary>
        public int RowCount
        {
            get
            {
                return this.m_rowCount;
            }
            set
            {
                this.m_rowCount = value;
            }
        }

        /// <summary>
        /// 当前页索引
        /// </summary>
        public int curPageIndex
        {
            get
            {
                return this.m_curPageIndex;
            }
            set
            {
                this.m_curPageIndex = value;
            }
        }

        public int PageSize
        {
            get
            {
                // Unlike the guarded counts in ButtonItemList, this uses the raw fields, so a zero
                // count gives a page size of 0.
                return this.m_columnCount * this.m_rowCount;
            }
        }

        /// <summary>
        /// 返回总页数
        /// </summary>
        public int pageCount
        {
            get
            {
                // Reading ButtonItemList builds the buttons if they have not been built yet.
                int recCount = ButtonItemList.Count;//总记录数量

                int pageSize = this.PageSize == 0 ? 1 : this.PageSize;
                // Rounds up so a partial last page still counts: 12 buttons at 12 per page give 1
                // page, 13 give 2.
                return (int)(Math.Ceiling((double)recCount / pageSize));
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Applies the fixed tile look and copies the name, text and image from the entry; the
        /// caller sets position, tab order and visibility.
        /// </summary>
        private ButtonItem GetDefaultButtonItem(ButtonItemData buttonItemData)
        {
            ButtonItem buttonItem = new ButtonItem();
            buttonItem.BackColor = System.Drawing.Color.Transparent;
            buttonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            buttonItem.ItemText = buttonItemData.ItemText;
            buttonItem.Name = buttonItemData.Name;
            buttonItem.PictureHeight = 77;
            buttonItem.PictureImage = buttonItemData.PictureImage;
            buttonItem.Size = new System.Drawing.Size(199, 121);
            return buttonItem;
        }

        /// <summary>
        /// The order of entries decides each button's tab index and grid cell; twelve entries
        /// exactly fill one 4-by-3 page at the default counts.
        /// </summary>
        private void GetButtonItemDataList()
        {
            m_buttonItemDataList = new List<ButtonItemData>();
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnScreen", ItemText = "双屏", PictureImage = Resources.set_doubleScreen });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnCashBox", ItemText = "钱箱", PictureImage = Resources.set_cashBox });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnValuateScale", ItemText = "计价秤", PictureImage = Resources.set_scalePrice });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnPrintTicket", ItemText = "小票打印", PictureImage = Resources.set_ticketPrint });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnCardReader", ItemText = "读卡器", PictureImage = Resources.set_cardReader });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnDownloadAPP", ItemText = "APP下载", PictureImage = Resources.set_appdown });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnShortcutKey", ItemText = "快捷键", PictureImage = Resources.set_keyboard });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnBarScale", ItemText = "条码秤", PictureImage = Resources.set_scaleBar });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnPrintLabel", ItemText = "标签打印", PictureImage = Resources.set_labelPrint });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnKitchenPrint", ItemText = "厨房打印", PictureImage = Resources.set_cookPrint });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnCustDisplay", ItemText = "客显", PictureImage = Resources.set_pos });
            m_buttonItemDataList.Add(new ButtonItemData() { Name = "btnOther", ItemText = "其他", PictureImage = Resources.set_Other });
        }
        #endregion
    }
}
