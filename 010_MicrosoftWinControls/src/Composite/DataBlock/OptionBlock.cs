using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls.Composite.DataBlock
{
    /// <summary>
    /// 选项区块：数据逐项列为复选框（文字取配置的 DisplayMember），选中的项即筛选条件
    /// </summary>
    public class OptionBlock : BlockBase
    {
        private CheckBoxListEx ckList;

        public override void CreateContent(BlockConfig _cfg, object _data)
        {
            ckList = new CheckBoxListEx();
            ckList.Dock = DockStyle.Fill;
            ckList.ArrangeMode = ArrangeMode.Vertical;
            ckList.ItemStyle = CheckBoxCustomStyle.System;
            ckList.ItemHeight = _cfg.Body.Height;
            ckList.Font = this.bd.Font;
            ckList.ItemForeColor = _cfg.Body.ForeColor;
            ckList.ItemBackColor = _cfg.Body.BackColor;
            ckList.BackColor = _cfg.Body.BackColor;
            ckList.DisplayMember = _cfg.DisplayMember;
            ckList.DataSource = _data;
            ckList.AfterChecked = new EventHandler(ckList_afterChecked);
            this.bd.Controls.Add(ckList);
            ckList.Create();
            ckList.Visible = ckList.Items.Count > 0;
            SetContentHeight(ckList.Items.Count == 0 ? 0 : ckList.Items.Count * _cfg.Body.Height);
        }

        public override BlockFilterData GetFilter()
        {
            if (ckList == null) return null;
            List<object> checkedList = ckList.GetCheckedItems<object>();
            if (checkedList.Count == 0) return null;
            BlockFilterData filter = new BlockFilterData();
            filter.Config = this.BlockStyle as BlockConfig;
            filter.CheckedList = checkedList;
            return filter;
        }

        private void ckList_afterChecked(object sender, EventArgs e)
        {
            OnSelectChanged(((CheckBoxEx)sender).Data, e);
        }
    }
}
