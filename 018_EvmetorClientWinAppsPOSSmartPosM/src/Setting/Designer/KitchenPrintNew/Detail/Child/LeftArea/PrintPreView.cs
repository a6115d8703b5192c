/*
 * Draws a preview of print content onto a picture box inside a user control. ReLoad stores the
 * content and invalidates the board, and the Paint handler then clears it, applies the page unit
 * and margin offset, sizes the board from the content and draws each line. Lines with word wrap on
 * are first split into several line copies that fit the usable width. Each drawn line moves the
 * graphics origin down by its row height, so lines stack in list order within one paint pass.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Setting.KitchenPrintNew.Detail;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.KitchenPrintNew.Detail.Child.LeftArea
{
    public class PrintPreView : UserControl
    {
        PrintContentData m_printContentData;

        public PrintContentData printContentData
        {
            get { return m_printContentData; }
            set { m_printContentData = value; }
        }

        /// <summary>
        /// Only stores the data and asks for a repaint; the actual drawing happens later, in the
        /// Paint handler.
        /// </summary>
        public void ReLoad(PrintContentData data)
        {
            m_printContentData = data;
            pbDrawingBoard.Invalidate();
        }

        public PrintPreView()
        {
            InitializeComponent();
            InitFace();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        
        public void InitFace()
        {
            pbDrawingBoard.Location = new Point(1, 1);
            // The handler is attached here, in the constructor path, so every repaint of the board
            // goes through Paint_Do with the stored content.
            pbDrawingBoard.Paint += new PaintEventHandler(pbDrawingBoard_Paint);
        }

        void pbDrawingBoard_Paint(object sender, PaintEventArgs e)
        {
            Paint_Do(e.Graphics, m_printContentData);
        }

        void Paint_Do(Graphics gh, PrintContentData data)
        {
            gh.Clear(Color.White);
            if (data == null)
            {
                return ;
            }
            gh.PageUnit = data.PageUnit;
            // Margins are scaled by UnitRate before the origin is shifted, so all later drawing is
            // relative to the margin corner; for example, LeftMargin 2 with UnitRate 10 moves
            // everything 20 units right.
            float left = data.LeftMargin * data.UnitRate;
            float top = data.TopMargin * data.UnitRate;
            gh.TranslateTransform(left, top);

            // A negative size skips resizing. RealWidth is the board width minus the left offset,
            // and every line wraps against it; for example, Width 30, UnitRate 10 and left 20 give
            // a board of 300 and a RealWidth of 280.
            if (data.Width > -1)
            {
                this.pbDrawingBoard.Width = (int)(data.Width * data.UnitRate);
                data.RealWidth = pbDrawingBoard.Width - left;
            }
            if (data.Height > -1)
            {
                pbDrawingBoard.Height = (int)(data.Height * data.UnitRate);
                data.RealHeight = pbDrawingBoard.Height - top;
            }
            PaintLine(gh, data);
        }

        public void PaintLine(Graphics graphics,PrintContentData data)
        {
            if (data.printLineDataList == null || data.printLineDataList.Count == 0)
            {
                return ;
            }
            foreach (PrintLineData line in data.printLineDataList)
            {
                // The line width is overwritten with RealWidth on each paint; when it is zero or
                // less, or wrapping is off, the line is drawn unsplit.
                line.LineWidth = data.RealWidth;
                if (!line.WordWrap || line.LineWidth <= 0)
                {
                    PaintLine(graphics, line);
                }
                else
                {
                    // The list starts with one copy of the line that receives blocks; the wrap
                    // routine appends further copies as it breaks text.
                    List<PrintLineData> newlineList=new List<PrintLineData>();
                    PrintLineData newline = line.Copy();
                    float restWidth = line.LineWidth;
                    newlineList.Add(newline);
                    PrintLineDataWordWrap(graphics, line, newlineList, newline, ref restWidth);
                    foreach (PrintLineData pline in newlineList)
                    {
                        PaintLine(graphics, pline);
                    }
                }
            }           
        }

        /// <summary>
        /// Adds blocks to the current line while they fit, subtracting each measured width from
        /// restWidth. A block that does not fit is split: the characters that fit, found by
        /// flooring restWidth over FontWidth, stay on this line, a fresh full-width line copy is
        /// started, and the remainder is wrapped recursively into it. For example, restWidth 25 and
        /// FontWidth 10 keep 2 characters.
        /// </summary>
        static void PrintLineDataWordWrap(Graphics graphics, PrintLineData _oriLine, List<PrintLineData> _lineList, PrintLineData _newLine, ref float _restWidth)
        {
            foreach (PrintBlockData blockData in _oriLine.PrintBlockDataList)
            {
                SizeF blockSize = blockData.MeasureBlock(graphics);

                // The comparison is strict, so a block exactly filling the rest goes to the split
                // branch.
                if (blockSize.Width < _restWidth)
                {
                    _newLine.PrintBlockDataList.Add(blockData);
                    _restWidth = _restWidth - blockSize.Width;
                }
                else
                {
                    blockData.MeasureFont(graphics);

                    int partLen = (int)Math.Floor(_restWidth / blockData.FontWidth);
                    // When partLen is 0 no character fits, nothing is added here and the whole
                    // text moves to the new line.
                    if (partLen > 0)
                    {
                        PrintBlockData partBlock = blockData.Copy();
                        partBlock.Text = blockData.Text.Substring(0, partLen);
                        _newLine.PrintBlockDataList.Add(partBlock);
                    }
                    _newLine = _oriLine.Copy();
                    _lineList.Add(_newLine);
                    // restWidth is passed by ref, so after the recursion the caller continues with
                    // whatever width the recursion left.
                    _restWidth = _oriLine.LineWidth;

                    PrintBlockData restBlock = blockData.Copy();
                    restBlock.Text = blockData.Text.Substring(partLen, blockData.Text.Length - partLen);
                    if (restBlock.Text.Length>0)
                    {
                        PrintLineData restLine = _oriLine.Copy();
                        restLine.PrintBlockDataList.Add(restBlock);
                        PrintLineDataWordWrap(graphics, restLine, _lineList, _newLine, ref _restWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the blocks left to right in one row at the current origin, then shifts the origin
        /// down so the next line starts below.
        /// </summary>
        public void PaintLine(Graphics graphics,PrintLineData data)
        {
            if (data.PrintBlockDataList == null || data.PrintBlockDataList.Count == 0)
            {
                return;
            }
            List<PrintBlockData> blockList=data.PrintBlockDataList;

            float lineHeight = 0F;
            float left = 0;
            float top = 0;

            foreach(PrintBlockData block in blockList)
            {
                // Row height is the tallest height of one fixed sample character across the block
                // fonts, so blocks in mixed fonts share one row height.
                SizeF blockSize = graphics.MeasureString("食", block.Font); 
                if (blockSize.Height > lineHeight)
                {
                    lineHeight = blockSize.Height;
                }
            }

            for (int index = 0; index < blockList.Count; index++)
            {
                PrintBlockData block = blockList[index];
                top = 0;
                SizeF blockSize = block.MeasureBlock(graphics);
                if (block.Selected)
                {
                    // Selected blocks get a light gray background, one block wide and one row
                    // high, behind the text.
                    graphics.FillRectangle(Brushes.LightGray, new RectangleF(left, top, blockSize.Width, lineHeight));
                }
                graphics.DrawString(block.Text, block.Font, block.Brush, new RectangleF(left, top, blockSize.Width, lineHeight), block.StringFormat);
                left += blockSize.Width;
            }
            // The shift accumulates on the Graphics object and is not undone, which is what stacks
            // successive lines.
            graphics.TranslateTransform(0, lineHeight);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pbDrawingBoard = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawingBoard)).BeginInit();
            this.SuspendLayout();
            // 
            // pbDrawingBoard
            // 
            this.pbDrawingBoard.Location = new System.Drawing.Point(0, 0);
            this.pbDrawingBoard.Margin = new System.Windows.Forms.Padding(0);
            this.pbDrawingBoard.Name = "pbDrawingBoard";
            this.pbDrawingBoard.Size = new System.Drawing.Size(300, 700);
            this.pbDrawingBoard.TabIndex = 0;
            this.pbDrawingBoard.TabStop = false;
            // 
            // PrintPreView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pbDrawingBoard);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrintPreView";
            this.Size = new System.Drawing.Size(300, 700);
            ((System.ComponentModel.ISupportInitialize)(this.pbDrawingBoard)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pbDrawingBoard;
    }
}
