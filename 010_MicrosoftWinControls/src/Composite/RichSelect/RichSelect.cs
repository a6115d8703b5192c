/*
 * Composite selection control with a navigator on the left, an available-items list at the top
 * right and a chosen-items list at the bottom right. The three children are built in OnLoad, not
 * in the constructor. Checked rows in the list are disabled in its grid and copied into the
 * checked list. Rows removed from the checked list go back to the list through RefreshStatus.
 * RefreshFace pushes the shared BlockStyle and NavigatorBackColor into all three children on load,
 * on resize and on every design-time paint.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Microsoft.WinControls.Common;

using Microsoft.Common;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Composite.RichSelect
{
    public class RichSelect : UserControl
    {
        public RichSelect()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The same instance is assigned to all three children each time RefreshFace runs, so a
        /// replaced value reaches them only at the next RefreshFace.
        /// </summary>
        BlockConfigBase m_blockStyle = new BlockConfigBase();

        /// <summary>
        /// With Content visibility, the designer serializes the properties of the BlockConfigBase
        /// object rather than the object reference.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BlockConfigBase BlockStyle
        {
            get { return m_blockStyle; }
            set { m_blockStyle = value; }
        }
        Color m_navigatorBackColor = Color.WhiteSmoke;

        public Color NavigatorBackColor
        {
            get { return m_navigatorBackColor; }
            set { m_navigatorBackColor = value; }
        }

        /// <summary>
        /// These three stay null until OnLoad runs CreateFace, so members that use them are only
        /// usable after the control has loaded.
        /// </summary>
        public RichSlectNavigator Navigator;
        public RichSelectList List;
        public RichSelectCheckedList CheckedList;

        private void list_addClick(object sender, EventArgs e)
        {
            DataGridViewEx dg = List.Grid;

            // The checked rows are disabled in the source grid and then handed to the checked
            // list, so each row appears as enabled in only one of the two lists.
            List<object> rows = dg.GetCheckedList<object>(false, true);
            dg.SetRowsEnable(rows, false);

            CheckedList.AddItems<object>(rows);

        }

        private void checkedList_afterRemove(object sender, EventArgs e)
        {
            // The checked list raises AfterRemove with the removed rows as the sender. If the
            // sender is not a List<object>, rows is null.
            List<object> rows = sender as List<object>;

            List.RefreshStatus(rows);
        }

        public void ShowList(object _dataSource) {

        }
        public void ShowCheckedList(object _dataSource) {
        
        }
        /// <summary>
        /// Delegates to the navigator, which exists only after OnLoad.
        /// </summary>
        public object GetFilter()
        {
           return Navigator.GetFilter();
        }


        #region Private 
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            CreateFace();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            RefreshFace();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // At design time the layout is redone on each paint. The null check in RefreshFace
            // covers paints that happen before CreateFace.
            if (DesignMode)
            {
                RefreshFace();
            }
        }

        private void CreateFace()
        {
            RichSlectNavigator nav = Navigator = new RichSlectNavigator();
            nav.Dock = DockStyle.Fill;
            pnlLeft.Controls.Add(nav);

            RichSelectList list = List = new RichSelectList();
            list.Dock = DockStyle.Fill;
            list.AddClick = new EventHandler(list_addClick);
            pnlRight_top.Controls.Add(List);

            RichSelectCheckedList checkedList = CheckedList = new RichSelectCheckedList();
            checkedList.Dock = DockStyle.Fill;
            checkedList.AfterRemove = new EventHandler(checkedList_afterRemove);
            // Delegates are immutable, so this copies the handlers set on DataChanged at load
            // time. Handlers added to DataChanged after OnLoad do not reach the checked list.
            checkedList.DataChanged = DataChanged;
            pnlRight_bottom.Controls.Add(checkedList);
            

            RefreshFace();
        }
        private void RefreshFace()
        {
            // Example: with pnlRight 582 high, the top panel gets 291. The bottom panel is docked
            // Fill, so it takes whatever remains below the top panel and the 11-pixel splitter.
            pnlRight_top.Height = pnlRight.Height / 2;
            pnlRight_bottom.Height = pnlRight.Height / 2;
            // The panel split is applied even before the children exist. Only the child styling
            // waits for CreateFace.
            if (Navigator == null) return;

            Navigator.BlockStyle = BlockStyle;
            Navigator.RefreshFace(false, false);
            Navigator.bd.BackColor = NavigatorBackColor;


            List.BlockStyle = BlockStyle;
            List.RefreshFace(false, true);

            CheckedList.BlockStyle = BlockStyle;
            CheckedList.RefreshFace(false, true);
        }
        public EventHandler DataChanged;
        #endregion


        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Splitter sp1;
        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlRight_bottom;
        private System.Windows.Forms.Splitter sp2;
        private System.Windows.Forms.Panel pnlRight_top;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.sp1 = new System.Windows.Forms.Splitter();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlRight_bottom = new System.Windows.Forms.Panel();
            this.sp2 = new System.Windows.Forms.Splitter();
            this.pnlRight_top = new System.Windows.Forms.Panel();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(242, 582);
            this.pnlLeft.TabIndex = 0;
            // 
            // sp1
            // 
            this.sp1.Location = new System.Drawing.Point(242, 0);
            this.sp1.Name = "sp1";
            this.sp1.Size = new System.Drawing.Size(8, 582);
            this.sp1.TabIndex = 1;
            this.sp1.TabStop = false;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlRight_bottom);
            this.pnlRight.Controls.Add(this.sp2);
            this.pnlRight.Controls.Add(this.pnlRight_top);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(250, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(593, 582);
            this.pnlRight.TabIndex = 2;
            // 
            // pnlRight_bottom
            // 
            this.pnlRight_bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight_bottom.Location = new System.Drawing.Point(0, 269);
            this.pnlRight_bottom.Name = "pnlRight_bottom";
            this.pnlRight_bottom.Size = new System.Drawing.Size(593, 313);
            this.pnlRight_bottom.TabIndex = 3;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp2.Location = new System.Drawing.Point(0, 258);
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(593, 11);
            this.sp2.TabIndex = 2;
            this.sp2.TabStop = false;
            // 
            // pnlRight_top
            // 
            this.pnlRight_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRight_top.Location = new System.Drawing.Point(0, 0);
            this.pnlRight_top.Name = "pnlRight_top";
            this.pnlRight_top.Size = new System.Drawing.Size(593, 258);
            this.pnlRight_top.TabIndex = 0;
            // 
            // RichSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.sp1);
            this.Controls.Add(this.pnlLeft);
            this.Name = "RichSelect";
            this.Size = new System.Drawing.Size(843, 582);
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }
}
