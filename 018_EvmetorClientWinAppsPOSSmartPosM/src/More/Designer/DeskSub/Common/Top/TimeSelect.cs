/*
 * A filter bar of a 14-day date strip, a date picker, a meal-type combo and a search box, hosted
 * on a FrmDeskSub_Subscribe form. The strip and the picker keep each other on the same day: a
 * strip pick sets the picker, and a picker change selects the matching strip item. A day pick, a
 * meal-type change or search typing calls RefreshData, which reloads the host form's desk list or
 * sub-list. InitFace fills the controls and wires their handlers when the control loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.SelectControl;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.DeskSub;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Top
{
    public partial class TimeSelect : UserControl
    {
        MealTimeModel mealTimeModel = new MealTimeModel();
        /// <summary>
        /// The form passed here must be a FrmDeskSub_Subscribe, because RefreshData casts it with
        /// as and uses the result without a check.
        /// </summary>
        public TimeSelect(Form mainform)
        {
            InitializeComponent();
            this.mainForm = mainform;
        }

        public string MealTimeType
        {
            get
            {
                // Read only after InitFace has bound the list and selected an entry; a null
                // SelectedValue would throw here.
                return cmbTimeType.comboBox.SelectedValue.ToString();
            }
        }

        public string MealDate
        {
            get
            {
                // Same format as the strip keys, so these strings compare equal to them.
                return dtpTo.Value.Date.ToString("yyyy/MM/dd");
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        public void InitFace()
        {
            dtpTo.InitFace();
            List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
            // Builds today plus the next 13 days, each keyed by its date string with a Chinese
            // weekday label; if today is a Monday, the first item shows 星期一 and the last is today
            // plus 13 days.
            for (int i = 0; i < 14; i++)
            {
                items.Add(new KeyValuePair<string, string>(DateTime.Now.AddDays(i).ToString("yyyy/MM/dd"), GetDateString(DateTime.Now.AddDays(i).DayOfWeek.ToString())));
            }
            this.ucHorizontalList1.DataSource = items;

            this.cmbTimeType.comboBox.ValueMember = "Value";
            this.cmbTimeType.comboBox.DisplayMember = "Text";
            // DropDownList blocks free text, so SelectedValue stays one of the bound values.
            this.cmbTimeType.comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbTimeType.comboBox.DataSource = mealTimeModel.MealTypeList;
            // The current meal type is selected before the handler below is attached, so this
            // first selection does not call RefreshData.
            this.cmbTimeType.comboBox.SelectedValue = mealTimeModel.GetMealTimeTypeByNow();
            this.cmbTimeType.comboBox.SelectedIndexChanged += new System.EventHandler(this.cmbTimeType_TextChanged);
            this.wsSearch.TextChanged += new System.EventHandler(this.wsSearch_TextChanged);
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
        }
        /// <summary>
        /// DayOfWeek.ToString gives the English enum name, so all seven days match a case; any
        /// other string comes back unchanged.
        /// </summary>
        private string GetDateString(string weekstr)
        {
            switch (weekstr)
            {
                case "Monday":
                    {
                        weekstr = "星期一";
                        break;
                    }
                case "Tuesday":
                    {
                        weekstr = "星期二";
                        break;
                    }
                case "Wednesday":
                    {
                        weekstr = "星期三";
                        break;
                    }
                case "Thursday":
                    {
                        weekstr = "星期四";
                        break;
                    }
                case "Friday":
                    {
                        weekstr = "星期五";
                        break;
                    }
                case "Saturday":
                    {
                        weekstr = "星期六";
                        break;
                    }
                case "Sunday":
                    {
                        weekstr = "星期日";
                        break;
                    }
                default: break;
            }
            return weekstr;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Width and height minus one keep the right and bottom edges inside the panel.
            e.Graphics.DrawRectangle(Pens.Silver, 0, 0, panel1.Width - 1, panel1.Height - 1);
        }

        private void ucHorizontalList1_SelectedItemEvent(object sender, EventArgs e)
        {
            string date = ucHorizontalList1.SelectedItem.DataSource.Key;
            // Only a different day is written to the picker, so a strip pick does not make
            // dtpTo_ValueChanged reselect the same strip item.
            if (dtpTo.Value.Date != DateTime.Parse(date).Date)
            {
                dtpTo.Value = DateTime.Parse(date);
            }
            RefreshData();
        }

        private void wsSearch_TextChanged(object sender, EventArgs e)
        {
            string searchStr = wsSearch.Text.Trim();
            // Refreshes while the user types, or when text remains; a text change to empty while
            // the box is unfocused does not reload.
            if (wsSearch.TextBox.Focused || !string.IsNullOrEmpty(searchStr))
            {
                RefreshData();
            }
        }

        private void cmbTimeType_TextChanged(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            string date = dtpTo.Value.ToString("yyyy/MM/dd");
            // Days before today are pushed back to today, so the picker never holds a past meal
            // date. The string in date is taken again after this reset.
            if (dtpTo.Value.Date < DateTime.Now.Date)
            {
                dtpTo.Value = DateTime.Now.Date;
                date = dtpTo.Value.ToString("yyyy/MM/dd");
            }
            // SelectedItem must be set here, since its key is read; an equal key skips reselecting
            // the strip.
            if (date != ucHorizontalList1.SelectedItem.DataSource.Key)
            {
                ucHorizontalList1.SetSelect(date);
            }
        }

        private void RefreshData()
        {
            Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home.FrmDeskSub_Subscribe view = mainForm as Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home.FrmDeskSub_Subscribe;
            // The host's isSubscribe flag chooses which of the two lists gets reloaded.
            if (view.isSubscribe)
            {
                view.DeskListRefresh();
            }
            else
            {
                view.SublistReFresh();
            }
        }
    }
}
