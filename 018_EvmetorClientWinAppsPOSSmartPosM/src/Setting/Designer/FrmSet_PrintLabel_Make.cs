/*
 * Hosts a settings view whose panels, page buttons and navigator are built by InitializeComponent,
 * which also wires the control's Load event to frm_load so that InitFace runs once the control
 * loads. GetSelectSource turns a string key into a fresh list of SelectItemData pairs for
 * drop-down choices, each pairing a display Text with a numeric-string Value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public partial class FrmSet_PrintLabel_Make : UserControl
    {
        public FrmSet_PrintLabel_Make()
        {
            // Must run first: it creates every child control and subscribes frm_load to Load, so
            // InitFace can only run after the controls exist.
            InitializeComponent();
        }

        #region 窗体控制

        /// <summary>
        /// Raised by the Load event before the control is first shown; it passes straight to
        /// InitFace.
        /// </summary>
        private void frm_load(object sender, EventArgs e)
        {
            InitFace();
        }

        #endregion

        #region 初始化创建表格

        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitFace()
        {
        }

        #endregion

        #region 页面数据

        /// <summary>
        /// 加载数据
        /// </summary>
        private void InitData()
        {
        }

        #endregion

        #region 下拉框数据获取

        /// <summary>
        /// 事件分发
        /// </summary>
        /// <param name="_key"></param>
        private void DispatchAction(String _key)
        {
        }

        /// <summary>
        /// 根据类型获取对应的数据源
        /// </summary>
        /// <param name="_key"></param>
        /// <returns></returns>
        private List<SelectItemData> GetSelectSource(string _key)
        {
            // A new list is built on every call, so a caller may change it without affecting later
            // calls; an unrecognised or null key matches no case and comes back as an empty list.
            var _source = new List<SelectItemData>();
            // Reused across items, but each case assigns a new instance before adding it, so no
            // two entries share one object.
            SelectItemData _data;
            // Keys are matched exactly and case-sensitively, so "Paper-Size" matches nothing and
            // yields an empty list.
            switch (_key)
            {
                //纸张规格
                case "paper-size":
                    // Value keeps the width number without its unit: the item shown as "58mm"
                    // carries Value "58".
                    _data = new SelectItemData()
                                {
                                    Text = "58mm",
                                    Value = "58",
                                };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "80mm",
                        Value = "80",
                    };
                    _source.Add(_data);
                    break;
                //打印份数
                case "print-amount":
                    // Copy counts run from 1 to 4, and Value is the count as a string, so parsing
                    // the Value of "1份" gives 1.
                    _data = new SelectItemData()
                    {
                        Text = "1份",
                        Value = "1",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "2份",
                        Value = "2",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "3份",
                        Value = "3",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "4份",
                        Value = "4",
                    };
                    _source.Add(_data);
                    break;
                //打印字段
                case "print-fields":
                    // These Values are codes from 1 to 5 that identify fields by position, not
                    // quantities.
                    _data = new SelectItemData()
                    {
                        Text = "营业员",
                        Value = "1",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "货号",
                        Value = "2",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "单价",
                        Value = "3",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "单号条码",
                        Value = "4",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "会员名称",
                        Value = "5",
                    };
                    _source.Add(_data);
                    break;
                //打印机型号
                case "print-driver":
                    // Two printer models, with Values 1 and 2.
                    _data = new SelectItemData()
                    {
                        Text = "佳能打印机",
                        Value = "1",
                    };
                    _source.Add(_data);
                    _data = new SelectItemData()
                    {
                        Text = "松下打印机",
                        Value = "2",
                    };
                    _source.Add(_data);
                    break;
            }
            // Items come back in insertion order, which is the order they are listed in each case.
            return _source;
        }

        #endregion
    }
}
