/*
 * Shows a titled group of items as rounded buttons, three to a row, coloured by each item's state.
 * The constructor parses a JSON array into ItemModel objects, sizes the control's height to the
 * row count and keeps the title and click handler. The Load event then passes these to LoadData,
 * which replaces the designer's sample buttons with one button per item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
namespace EVMETOR.Win.Controls
{
    public partial class UC_GroupItems : UserControl
    {
        /// <summary>
        /// One Font instance is shared by every generated button.
        /// </summary>
        private Font _MyFont = new Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular);
        private Color _EmptyBgColor = Color.FromArgb(53, 106, 249);
        private Color _EmptyForeColor = Color.White;
        private Color _ReservedBgColor = Color.Transparent;
        private Color _ReservedForeColor = Color.FromArgb(117, 117, 117);

        private Color _UsedBgColor = Color.FromArgb(223, 223, 223);
        private Color _UsedForeColor = Color.FromArgb(117, 117, 117);
        private Color _BorderColor = Color.FromArgb(223, 223, 223);


        /// <summary>
        /// Attached to each button's Click; the button's Tag carries its ItemModel.
        /// </summary>
        public Action<object, EventArgs> _BtnClick { get; set; }
        public string _Data { get; set; }
        public List<ItemModel> _Items { get; set; }

        public string _Title { get; set; }

        public UC_GroupItems(string title, string json, Action<object, EventArgs> method)
        {
            InitializeComponent();
            _Items = JsonConvert.DeserializeObject<List<ItemModel>>(json);
            if (_Items != null && _Items.Count>0)
            { 
                int count = _Items.Count;              
                // Rounds up to whole rows of three: 7 items give 7 / 3 = 2, plus 1 for the
                // remainder, so 3 rows.
                int remind= count % 3;
                int rows;
                if (remind == 0)
                {
                    rows = (count / 3);
                }
                else
                {
                    rows = (count / 3)+1;
                }

                // Each row takes 65 px (a 45 px button plus 10 px margin above and below), plus 55
                // px for the title row and 20 px extra. Three rows with zero padding give 270,
                // which the 300 floor below then raises.
                this.Height =  rows * 65 + 55 + this.Padding.Top + this.Padding.Bottom+20;
            }

            // This floor also applies to an empty or null list, which leaves the designer height
            // of 275 and raises it to 300.
            if (this.Height < 300)
            {
                this.Height = 300;
            }

            _Title = title;
            _Data = json;
            _BtnClick = method;
        }
        /// <summary>
        /// When the control loads, the buttons are built from the values stored by the constructor.
        /// </summary>
        private void UC_GroupItems_Load(object sender, EventArgs e)
        {
            LoadData(_Title, _Items, _BtnClick);
        }

        public void LoadData(string title, List<ItemModel> items, Action<object, EventArgs> method)
        {
            this.lblTitle.Text = title;
            // Clearing drops the designer's sample buttons and any from an earlier call, so
            // LoadData can be called again to rebuild the group.
            flpContent.Controls.Clear();
            if (items != null && items.Count > 0)
            {
                if (items != null && items.Count > 0)
                {
                    // Suspending layout lets the flow panel place all new buttons in one pass.
                    flpContent.SuspendLayout();
                    foreach (var item in items)
                    {
                        // Items whose state is not "1", "2" or "3" keep black text on white.
                        Color foreColor=Color.Black;
                        Color newColor = Color.White;
                        if (item.state == "1")
                        {
                            foreColor = _EmptyForeColor;
                            newColor = _EmptyBgColor;
                        }
                        if (item.state == "2")
                        {
                            foreColor = _ReservedForeColor;
                            newColor = _ReservedBgColor;
                        }
                        if (item.state == "3")
                        {
                            foreColor = _UsedForeColor;
                            newColor = _UsedBgColor;
                        }
                        ButtonForPos btn = new ButtonForPos();
                        // The Tag lets the click handler recover the item from sender.
                        btn.Tag = item;
                        btn.BackColor = System.Drawing.Color.Transparent;
                        btn.BaseColor = newColor;
                        btn.BeginColor = newColor;
                        btn.BorderColor = this._BorderColor;
                        btn.CoExist = false;
                        btn.DisplayStyle = DisplayStyle.Func;
                        btn.DownFont = new System.Drawing.Font("微软雅黑", 14F);
                        btn.FocusChanged = true;
                        btn.ImagePaddingTop = 5;
                        btn.ImagePart = true;
                        btn.ImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
                        btn.ImageTextSpacing = 0;
                        btn.ImageWidth = 25;
                        btn.IsBorderShow = false;
                        btn.IsBorderSplit = false;
                        btn.IsDirection = false;
                        btn.IsDishPic = false;
                        // Only state "2", whose background is transparent, sets IsDrawBorder.
                        btn.IsDrawBorder = item.state=="2";
                        btn.IsFillEllipse = true;
                        // The flow panel positions its children itself. Three 130 px buttons with
                        // 10 px margins need 450 px, which fits the designer's 464 px panel minus
                        // 2 px padding on each side.
                        btn.Location = new System.Drawing.Point(10, 10);
                        btn.Margin = new System.Windows.Forms.Padding(10);
                        btn.Padding = new System.Windows.Forms.Padding(0);
                        btn.MiddleDownContent = null;
                        btn.MiddleUpContent = null;
                        btn.MyFont = this._MyFont;
                        btn.MyForeColor = foreColor;
                        btn.MyText = item.name;
                        btn.MyUpTextMenu = false;
                        btn.MyUpTextPos = false;
                        btn.Name = "btn" + item.no;
                        btn.Radius = 45;
                        btn.Size = new System.Drawing.Size(130, 45);
                        // A null handler leaves the buttons without a click action.
                        if(method!=null)
                        btn.Click += new System.EventHandler(method);
                        flpContent.Controls.Add(btn);
                       


                    }
                    flpContent.ResumeLayout();
                    this.flpContent.Refresh();
                }
            }
          
        }
    }
}
