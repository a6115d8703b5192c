/*
 * Validates the local clock and sale lines of a touch-screen point-of-sale form and builds and
 * fills its category and item button grids. CheckDate compares the clock with the last recorded
 * date `_Time`, consulting server time when connected, and may set the machine clock back.
 * CheckServerDate blocks settlement on a date mismatch. CheckCanReturnQty and ProcBottle check or
 * extend ListSaleFlow before a sale completes. The Init methods create fixed pools of hidden
 * buttons sized to each panel; LoadBigCls then cascades into LoadSmallCls and LoadItem, each
 * opening the first entry of the level above, and the totals kept in fields let ItemPage page
 * through items later.
 */
using Global = EVMETOR.Renbenor.Common.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Utils;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using log4net;
using DisplayStyle = EVMETOR.Win.Controls.DisplayStyle;
using RoundStyle = EVMETOR.Win.Controls.RoundStyle;
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmMain : Form
    {
        #region 定义数据
        /// <summary>
        /// 更新登录的最后操作数据
        /// </summary>
        public void UpdateLastOperDate()
        {
            // The local clock is stored, not server time, so whatever the machine clock reads is
            // what gets recorded.
            DateTime syncTime = DateTime.Now;
            SaleBillBll dal = new SaleBillBll();
            dal.UpdateLastOperDate(syncTime);
        }
        /// <summary>
        /// 限制修改系统时间
        /// </summary>
        public void CheckDate()
        {
            // Any exception, for example `_Time` not converting to a date, lands in the empty
            // catch and leaves `_Time` and the clock as they were.
            try
            {
                #region new code
                DateTime td = DateTime.Now;
                // Measured from today's midnight back to `_Time`, so the hours part comes from
                // `_Time`'s time of day: `_Time` at 20:00 yesterday gives 0 days 4 hours, while
                // 22:00 yesterday gives 0 days 2 hours.
                TimeSpan span = DateTime.Today.Subtract(Convert.ToDateTime(_Time));
                string msg = string.Format("注意：在营业过程中不允许修改系统日期，\n上次使用日期为：{0}，当前日期为：{1}\n系统将自动纠正系统日期为：{0}", Convert.ToDateTime(_Time).ToString("yyyy-MM-dd"), td.ToString("yyyy-MM-dd"));
                // Only a change of calendar day is examined; on the same day `_Time` simply moves
                // forward to now.
                if (Convert.ToDateTime(this._Time).ToString("yyyy-MM-dd") != td.ToString("yyyy-MM-dd"))
                {
                    // A day change counts only if it spans a whole day or more, or more than 3
                    // hours before midnight; with `_Time` at 22:00 yesterday neither holds, so
                    // nothing is corrected and `_Time` is not advanced.
                    if (span.Days > 0 || span.Days < 0 || span.Hours > 3)
                    {
                        #region 连接服务器获取时间 - 如果服务器时间和本地时间一致 则允许修改
                        // 主要针对 机器系统时间错误的情况，不允许改系统时间是为了防止收银员修改系统时间使用其他餐次的优惠而导致数据不正确！
                        // 这里和服务器时间 当前时间的小时一致仍然对比 主要为了防止用户故意修改当前小时点来达到优惠
                        if (GConn.IsConnectServer)
                        {
                            OtherBll bll = new OtherBll();
                            DateTime nd = bll.GetServerTime();
                            // Local and server time are compared to the hour, so a local clock
                            // matching the server's date and hour is accepted as the new working
                            // date.
                            if (td.ToString("yyyy-MM-dd HH") == nd.ToString("yyyy-MM-dd HH"))
                            {
                                this._Time = td;
                                return;
                            }
                        }
                        #endregion
                        // The correction path warns, sets the machine clock back to `_Time` and
                        // logs the attempt; `_Time` itself is left unchanged here.
                        MessageBox.Show(msg, AppInfo.AppName);
                        Util.SIUpdateSysTime.SynchroTime(Convert.ToDateTime(this._Time));
                        msg = string.Format("营业过程中，企图修改系统日期，上次使用日期为：{0}，修改后的系统日期为：{1}，系统禁止修改。", Convert.ToDateTime(this._Time).ToString("yyyy-MM-dd"), td.ToString("yyyy-MM-dd"));
                        GLog.WriteDateOperLog(msg);
                    }
                }
                else
                {
                    this._Time = td;
                }
                #endregion

            }
            catch
            {
            }
        }
        /// <summary>
        /// 检查服务器日期是否过期
        /// </summary>
        /// <returns></returns>
        public bool CheckServerDate()
        {
            // The check runs only while connected and when parameter pos_CheckServerDate is "1";
            // offline, or with the parameter unset (default "000"), settlement is allowed.
            if(GConn.IsConnectServer && _sysbll.GetParamValue("pos_CheckServerDate", "000") == "1")
            {
                #region 检查服务器当前时间，避免服务器时间过期不允许结算
                OtherBll bll = new OtherBll();
                DateTime dt = bll.GetServerTime();
                DateTime sDate = dt.Date;
                DateTime lDate = DateTime.Now.Date;
                // Only the dates are compared, so any clock difference within the same day passes.
                if(sDate.ToString("yyyy-MM-dd") != lDate.ToString("yyyy-MM-dd"))
                {
                    MsgBox.Show(string.Format("本地日期与服务器日期不一致，不允许结算!\n服务器当前日期{0}，本地日期{1}!\n请修改本地日期与服务器相同!\n", sDate.ToString("yyyy-MM-dd"), lDate.ToString("yyyy-MM-dd")));
                    return false;
                }
                return true;
                #endregion
            }
            return true;
        }
        /// <summary>
        /// 退货单据检查退货数量是否大于可退数量
        /// </summary>
        private bool CheckCanReturnQty()
        {
            // The list is recreated empty on every call and nothing in this method adds to it.
            ListUpdateRetQty = new List<string>();
            // Only returns made against an original sale are checked; any other return passes
            // straight through.
            if (RetInfo.IsReturnBySheet)
            {
                string srcFlowNo = RetInfo.ReturnSrcFlowNo;  //原销售单号
                SaleJcBll bll = new SaleJcBll();
                // Deposit records of the original sale, used below to work out how much is still
                // held; the table may be null.
                var jcDt = bll.Get_t_rm_saleflow_jc_master(srcFlowNo); 

                //整理销售商品
                DataTable retSaleFlowDT = new DataTable("sale");
                // Columns are untyped, so quantities come back as strings and are read with
                // TryDec.
                retSaleFlowDT.Columns.Add("item_no");
                retSaleFlowDT.Columns.Add("sale_qnty");
                foreach (var item in ListSaleFlow)
                {
                    var drs=retSaleFlowDT.Select(string.Format(" item_no ='{0}'",item.item_no));
                    // Only lines with sell_way "B" (return lines) are summed per item; their
                    // quantities are negative, so absolute values are added, e.g. lines of -2 and
                    // -1 for one item give one row of 3.
                    if (item.sell_way.ToUpper() == "B")
                    {
                        if (drs != null && drs.Length > 0)
                        {
                            drs[0]["sale_qnty"] =  drs[0]["sale_qnty"].TryDec() + Math.Abs(item.sale_qnty);
                        }
                        else
                        {
                            retSaleFlowDT.Rows.Add(new object[] { item.item_no, Math.Abs(item.sale_qnty) });                        
                        }
                    }
                }

                //销售信息
                DataTable saleFlowDt = bll.GetSaleFlowRetData(Global.GSale.StoreNo, srcFlowNo);
                // `flowdt` holds the original sale's item lines, while `saleFlowDt` holds what was
                // already returned against it.
                DataTable flowdt = bll.Get_ItemSaleFlow(srcFlowNo);

                //循环销售的商品
                foreach (DataRow r in retSaleFlowDT.Rows)
                {
                    string itemNo = r["item_no"].ToString().Trim();
                    DataRow[] drs=flowdt.Select(string.Format(" item_no ='{0}'",itemNo));
                    // Items in the return that are not found in the original sale are skipped
                    // rather than rejected.
                    if(drs==null || drs.Length==0)
                    {
                        continue;
                    }
                    //寄存量
                    var jcQty = jcDt == null ?0:jcDt.Compute("sum(jc_qnty)", string.Format(" item_no ='{0}'", itemNo)); //寄存量
                    var jcTakeQty = jcDt == null ? 0 : jcDt.Compute("sum(take_qnty)", string.Format(" item_no ='{0}'", itemNo)); //已经取走量
                    // Quantity still held in deposit, which cannot be returned.
                    decimal remNum = (jcQty.TryDec() - jcTakeQty.TryDec()); //剩余量
                    
                    //销售量
                    object saleQty = flowdt.Compute("sum(sale_qnty)", string.Format(" item_no ='{0}'", itemNo));//销售量
                    decimal tsQty = saleQty.TryDec(); 

                    //之前退货量
                    DataRow[] ddd = saleFlowDt.Select(string.Format(" item_no ='{0}'", itemNo));
                    decimal retQty = 0;//退货量
                    if (ddd != null && ddd.Length > 0)
                    {
                        // Earlier returns are read from the first matching row only.
                        retQty = Math.Abs(ddd[0]["sale_qnty"].ToString().TryDec());//退货量
                    }
                    // Example: 10 sold, 3 returned before, 5 deposited with 2 taken leaves 3 held,
                    // so 10 - 3 - 3 = 4 may be returned and a return of 5 is refused.
                    decimal canRetQty = tsQty -retQty  - remNum;//可退量

                    decimal newRetQty = r["sale_qnty"].TryDec();//当前退货量
                    //判断可退量
                    if (newRetQty> canRetQty)
                    {
                        string msg=string.Format("货号为[{0}]的商品当前退货数量[{1}]大于可退数量[{2}]，",itemNo,newRetQty.ToString("N2"), canRetQty.ToString("N2"));
                        msg += Environment.NewLine + string.Format("总销售数量[{0}]，总退货数量[{1}]，剩余寄存量[{2}]。", tsQty.ToString("N2"), retQty.ToString("N2"), remNum.ToString("N2"));
                        MsgBox.Show(msg);
                        // The check stops at the first item over its limit, and its message lists
                        // the totals behind the limit.
                        return false;
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// 显示网店订单数量
        /// </summary>
        /// <param name="_wddbll"></param>
        private void displayWddNum(WddBll _wddbll)
        {
            if (GConn.IsConnectServer)
            {
                DataTable dt = _wddbll.GetWddNumInfo(AppInfo.BranchNo);
                // The first cell holds the pending order count; the button is hidden when it reads
                // "0", but its text is updated either way.
                if (dt != null && dt.Rows.Count > 0)//对dt.count>0进行判断否则会有bug
                {
                    if (dt.Rows[0][0].ToString() == "0")
                    {
                        btnWddNum.Visible = false;
                    }
                    else
                    {
                        btnWddNum.Visible = true;
                    }
                    btnWddNum.MyText = dt.Rows[0][0].ToString();
                }
            }
        }

        /// <summary>
        /// 定时刷新查询网店订单数目
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // A new WddBll is created on each tick and the count is only queried while connected
            // to the server.
            if (GConn.IsConnectServer)
            {
                WddBll _wddbll = new WddBll();
                displayWddNum(_wddbll);
            }
        }

        /// <summary>
        /// 扫描枪自动匹配货号
        /// </summary>
        private void FrmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters (below 32, Enter included) and keys registered as function keys
            // are ignored, so only printable scanner input is collected.
            if (e.KeyChar < 32) return; //避免enter(Chr13)键
            if (Global.GParam.FunKeys.ContainsKey(e.KeyChar.ToString()))
            {
                return;
            }
            // Characters are buffered into `_inputText` and mirrored in lbInput only when
            // parameter IsUseKLD_Scanner is "1".
            if (_sysbll.GetParamValue("IsUseKLD_Scanner", "000") == "1")
            {
                _inputText += e.KeyChar.ToString();
                lbInput.Text = _inputText;
            }
        }
        #endregion

        public void AddSaleflow(t_rm_saleflow tsf)
        {
                // Lines are dropped without notice while `_listSaleFlow` is null.
                if (_listSaleFlow != null)
                {
                    _listSaleFlow.Add(tsf);
                }
        }

        /// <summary>
        /// 酒楼瓶子押金处理
        /// </summary>
        private bool ProcBottle()
        {
            // Bottle deposits apply only in wholesale mode; every other sale way returns true at
            // once.
            if (CurSaleWay == PosSaleWay.Wholesale)
            {
                #region 销售数量超出限制重新输入，
                #region 获取当前输入的商品瓶子数量
                // Sums the quantity of every line flagged milk_flag "1"; that total caps the
                // bottle count when the limit is on.
                decimal allBottleQty = 0; //所有含瓶量 确定数量！！！
                bool flagMilk = false;
                foreach (var item in ListSaleFlow)
                {
                    if (item.milk_flag == "1")
                    {
                        flagMilk = true;
                        allBottleQty += item.sale_qnty;
                    }
                }
                #endregion

                if (flagMilk)
                {
                    #region  销售瓶子数量
                    if (string.IsNullOrEmpty(Global.GParam.BottleItemNo) || string.IsNullOrEmpty(Global.GParam.BottleItemNo.Trim()))
                    {
                        MsgBox.Show("没有设置瓶子货号！");
                        return false;
                    }
                    FrmInputNum frmBottleQty = new FrmInputNum();
                    frmBottleQty.ChangeTitle("瓶子数量输入");
                    frmBottleQty.ShowDialog();
                    // A result of zero or less ends the step with false and nothing added.
                    if (frmBottleQty.RetNum.TryInt() <= 0)
                    {
                        MsgBox.Show("瓶子数量不能小于等于0！");
                        return false;
                    }
                    decimal iSaleBottleQty = frmBottleQty.RetNum.TryInt();
                    // With BottleQtyLimit on, lines of 6 and 4 flagged items allow at most 10
                    // bottles, so entering 12 is refused.
                    if (Global.GParam.BottleQtyLimit && iSaleBottleQty > allBottleQty)
                    {
                        MsgBox.Show("瓶数不能超过商品中含瓶数！");
                        return false;
                    }
                    ItemBll itemBll = new ItemBll(Global.GParam.IsItemQLocal, Global.GParam.IsShowColorSize);
                    t_rm_saleflow drow = itemBll.GetItemInfo(Global.GSale.BranchNo, Global.GParam.BottleItemNo, iSaleBottleQty, Global.GParam.IsShowItemFullName);
                    if (drow == null)
                    {
                        MsgBox.Show("瓶子货号不存在！");
                        return false;
                    }
                    // The item's own price is replaced by the configured deposit, and the memo
                    // records the total, e.g. 10 bottles at 0.50 show 5.00.
                    drow.sale_price = Global.GParam.BottleDeposit; //设置实际瓶子押金单价
                    drow.memo = string.Format("瓶子押金：{0}", (drow.sale_price * drow.sale_qnty).ToString("N2"));
                    AddSaleflow(drow);
                    #endregion

                    #region  退瓶子数量
                    // Refused bottles are added as a copy of the deposit line with negative
                    // quantity and sell_way "B", so they offset the deposit; if the entered count
                    // is invalid, false is returned and the deposit line added above stays in the
                    // list.
                    if (MsgBox.ShowYesNo("是否需要退瓶？") == System.Windows.Forms.DialogResult.Yes)
                    {
                        FrmInputNum frmReBottleQty = new FrmInputNum();
                        frmReBottleQty.ChangeTitle("退瓶数量输入");
                        frmReBottleQty.ShowDialog();
                        if (frmReBottleQty.RetNum.TryInt() <= 0)
                        {
                            MsgBox.Show("退瓶数量不能小于等于0！");
                            return false;
                        }
                        t_rm_saleflow row = drow.Clone() as t_rm_saleflow;
                        // Taking the absolute value before negating keeps the quantity negative
                        // even for a negative entry.
                        row.sale_qnty = -Math.Abs(frmReBottleQty.RetNum.TryInt());
                        row.sell_way = "B";
                        row.memo = string.Format("退瓶押金：{0}", (row.sale_price * row.sale_qnty).ToString("N2"));
                        AddSaleflow(row);   
                    }
                    #endregion
                }
                #endregion
            }
            return true;
        }
        /// <summary>
        /// 删除瓶子押金商品
        /// </summary>
        public void DelBottle()
        {
            // Nothing happens with no bound lines or no configured bottle item.
            if (_bindingSaleFlow == null || _bindingSaleFlow.Count==0)
            {
                return;
            }
            if (string.IsNullOrEmpty(Global.GParam.BottleItemNo) || string.IsNullOrEmpty(Global.GParam.BottleItemNo.Trim()))
            {
                return;
            }
            // Walks backwards so RemoveAt does not shift lines not yet visited; every line whose
            // trimmed item_no matches the bottle item, ignoring case, is removed.
            for (int i = _bindingSaleFlow.Count - 1; i >=0; i--)
            {
                if((_bindingSaleFlow[i] as t_rm_saleflow).item_no.Trim().ToUpper()==Global.GParam.BottleItemNo.Trim().ToUpper())
                {
                    _bindingSaleFlow.RemoveAt(i);
                }
            }
        }

        public Panel PanelAbcKey { get; set; }
        public int wZjm { get; set; }
        public int hZjm { get; set; }



        #region 触屏处理        
        /// <summary>
        /// The category grid is shown and the number pad hidden; the button pools must be built
        /// before the loads below, since LoadItem uses the predict grid size computed by
        /// InitTouchScreenForItemPredict.
        /// </summary>
        private bool InitTouchScreen()
        {

            tblClsAndItem.Dock = DockStyle.Fill;
            tblClsAndItem.Visible = true;

            tblNum.Dock = DockStyle.Fill;
            tblNum.Visible = !tblClsAndItem.Visible;

            InitTouchScreenForClsBig();
            InitTouchScreenForClsSmall();
            InitTouchScreenForItem();
            InitTouchScreenForItemPredict();

            //切换显示方式
            LoadBigCls(_curBigClsPageIndex, _bigClsNum);

            // The keyword "Hot" loads the best-selling items into the predict panel, starting at
            // page 0.
            LoadItem("Hot", _curItemPredictPageIndex, _xItemPredictNum, _yItemPredictNum, true);

            // Parameter IsSelectKeyboard decides whether the keyboard or the item selection view
            // is shown first.
            if (Global.GParam.IsSelectKeyboard)
            {
                ChangeKeyBoard();
            }
            else
            {
                ChangeItemSelect();
            }

            return true;
        }
        /// <summary>
        /// 处理1级大类按钮
        /// </summary>
        private bool InitTouchScreenForClsBig()
        {
            // Number of category buttons that fit the panel height; the height is then stretched
            // so they fill it, e.g. 400 high with 45+5 per button gives 8 buttons of 45.
            _bigClsNum = plClsBig.Height / (_myClsButtonSize.Height + _spaceLen);

            if (_bigClsNum > 0)
            {
                _myClsButtonSize.Height = plClsBig.Height / _bigClsNum - _spaceLen;
            }

            if (_bigClsNum > 0)
            {
                // Existing buttons are discarded and one hidden button is made per slot; the top
                // of button i is height*i + space*(i+1), so with 45 and 5 the tops are 5, 55, 105.
                plClsBig.Controls.Clear();
                for (int i = 0; i < _bigClsNum; i++)
                {
                    ButtonForPos b = new ButtonForPos();
                    b.BackColor = Color.Transparent;
                    b.MyFont = this._myButtonFont;
                    b.Location = new Point(0, _myClsButtonSize.Height * i + _spaceLen * (i + 1));
                    // Width follows btnSaleForUp, not the panel.
                    b.Size = new Size(btnSaleForUp.Width, _myClsButtonSize.Height);
                    b.Text = "大类" + i.ToString();
                    b.Click += btnTouchScreenForBigCls_Click;
                    b.Visible = false;
                    b.BaseColor = _clsColor;
                    b.BeginColor = _clsColor;
                    b.MyForeColor = Color.Black;
                    b.RoundStyle = RoundStyle.RoundOuter;
                    plClsBig.Controls.Add(b);
                }
            }
            else
            {
                // A panel shorter than one button yields false and is left untouched.
                return false;
            }
            return true;
        }
        /// <summary>
        /// 处理2级小类按钮
        /// </summary>
        private bool InitTouchScreenForClsSmall()
        {
            // Same sizing as the big classes but across the width, e.g. 600 wide with 95+5 per
            // button gives 6 buttons of 95.
            _smallClsNum = plClsSmall.Width / (_mySmallClsButtonSize.Width + _spaceLen);
            if (_smallClsNum > 0)
            {
                _mySmallClsButtonSize.Width = plClsSmall.Width / _smallClsNum - _spaceLen;
            }
            if (_smallClsNum > 0)
            {
                plClsSmall.Controls.Clear();
                for (int i = 0; i < _smallClsNum; i++)
                {
                    ButtonForPos b = new ButtonForPos();
                    // Buttons sit 3 pixels above btnSaleForLeft and are 8 pixels taller than it.
                    b.Location = new Point(_mySmallClsButtonSize.Width * i + _spaceLen * (i + 1), btnSaleForLeft.Location.Y - 3);
                    b.Width = _mySmallClsButtonSize.Width;
                    b.Height = btnSaleForLeft.Height + 8;
                    b.MyFont = this._myButtonFont;
                    b.Text = "小类" + i.ToString();
                    b.Click += btnTouchScreenForSmallCls_Click;
                    b.Visible = false;
                    b.BaseColor = _clsColor;
                    b.BeginColor = _clsColor;
                    b.MyForeColor = Color.Black;
                    b.RoundStyle = RoundStyle.RoundOuter;
                    plClsSmall.Controls.Add(b);
                }
            }
            else
            {
                return false;
            }
            if (Global.GParam.IsDisplayCXItem)
            {
                // The panel keeps every button made above; only the page size used when loading
                // small classes drops by one.
                _smallClsNum = _smallClsNum - 1;//0 助记码占第一位
            }
                return true;
        }
        /// <summary>
        /// 处理商品按钮
        /// </summary>
        private bool InitTouchScreenForItem()
        {
            // Columns and rows that fit the panel; the leftover space is split on both sides to
            // center the grid, e.g. 530 wide with 90+10 per button gives 5 columns and 15 pixels
            // each side.
            _xItemNum = plItem.Width / (_myButtonSize.Width + _spaceItemLen);
            _yItemNum = plItem.Height / (_myButtonSize.Height + _spaceItemLen);

            int wRemain = (plItem.Width - (_myButtonSize.Width + _spaceItemLen) * _xItemNum) / 2;
            int hRemain = (plItem.Height - (_myButtonSize.Height + _spaceItemLen) * _yItemNum) / 2;

            if (_xItemNum > 0 || _yItemNum > 0)
            {
                plItem.Controls.Clear();
                for (int i = 0; i < _yItemNum; i++)
                {
                    for (int j = 0; j < _xItemNum; j++)
                    {
                        ButtonForPos b = new ButtonForPos();
                        b.Location = new Point(_spaceItemLen / 2 + wRemain + _myButtonSize.Width * j + _spaceItemLen * j, _spaceItemLen / 2 + hRemain + _myButtonSize.Height * i + _spaceItemLen * i);
                        b.Width = _myButtonSize.Width;
                        b.Height = _myButtonSize.Height;
                        b.MyFont = this._myButtonFont;
                        b.MyForeColor = _itemFontColor;
                        b.Text = "商品" + i.ToString() + "_" + j.ToString();
                        b.Click += btnTouchScreenForItem_Click;
                        b.BeginColor = _itemBeginColor;
                        b.BaseColor = _itemEndColor;
                        b.DisplayStyle = DisplayStyle.MoneyKey;
                        b.Visible = false;
                        // The bottom-right cell is the visible ">" next-page button tagged
                        // "right", which is why LoadItem puts one item fewer than the grid holds
                        // on each page.
                        if (i == (_yItemNum - 1) && j == (_xItemNum - 1))
                        {
                            b.IsDirection = true;
                            b.Visible = true;
                            b.MyText = ">";
                            b.Tag = "right";
                        }
                        plItem.Controls.Add(b);
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 热门商品按钮
        /// </summary>
        private bool InitTouchScreenForItemPredict()
        {
            // Columns come from `_keyBoardWidth` rather than the panel's width, and the grid is
            // offset by 4 pixels instead of centered.
            _xItemPredictNum = (int)_keyBoardWidth / (_myPredictButtonSize.Width + _spacePredictItemLen);
            _yItemPredictNum = plItemPredict.Height / (_myPredictButtonSize.Height + _spacePredictItemLen);

            if (_xItemPredictNum > 0 || _yItemPredictNum > 0)
            {
                plItemPredict.Controls.Clear();
                for (int i = 0; i < _yItemPredictNum; i++)
                {
                    for (int j = 0; j < _xItemPredictNum; j++)
                    {
                        ButtonForPos b = new ButtonForPos();
                        b.Location = new Point(_spacePredictItemLen / 2 + 4 + _myPredictButtonSize.Width * j + _spacePredictItemLen * j, _spacePredictItemLen / 2 + _myPredictButtonSize.Height * i + 4 + _spacePredictItemLen * i);
                        b.Width = _myPredictButtonSize.Width;
                        b.Height = _myPredictButtonSize.Height;
                        b.MyFont = this._myButtonFont;
                        b.MyForeColor = _itemFontColor;
                        b.Text = "商品" + i.ToString() + "_" + j.ToString();
                        b.Click += btnTouchScreenForItem_Click;
                        b.BaseColor = _itemEndColor;
                        b.BeginColor = _itemBeginColor;
                        b.DisplayStyle = DisplayStyle.MoneyKey;
                        b.Visible = false;
                        // The last cell is marked as the ">" direction button but, unlike the item
                        // grid, stays hidden.
                        if (i == (_yItemPredictNum - 1) && j == (_xItemPredictNum - 1))
                        {
                            b.IsDirection = true; 
                            b.MyText = ">";
                            b.Tag = "right";
                        }
                        plItemPredict.Controls.Add(b);
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 加载大类小类商品数据
        /// <summary>
        ///根据按钮分页方式加载一级小类
        /// </summary>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">每页显示条目</param>
        private void LoadBigCls(int pageIndex, int pageSize)
        {
            object totalCounts = 0;
            DataTable dt = _touchScreenBll.GetItemClsPage("", "", pageIndex, pageSize, false, "ClsBig", ref totalCounts);
            // The total is read only when the first page is requested, so `_bigClsCount` keeps its
            // value while paging.
            if (pageIndex <= 0)
            {
                _bigClsCount = totalCounts.TryInt();
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                //加载一级小类列表
                SetTouchScreen(plClsBig, dt, "item_clsno", "item_clsname");
                // The first button's Tag holds the class number that opens the next level; an
                // empty Tag stops the cascade.
                if (plClsBig.Controls.Count <= 0) return;
                //设置第一个按钮为一级小类的第一个按钮
                ButtonForPos sender = plClsBig.Controls[0] as ButtonForPos;
                string keyWord = sender.Tag.ToString().Trim();
                if (string.IsNullOrEmpty(keyWord)) return;
                _curClsPageIndex = 0;
                // Storing the chosen class in plClsSmall.Tag is what later lets ItemPage run.
                plClsSmall.Tag = keyWord;
                LoadSmallCls(keyWord, _curClsPageIndex, _smallClsNum);
            }
        }

        /// <summary>
        /// 加载二级小类
        /// </summary>
        /// <param name="btnKeyWord">二级小类识别码（最大按钮标签值）</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">每页显示条数</param>
        private void LoadSmallCls(string btnKeyWord, int pageIndex, int pageSize)
        {
            // Returns without loading when the keyword is blank.
            if (string.IsNullOrEmpty(btnKeyWord.Trim())) return;
            object totalCounts = 0;
            DataTable dt = _touchScreenBll.GetItemClsPage("", btnKeyWord, pageIndex, pageSize, false, "ClsSmall", ref totalCounts);
            if (pageIndex <= 0)
            {
                // As with big classes, `_clsCount` is refreshed only on the first page.
                _clsCount = totalCounts.TryInt();
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                //加载二级小类列表
                SetTouchScreen(plClsSmall, dt, "item_clsno", "item_clsname");
                if (plClsSmall.Controls.Count <= 0) return;
                //设置第一个按钮为二级小类的第一个按钮
                ButtonForPos sender = plClsSmall.Controls[0] as ButtonForPos;
                string keyWord = sender.Tag.ToString().Trim();
                if (string.IsNullOrEmpty(keyWord)) return;
                _curItemPageIndex = 0;
                // The chosen small class is kept in plItem.Tag, and its first item page is loaded
                // into the item grid.
                plItem.Tag = keyWord;
                LoadItem(keyWord, _curItemPageIndex, _xItemNum, _yItemNum, false);
            }
        }
        /// <summary>
        /// 加载商品
        /// </summary>
        /// <param name="btnKeyWord">二级小类识别码（最大按钮标签值）</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="xItem">一行显示几个商品</param>
        /// <param name="yItem">一列显示几个商品</param>
        /// <param name="isKeyBoardItme"></param>
        internal void LoadItem(string btnKeyWord, int pageIndex, int xItem, int yItem, bool isKeyBoardItme, DataTable itemDt = null)
        {
            // Loading needs either a class keyword or a ready table from the caller.
            if (string.IsNullOrEmpty(btnKeyWord.Trim()) && itemDt == null) return;
            object totalCounts = 0;
            int pageSize = 0;
            // Page 0 holds one item fewer than the grid, later pages two fewer; a 4 by 3 grid
            // shows 11 items first and 10 afterwards.
            if (pageIndex == 0)
            {
                pageSize = xItem * yItem - 1;
            }
            else
            {
                pageSize = xItem * yItem - 2;
            }

            if (pageSize <= 0) return;

            int flowNo = 0;
            // Start row of the page: 0 for page 0, otherwise pageIndex*pageSize+1, so with the 4
            // by 3 grid page 1 starts at 11 and page 2 at 21, following on from the 11 and 10
            // shown before.
            if (pageIndex == 0)
                flowNo = pageIndex * pageSize;
            else
                flowNo = pageIndex * pageSize + 1;

            // "Hot" selects the best-seller query; any other keyword is treated as a class.
            string itemType = btnKeyWord.Equals("Hot") ? "Hot" : "Item";

            if (itemDt == null)
            {
                // While PanelAbcKey is visible, items come from FilterRemItemData and are paged in
                // memory; the total is the full row count, and if the page is empty the full table
                // is kept.
                if (PanelAbcKey != null && PanelAbcKey.Visible)
                {
                    itemDt = _operBll.FilterRemItemData();
                    totalCounts = itemDt.Rows.Count;
                    var itemDts = itemDt.Rows.OfType<DataRow>().Skip(flowNo).Take(pageSize).ToList();

                    if (itemDts.Count > 0)
                        itemDt = itemDts.CopyToDataTable();
                }
                else
                    itemDt = _touchScreenBll.GetItemClsPage(Global.GSale.BranchNo, btnKeyWord, pageIndex, pageSize, Global.GParam.ItemSortByName, itemType, ref totalCounts);//公共接口
            }
            else
            {
                // A table supplied by the caller is used as given, and its row count becomes the
                // total.
                totalCounts = itemDt.Rows.Count;
            }

            // Best-seller loads fill plItemPredict and track `_itemPredictCount`; other loads fill
            // plItem and track `_itemCount`, both refreshed only on the first page.
            if (isKeyBoardItme)
            {
                if (pageIndex <= 0)
                {
                    _itemPredictCount = totalCounts.TryInt();
                }
                if (itemDt == null || itemDt.Rows.Count == 0)
                {
                    //设置封面显示 “畅销商品”
                    if (pageIndex <= 0)
                    {
                        // An empty first page replaces the predict buttons with a "best-selling
                        // items" placeholder label and a tooltip pointing to the cashier settings;
                        // an empty later page still goes on to SetTouchScreenForItem.
                        plItemPredict.Controls.Clear();
                        Label lb = new Label();
                        lb.Text = "畅销商品";
                        lb.Dock = DockStyle.Fill;
                        lb.Font = new Font("宋体", 20f, System.Drawing.FontStyle.Bold);
                        lb.ForeColor = Color.FromArgb(222, 222, 222);
                        lb.TextAlign = ContentAlignment.MiddleCenter;
                        ToolTip tip = new ToolTip();
                        tip.ToolTipIcon = ToolTipIcon.Info;
                        tip.SetToolTip(lb, "在收银设置中可设置畅销商品！");
                        plItemPredict.Controls.Add(lb);
                        return;
                    }   
                }
                    SetTouchScreenForItem(plItemPredict, itemDt, "item_no", "item_name", pageIndex, pageSize, _itemPredictCount);
            }
            else
            {
                if (pageIndex <= 0)
                {
                    _itemCount = totalCounts.TryInt();
                }
                SetTouchScreenForItem(plItem, itemDt, "item_no", "item_name", pageIndex, pageSize, _itemCount);
            }
        }
        /// <summary>
        /// 商品上下页处理
        /// </summary>
        /// <param name="isNextPage">true为下一页，false为上一页</param>
        /// <param name="isFirst">是否是第一页</param>
        /// <returns>返回真表示正常点击了上下页按钮，返回假表示不能点击上下页按钮</returns>
        internal bool ItemPage(bool isNextPage, bool isFirst, DataTable dt)
        {
            // Paging needs a small class chosen, which LoadBigCls records in plClsSmall.Tag.
            if (plClsSmall.Tag == null) return false;
            if (!isFirst)
            {
                if (isNextPage)
                {
                    // A next page exists while (index+1)*pageSize stays below the total; with a 4
                    // by 3 grid and 25 items, pages 1 and 2 open (11 and 22) but a fourth is
                    // refused at 33.
                    int pageSize = _xItemNum * _yItemNum - 1;
                    if ((_curItemPageIndex + 1) * pageSize >= _itemCount)
                    {
                        return false;
                    }
                    else
                    {
                        _curItemPageIndex = _curItemPageIndex + 1;
                    }
                }
                else
                {
                    if (_curItemPageIndex == 0)
                    {
                        return false;
                    }
                    else
                    {
                        _curItemPageIndex = _curItemPageIndex - 1;
                    }
                }
            }
            else
            {
                // Starting over clears the count and returns to page 0.
                _itemCount = 0;
                _curItemPageIndex = 0;
            }
            this.Cursor = Cursors.WaitCursor;
            try
            {
                int pageSize = 0;
                if (_curItemPageIndex == 0)
                {
                    pageSize = _xItemNum * _yItemNum - 1;
                }
                else
                {
                    pageSize = _xItemNum * _yItemNum - 2;
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // The caller's table is drawn at the current page index against the stored item total.
            SetTouchScreenForItem(plItem, dt, "item_no", "item_name", _curItemPageIndex, _xItemNum * _yItemNum, _itemCount);
            return true;
        }
        #endregion
    }
}
