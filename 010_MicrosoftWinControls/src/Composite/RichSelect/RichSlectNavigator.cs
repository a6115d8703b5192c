/*
 * Stacks filter blocks built from BlockConfig objects and collects their filter data. AddBlock
 * raises the static BlockBase.IsIniting flag and has CreateBlock build an option or tree block,
 * style it, dock it at the top and add it to both bd.Controls and m_blocks; it then lets the block
 * draw itself and load its content. RefreshBlocks stretches the first auto-fill block over the
 * height the others leave, and runs again on every resize and whenever a block raises AfterEc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;

namespace Microsoft.WinControls.Composite.RichSelect
{
    public class RichSlectNavigator : BaseBlock.BlockBase
    {
        List<BlockBase> m_blocks = new List<BlockBase>();
        private IContainer components = null;

        public RichSlectNavigator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to every block's AfterEc, so each time a block raises it the auto-fill block is
        /// resized against the other blocks' new heights.
        /// </summary>
        void blk_afterEc(object sender, EventArgs e)
        {
            RefreshBlocks();
        }

        void item_afterSelectChanged(object sender, System.EventArgs e)
        {
            if (AfterSelectChanged != null)
            {
                AfterSelectChanged(sender, e);
            }
        }

        /// <summary>
        /// 使用设计面板创建一个区块
        /// </summary>
        /// <param name="_cfg"></param>
        public void AddBlock(BlockConfig _cfg, object _data)
        {
            // IsIniting is static, so it stays raised for every BlockBase while this block is
            // built, drawn and filled, and is lowered only after CreateContent returns.
            BlockBase.IsIniting = true;
            BlockBase blc = CreateBlock(_cfg);

            blc.RefreshFace(true, true);

            blc.CreateContent(_cfg, _data);
            BlockBase.IsIniting = false;
        }

        /// <summary>
        /// 获取多级查询条件
        /// </summary>
        /// <returns></returns>
        public List<BlockFilterData> GetFilter()
        {
            List<BlockFilterData> filter = new List<BlockFilterData>();
            BlockBase tmp = null;
            BlockFilterData fil = null;
            // Walks bd.Controls rather than m_blocks, so results follow that collection's order;
            // non-block controls are skipped and a block returning null adds nothing, giving an
            // empty list when no block has a filter.
            foreach (object item in bd.Controls)
            {
                if (item is BlockBase)
                {
                    tmp = item as BlockBase;
                    fil = tmp.GetFilter();
                    if (fil != null)
                    {
                        filter.Add(fil);
                    }
                }
            }
            return filter;
        }


        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            RefreshBlocks();
        }

        BlockBase CreateBlock(BlockConfig _cfg)
        {
            this.SuspendLayout();

            BlockBase blc = null;
            switch (_cfg.BlockType)
            {
                case BlockType.Option:
                    blc = new DataBlock.OptionBlock();
                    break;
                case BlockType.Tree:
                    blc = new DataBlock.TreeBlock();
                    break;
            }
            // The block stays hidden, with layout suspended, while it is styled and added, and is
            // shown only once it sits in both bd.Controls and m_blocks.
            blc.Dock = DockStyle.Top;
            blc.Visible = false;
            blc.Height = _cfg.Header.Height;

            blc.BlockStyle = _cfg;
            blc.hd.Height = _cfg.Header.Height;
            blc.hd.BackgroundImage = Properties.Resources.titlebg2;
            blc.hd.BackgroundImageLayout = ImageLayout.Tile;
            blc.lblTitle.OffsetX = 0;
            blc.lblTitle.TitleIcon = BlockTitleIconType.None;
            blc.lblTitle.CollapseIcon = CollapseIconType.CharArrow;
            blc.lblTitle.CollapseIconPosition = CollapseIconPosition.Right;
            blc.lblTitle.IsShowSplitLine = true;
            blc.lblTitle.SplitLineColor = _cfg.Body.BorderColor;
            blc.lblTitle.BackColor = Color.Transparent;
            blc.bd.ArcAnchor = AnchorStyles.Bottom;
            blc.bd.Radius = 0;

            blc.EmptyText = "没有数据！";
            blc.EmptyHeight = 25;
            blc.AfterEc = new EventHandler(blk_afterEc);
            // Wraps the handler set at this moment, so a block made before AfterSelectChanged is
            // assigned gets no forwarding, and later changes to the handler are not seen by blocks
            // already made.
            if (this.AfterSelectChanged != null)
                blc.AfterSelectChanged = new EventHandler(this.AfterSelectChanged.Invoke);

            this.bd.Controls.Add(blc);
            m_blocks.Add(blc);
            blc.Visible = true;

            this.ResumeLayout();
            return blc;
        }

        void RefreshBlocks()
        {
            BlockBase fill = null;
            foreach (BlockBase item in m_blocks)
            {
                BlockBase tem = item as BlockBase;
                // Only the first block marked IsAutoFill is stretched; any later ones keep their
                // own height.
                if (tem.BlockStyle.IsAutoFill)
                {
                    fill = tem;
                    break;
                }
            }
            // Nothing is resized when no block is auto-fill or when that block's title is
            // collapsed, so it keeps its current height.
            if (fill == null || fill.lblTitle.IsCollapsed) { return; }

            int others = 0;
            foreach (BlockBase item in m_blocks)
            {
                BlockBase tem = item as BlockBase;
                if (tem == fill) continue;
                others += tem.Height;
            }
            // With bd 600 high and two other blocks of 35 and 120, the fill block becomes 600 -
            // 155 - 2 = 443.
            fill.Height = this.bd.Height - others - 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.hd.SuspendLayout();
            this.SuspendLayout();
            // 
            // hd
            // 
            this.hd.Size = new System.Drawing.Size(323, 35);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.OffsetY = 1;
            this.lblTitle.Size = new System.Drawing.Size(323, 35);
            this.lblTitle.Text = "筛选条件";
            // 
            // bd
            // 
            this.bd.BackColor = System.Drawing.SystemColors.Control;
            this.bd.Size = new System.Drawing.Size(323, 567);
            // 
            // RichSlectNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BlockStyle.Body.BackColor = System.Drawing.SystemColors.Control;
            this.BlockStyle.Body.BorderColor = System.Drawing.Color.Silver;
            this.BlockStyle.Body.Font = new System.Drawing.Font("宋体", 9F);
            this.BlockStyle.Body.ForeColor = System.Drawing.Color.Black;
            this.BlockStyle.Body.Height = 35;
            this.BlockStyle.Header.BackColor = System.Drawing.SystemColors.Control;
            this.BlockStyle.Header.Font = new System.Drawing.Font("宋体", 9F);
            this.BlockStyle.Header.ForeColor = System.Drawing.Color.Black;
            this.BlockStyle.Header.Height = 35;
            this.BlockStyle.Header.Indent = 0;
            this.BlockStyle.Header.OffsetY = 0;
            this.BlockStyle.IsAutoFill = false;
            this.BlockStyle.Title = "";
            this.Name = "RichSlectNavigator";
            this.Size = new System.Drawing.Size(323, 602);
            this.hd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
