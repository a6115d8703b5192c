/*
 * Builds the conditions for a member birthday query. The user picks the solar (公历) or lunar (农历)
 * calendar and one of three ranges: a whole month, a single month-day, or today plus a number of
 * days. GetSqlWhereCondtions turns that choice into four "MM-dd" strings (solar begin and end,
 * lunar begin and end), plus the branch number and a self-branch flag. InitControls sets the
 * defaults and can start a search right away, and CheckCondictions validates whichever input is
 * active. The radio handler enables only the active mode's input, and the two check-box handlers
 * keep one calendar checked, which decides which half of GetSqlWhereCondtions runs.
 */
using System;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;
using System.Data.SQLite;

namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    public partial class FrmVipBirthDayQuery : FrmRptQuery
    {
        public FrmVipBirthDayQuery()
        {
            InitializeComponent();

            // Replaces the title that InitializeComponent set, so it must come after that call.
            this.Text = "会员生日查询";
        }

        #region 界面初始化

        protected override void InitGridViewColumns()
        {
            // Clearing first means calling this again rebuilds the list rather than appending
            // duplicate columns.
            dgvSearch.ListColumn.Clear();

            dgvSearch.Add("bth_flag", "生日类型", 100);
            dgvSearch.Add("birthday", "会员生日", 100);
            dgvSearch.Add("card_id", "卡号", 150);
            dgvSearch.Add("type_name", "卡等级", 100);
            dgvSearch.Add("branch_name", "发卡门店", 120);
            dgvSearch.Add("vip_name", "姓名", 80);
            dgvSearch.Add("vip_sex", "性别", 50);
            dgvSearch.Add("vip_add", "地址", 200);
            dgvSearch.Add("vip_zip", "邮编", 50);
            dgvSearch.Add("vip_tel", "电话", 100);
            dgvSearch.Add("mobile", "手机", 100);
            // Both points columns are right-aligned and use the Price number format. The other
            // columns use the short overload.
            dgvSearch.Add("ralvibex_num", "累计积分", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Price);
            dgvSearch.Add("now_ralvibex_num", "剩余积分", 100, AlignmentMethod.RightCenter, false, GlobalFormatType.Price);
            dgvSearch.Add("memo", "备注", 150);


            SetDataGridViewColumns(dgvSearch, this.Name, 1);
        }

        protected override void InitControls()
        {
            dtDate.Format = DateTimePickerFormat.Custom;
            // GetSqlWhereCondtions relies on dtDate.Text being exactly "MM-dd". It reads
            // Substring(0, 2) as the month and Substring(3, 2) as the day, and it prefixes the
            // text with the year and "-".
            dtDate.CustomFormat = "MM-dd";
            txtComToday.Text = "30";
            // getNowMonth returns an item text of combMonth, so this selects the current month in
            // the DropDownList.
            combMonth.Text = getNowMonth();

            // Checking the solar box makes chkgl_CheckedChanged uncheck the lunar box. Before this
            // line, neither box is checked.
            chkgl.Checked = true;

            if (this.IsQueryAfterOpen)
            {
                rdoDate.Checked = true;
                rdoMonth.Checked = false;
                rdoComToday.Checked = false;
                // Called directly so the enabled state does not depend on which CheckedChanged
                // events the assignments above happened to raise. The search that follows uses the
                // picker's initial value.
                rdoCon_CheckedChanged(rdoDate, null);
                btnSearch_Click(null, null);
            }
            else
            {
                // rdoMonth is already checked in InitializeComponent, so setting it again would
                // raise no event. The handler is therefore called by hand to disable the other two
                // inputs.
                rdoCon_CheckedChanged(rdoMonth, null);
            }
        }

        #endregion

        #region 查询

        protected override SheetQueryParamsEntity GetSqlWhereCondtions()
        {
            SheetQueryParamsEntity sqlWhereCondition = new SheetQueryParamsEntity();
            string gbeginDate = "", gendDate = "", lbeginDate = "", lendDate = "";
            // Both dates start as DateTime.Now. The days-from-today branches (solar and lunar)
            // read gsdt as today without assigning it.
            DateTime gsdt = DateTime.Now, gedt = DateTime.Now;
            bool conversionFailed = false;

            if (chkgl.Checked)
            {
                if (rdoMonth.Checked)
                {
                    int m = getMonth(combMonth.Text);
                    // m comes from getMonth. A value of 0 would give the string "yyyy-00-01",
                    // which Convert.ToDateTime cannot parse. CheckCondictions rejects m = 0 in
                    // month mode.
                    gsdt = Convert.ToDateTime(DateTime.Now.Year + "-" + m.ToString("00") + "-01");
                    gbeginDate = gsdt.ToString("MM-dd");
                    gedt = GetLastDateAtMonth(m.ToString("00"));
                    gendDate = gedt.ToString("MM-dd");
                }
                else if (rdoDate.Checked)
                {
                    gbeginDate = dtDate.Text.Trim();
                    gendDate = dtDate.Text.Trim();
                    // If parsing fails, TryParse leaves gsdt as DateTime.MinValue, and the lunar
                    // bounds below are then built from that value.
                    DateTime.TryParse(DateTime.Now.Year + "-"+dtDate.Text.Trim(),out gsdt);
                    gedt = gsdt;
                }
                else
                {
                    gbeginDate = gsdt.ToString("MM-dd");
                    // Example: with today at "12-20" and 30 days, gEndDate is "01-19" while
                    // gBeginDate stays "12-20". Here the solar bounds are passed on as they are,
                    // even when they wrap past the year end.
                    gedt = DateTime.Now.AddDays(Convert.ToInt32(txtComToday.Text.Trim()));
                    gendDate = gedt.ToString("MM-dd");

                }
                ChineseCalendar dtBegin = new ChineseCalendar(gsdt);
                ChineseCalendar dtEnd = new ChineseCalendar(gedt);

                int tempMonth = dtBegin.ChineseMonth;
                // lbeginDate is the lunar month and day of gsdt, zero-padded to "MM-dd".
                lbeginDate = tempMonth.ToString("00") + '-' + dtBegin.ChineseDay.ToString("00");

                if (rdoComToday.Checked)
                {
                    // For the days-from-today mode the lunar end is the lunar start plus the day
                    // count, not the lunar form of the solar end. The lunar year, month and day
                    // are used as if they were a solar date, and a day past the end of that solar
                    // month carries into the next month.
                    gedt = new DateTime(dtBegin.ChineseYear, dtBegin.ChineseMonth, 1).AddDays(dtBegin.ChineseDay - 1);
                    gedt = gedt.AddDays(Convert.ToInt32(txtComToday.Text.Trim()));
                    lendDate = gedt.ToString("MM-dd");
                }
                else
                {
                    // In month and single-day modes, the lunar end is simply the lunar form of the
                    // solar end date gedt.
                    int tempCM = dtEnd.ChineseMonth;
                    lendDate = tempCM.ToString("00") + '-' + dtEnd.ChineseDay.ToString("00");
                }

            }
            else
            {
                if (rdoMonth.Checked)
                {
                    int m = getMonth(combMonth.Text);
                    gsdt = Convert.ToDateTime(DateTime.Now.Year + "-" + m.ToString("00") + "-01");
                    // The selected month, with day 1, is taken as a lunar date. The month and day
                    // of dt.Date fill the solar begin bound.
                    ChineseCalendar dt = new ChineseCalendar(gsdt.Year, gsdt.Month, gsdt.Day, gsdt.Year / 4 == 0 ? true : false);//计算农历生日
                    gbeginDate = dt.Date.Month.ToString("00") + '-' + dt.Date.Day.ToString("00");
                    // dt.MonthMaxDay supplies the last day of that month for the end bound. The
                    // same four-argument constructor is used, so the end is converted the same way
                    // as the start.
                    ChineseCalendar dtMonthEnd = new ChineseCalendar(gsdt.Year, gsdt.Month, dt.MonthMaxDay, gsdt.Year / 4 == 0 ? true : false);//计算农历生日
                    gendDate = dtMonthEnd.Date.Month.ToString("00") + '-' + dtMonthEnd.Date.Day.ToString("00");
                }
                else if (rdoDate.Checked)
                {
                    // The picked "MM-dd" is split into month and day, and the current year is put
                    // in front of them.
                    gsdt = Convert.ToDateTime(DateTime.Now.Year + "-" + dtDate.Text.Trim().Substring(0, 2) + "-" + dtDate.Text.Trim().Substring(3, 2));
                    ChineseCalendar dt = new ChineseCalendar(gsdt.Year, gsdt.Month, gsdt.Day, gsdt.Year / 4 == 0 ? true : false);//计算农历生日
                    // A converted year of 1 is taken as a failed conversion. conversionFailed then skips the
                    // end-date block, and all four bounds are sent as "00-00".
                    if (dt.Date.Year == 1)
                    {
                        conversionFailed = true;
                    }
                    gbeginDate = dt.Date.Month.ToString("00") + '-' + dt.Date.Day.ToString("00");
                    // A single day gives equal begin and end bounds.
                    gendDate = gbeginDate;
                }
                else
                {
                    ChineseCalendar dtToday = new ChineseCalendar(gsdt);
                    // Only the lunar month and day are used, in the current year. A day past the
                    // end of that solar month carries into the next month.
                    gsdt = new DateTime(DateTime.Now.Year, dtToday.ChineseMonth, 1).AddDays(dtToday.ChineseDay - 1);
                    // The solar begin bound comes from dtToday.Date. gsdt now holds the lunar
                    // month and day used further down.
                    gbeginDate = dtToday.Date.Month.ToString("00") + '-' + dtToday.Date.Day.ToString("00");
                    gedt = DateTime.Now.AddDays(Convert.ToInt32(txtComToday.Text.Trim()));
                    gendDate = gedt.ToString("MM-dd");

                }
                //确定结束会员生日是公历还是农历
                if (!conversionFailed)
                {
                    ChineseCalendar dtEnd;
                    // If the begin month is greater than the end month, the range crosses the year
                    // end. Example: begin "12-20" and end "01-19" give 12 > 1, so the end date is
                    // built in the following year before it is converted.
                    if (SIString.TryInt(gbeginDate.Substring(0,2)) > SIString.TryInt(gendDate.Substring(0,2)))
                    {
                        dtEnd = new ChineseCalendar(Convert.ToDateTime((gsdt.Year + 1) + "-" + gendDate));
                    }
                    else
                    {
                        dtEnd = new ChineseCalendar(Convert.ToDateTime(gsdt.Year + "-" + gendDate));
                    }
                    // Depending on the mode, lbeginDate is the selected month with "-01", the
                    // picked "MM-dd", or today's lunar month-day.
                    lbeginDate = gsdt.Month.ToString("00") + '-' + gsdt.Day.ToString("00");

                    if (rdoComToday.Checked)
                    {
                        // As in the solar branch, the lunar end is the lunar start plus the day
                        // count, using ordinary solar date arithmetic.
                        gedt = gsdt.AddDays(Convert.ToInt32(txtComToday.Text.Trim()));
                        lendDate = gedt.ToString("MM-dd");
                    }
                    else
                    {
                        int tempCM = dtEnd.ChineseMonth;
                        lendDate = tempCM.ToString("00") + '-' + dtEnd.ChineseDay.ToString("00");
                    }
                    // Only the end date's month is checked for a leap month. The message box
                    // appears while the conditions are being built, before the query runs.
                    if (dtEnd.IsLeapMonth)
                    {
                        MsgBox.Show("当前月为闰月,农历日期可能不准确");
                    }
                }
            }

            if (conversionFailed)
            {
                // A failed lunar conversion sends "00-00" for all four bounds instead of partly
                // filled strings.
                sqlWhereCondition.gBeginDate = "00-00";
                sqlWhereCondition.gEndDate = "00-00";
                sqlWhereCondition.lBeginDate = "00-00";
                sqlWhereCondition.lEndDate = "00-00";
            }
            else
            {
                sqlWhereCondition.gBeginDate = gbeginDate;
                sqlWhereCondition.gEndDate = gendDate;
                sqlWhereCondition.lBeginDate = lbeginDate;
                sqlWhereCondition.lEndDate = lendDate;
            }


            EVMETOR.Renbenor.BLL.BDBranchInfoBll bd = new EVMETOR.Renbenor.BLL.BDBranchInfoBll();
            EVMETOR.Renbenor.Model.t_bd_branch_info mybranch = bd.GetEntityByBranchNo(GVar.BranchNo);
            // The branch for GVar.BranchNo is looked up on every call. QueryselfVip is "1" only
            // when that branch's query_self is exactly "1", and "0" otherwise.
            if (mybranch.query_self == "1")
            {
                sqlWhereCondition.QueryselfVip = "1";
            }
            else
            {
                sqlWhereCondition.QueryselfVip = "0";
            }
            sqlWhereCondition.BranchNo = GVar.BranchNo;
            return sqlWhereCondition;
        }

        #endregion

        #region 界面事件
        /// <summary>
        /// Shared by all three radio buttons. The enabled state follows whichever button raised the
        /// event, and Checked is not read.
        /// </summary>
        private void rdoCon_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton temp = sender as RadioButton;

            if (temp != null)
            {
                if (temp.Equals(this.rdoMonth))
                {
                    combMonth.Enabled = true;
                    dtDate.Enabled = false;
                    txtComToday.Enabled = false;
                }
                else if (temp.Equals(this.rdoDate))
                {
                    combMonth.Enabled = false;
                    dtDate.Enabled = true;
                    txtComToday.Enabled = false;
                }
                else if (temp.Equals(this.rdoComToday))
                {
                    combMonth.Enabled = false;
                    dtDate.Enabled = false;
                    txtComToday.Enabled = true;
                    txtComToday.Focus();
                }
            }
        }

        private void txtComToday_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Character 8 is Backspace and is always let through.
            if (c != (char)8)//非BackSpace键
            {
                string mychar = e.KeyChar.ToString();
                int ichar;
                // A single character passes int.TryParse only if it is a digit. All other
                // characters are swallowed. Pasted text does not go through here, so
                // CheckCondictions parses the value again.
                if (!int.TryParse(mychar, out ichar)) //判断是否为数字型
                {
                    e.Handled = true;//除了退格键，其他只允许输入数字型
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        private void txtComToday_Enter(object sender, EventArgs e)
        {
            // Selecting the whole value on entry means the first digit typed replaces it.
            txtComToday.SelectAll();
        }

        private void txtComToday_Click(object sender, EventArgs e)
        {
            // A mouse click moves the caret and would undo the selection made on Enter, so it
            // selects everything again.
            txtComToday.SelectAll();
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// The cases must match combMonth's items character for character. Any other text,
        /// including an empty selection, returns 0.
        /// </summary>
        private int getMonth(string text)
        {
            int i = 0;
            switch (text)
            {
                case "一月份":
                    i = 1;
                    break;
                case "二月份":
                    i = 2;
                    break;
                case "三月份":
                    i = 3;
                    break;
                case "四月份":
                    i = 4;
                    break;
                case "五月份":
                    i = 5;
                    break;
                case "六月份":
                    i = 6;
                    break;
                case "七月份":
                    i = 7;
                    break;
                case "八月份":
                    i = 8;
                    break;
                case "九月份":
                    i = 9;
                    break;
                case "十月份":
                    i = 10;
                    break;
                case "十一月份":
                    i = 11;
                    break;
                case "十二月份":
                    i = 12;
                    break;
                default:
                    i = 0;
                    break;
            }
            return i;
        }

        /// <summary>
        /// Each failure shows a message, moves focus to the control at fault and returns false.
        /// Only the input of the checked radio button is validated.
        /// </summary>
        protected override bool CheckCondictions()
        {
            if (this.rdoMonth.Checked)
            {
                int m = getMonth(combMonth.Text);
                if (m == 0)
                {
                    MessageBox.Show("请选择月份！", AppInfo.AppName);
                    combMonth.Focus();
                    return false;
                }
            }
            else if (this.rdoDate.Checked)
            {
                string month = dtDate.Text.Trim();
                if (string.IsNullOrEmpty(month))
                {
                    MessageBox.Show("请输入日期！", AppInfo.AppName);
                    dtDate.Focus();
                    return false;
                }
            }
            else  //rdoComToday时
            {
                string today = txtComToday.Text.Trim();
                if (string.IsNullOrEmpty(today))
                {
                    MessageBox.Show("请输入对比天数！", AppInfo.AppName);
                    txtComToday.Focus();
                    return false;
                }

                int num;
                // This also rejects digit strings beyond the int range, such as "3000000000",
                // which Convert.ToInt32 in GetSqlWhereCondtions would fail to convert.
                if (!int.TryParse(today, out num))
                {
                    MessageBox.Show("对比天数必须为整数！", AppInfo.AppName);
                    txtComToday.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// month must be the two-digit form, as produced by ToString("00"). "02" gets 29 days in a
        /// leap year (divisible by 4 but not by 100, or divisible by 400) and 28 otherwise. Any
        /// other value outside the 31-day list gets day 30, so "00" or "13" yields a string that
        /// Convert.ToDateTime cannot parse.
        /// </summary>
        protected DateTime GetLastDateAtMonth(string month)
        {
            DateTime temp = DateTime.Now;
            switch (month)
            {
                case "01":
                case "03":
                case "05":
                case "07":
                case "08":
                case "10":
                case "12":
                    temp = Convert.ToDateTime(DateTime.Now.Year + "-" + month + "-31");
                    break;
                case "02":
                    if ((temp.Year % 400 == 0) || ((temp.Year % 4 == 0) && (temp.Year % 100 != 0)))
                    {
                        temp = Convert.ToDateTime(DateTime.Now.Year + "-" + month + "-29");
                    }
                    else
                    {
                        temp = Convert.ToDateTime(DateTime.Now.Year + "-" + month + "-28");
                    }
                    break;
                default:
                    temp = Convert.ToDateTime(DateTime.Now.Year + "-" + month + "-30");
                    break;
            }
            return temp;
        }

        /// <summary>
        /// The inverse of getMonth for the current month. Its strings must stay identical to
        /// combMonth's items.
        /// </summary>
        protected string getNowMonth()
        {
            DateTime dt = DateTime.Now;
            int m = dt.Month;
            string s = "";
            switch (m)
            {
                case 1:
                    s = "一月份";
                    break;
                case 2:
                    s = "二月份";
                    break;
                case 3:
                    s = "三月份";
                    break;
                case 4:
                    s = "四月份";
                    break;
                case 5:
                    s = "五月份";
                    break;
                case 6:
                    s = "六月份";
                    break;
                case 7:
                    s = "七月份";
                    break;
                case 8:
                    s = "八月份";
                    break;
                case 9:
                    s = "九月份";
                    break;
                case 10:
                    s = "十月份";
                    break;
                case 11:
                    s = "十一月份";
                    break;
                case 12:
                    s = "十二月份";
                    break;
                default:
                    s = "一月份";
                    break;
            }
            return s;
        }

        /// <summary>
        /// When the user unchecks one box, the other becomes checked. That box's handler then sets
        /// this one to the value it already holds, so one calendar stays selected.
        /// </summary>
        private void chkgl_CheckedChanged(object sender, EventArgs e)
        {
            if (chkgl.Checked)
            {
                chknl.Checked = false;
            }
            else
            {
                chknl.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors chkgl_CheckedChanged. Together the two handlers make the lunar box the opposite
        /// of the solar box.
        /// </summary>
        private void chknl_CheckedChanged(object sender, EventArgs e)
        {
            if (chknl.Checked)
            {
                chkgl.Checked = false;
            }
            else
            {
                chkgl.Checked = true;
            }
        }
        #endregion
    }
}
