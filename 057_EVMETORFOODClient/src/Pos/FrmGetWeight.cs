/*
 * Runs a weighing dialog for one sale line: a timer polls the configured scale and shows tare, net
 * weight and amount, then leaves the accepted net weight in ItemWeight for the caller. Each tick
 * picks one reader by GParam.DefaultScalesType. A reader either calls a vendor scale library
 * directly or copies the readings already shown on the main form. Every reader writes the labels,
 * ItemWeight and the _WD/_LW/_PZ flags, then refreshes the three indicator panels, whose Paint
 * handlers draw a red or white dot from those flags. OK closes only when the weight parses, the
 * stable flag is "1" and the weight is positive; Cancel clears ItemWeight. The zero, tare and
 * clear-tare buttons send a command for the configured scale type, or call a method by reflection
 * on the main form's balance object when no PC scale type is set.
 */
using System;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using EVMETOR.FOOD.Base;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Balance;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    public partial class FrmGetWeight : Form
    {
        /// <summary>
        /// Stable flag read by plWd_Paint and by btnOk_Click; it starts as "1", so until the first
        /// reading overwrites it the dot is red and OK's stability check already passes.
        /// </summary>
        public string _WD = "1";
        /// <summary>
        /// Zero and tare flags, drawn by plLw_Paint and plPz_Paint; "1" draws a red dot, any other
        /// value draws a white one.
        /// </summary>
        public string _LW = "0";
        public string _PZ = "0";
        /// <summary>
        /// Last tare and net strings, which persist between ticks: readers that fail leave them
        /// unchanged, and the Dibal zero and clear-tare checks compare against them.
        /// </summary>
        public string tare = "0.000";//皮重数据
        public string net = "0.000";//净重数据
        ItemBll _itemBll = new ItemBll();

        /// <summary>
        /// Result for the caller: the net weight text from the latest reading, or "" after Cancel.
        /// </summary>
        public string ItemWeight = "";

        /// <summary>
        /// Sale line that supplies the item name, the unit price used for every amount, and
        /// measure_flag, which gates polling.
        /// </summary>
        t_rm_saleflow _salelfow;
        /// <summary>
        /// Main form whose net, tare and status values the mirror readers copy, and whose
        /// BalanceFather is used for zero and tare when no PC scale type is set.
        /// </summary>
        FrmMain _frmMain;

        public FrmGetWeight(t_rm_saleflow salelfow, FrmMain frmMain)
        {
            CheckForIllegalCrossThreadCalls = false;

            InitializeComponent();
            _salelfow = salelfow;
            _frmMain = frmMain;
            this.Text = AppInfo.AppName;
            this.StartPosition = FormStartPosition.CenterScreen;
            // Overrides the 150 ms interval set in InitializeComponent with the configured refresh
            // time.
            this.timerIsmart.Interval = GParam.FreshTime;
            this.timerIsmart.Enabled = true;
            // An uninitialised BX_C102 scale gets no polling, and ItemWeight is set to "0.000".
            // Pressing OK then parses 0, passes the initial stable flag and stops at the
            // zero-weight message.
            if (BalanceFatory.Balance == BalanceType.称重BX_C102 && !BizerXC100Scale.IsInit)
            {
                this.timerIsmart.Enabled = false;
                ItemWeight = "0.000";
            }
        }

        private void FrmGetWeight_Load(object sender, EventArgs e)
        {
            lbItemName.Text = _salelfow.item_name;
            lbPrice.Text = _salelfow.sale_price.ToString(GParam.FormatPrice);

            // The readers in this form double raw kilogram values when IsQtyMultiply is set, so
            // the net and tare captions switch to jin (1 kg = 2 jin).
            if (GParam.IsQtyMultiply)
            {
                label3.Text = label3.Text.Replace("Kg", "斤");
                label5.Text = label5.Text.Replace("Kg", "斤");
            }
            //当标签秤不支持稳定、零位、负重检测功能时，隐藏相关状态指示灯
            if (GParam.DefaultScalesType == PCScalesTypeEnum.None)
            {
                // With no PC scale type there is no scale status to show, so the three dots and
                // their captions label14, label15 and label18 are hidden.
                plPz.Visible = false;
                plWd.Visible = false;
                plLw.Visible = false;
                label14.Visible = false;
                label15.Visible = false;
                label18.Visible = false;
            }
            else
            {
                plPz.Visible = true;
                plWd.Visible = true;
                plLw.Visible = true;
                label14.Visible = true;
                label15.Visible = true;
                label18.Visible = true;
            }
        }

        /// <summary>
        /// Draws the stable indicator; plLw_Paint and plPz_Paint repeat the same drawing for the
        /// other two flags.
        /// </summary>
        private void plWd_Paint(object sender, PaintEventArgs e)
        {
            // An 11-pixel circle at offset 7 sits centred in the 25-pixel panel (7 + 11 + 7 = 25).
            Rectangle r = new Rectangle(7, 7, 11, 11);
            Pen p = new Pen(Color.Black);
            SolidBrush b = null;
            if (this._WD == "1")
            {
                b = new SolidBrush(Color.Red);
            }
            else
            {
                b = new SolidBrush(Color.White);
            }
            e.Graphics.FillEllipse(b, r);
            e.Graphics.DrawEllipse(p, r);
            b.Dispose();
            p.Dispose();
        }

        private void plLw_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = new Rectangle(7, 7, 11, 11);
            Pen p = new Pen(Color.Black);
            SolidBrush b = null;
            if (this._LW == "1")
            {
                b = new SolidBrush(Color.Red);
            }
            else
            {
                b = new SolidBrush(Color.White);
            }
            e.Graphics.FillEllipse(b, r);
            e.Graphics.DrawEllipse(p, r);
            b.Dispose();
            p.Dispose();
        }

        private void plPz_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = new Rectangle(7, 7, 11, 11);
            Pen p = new Pen(Color.Black);
            SolidBrush b = null;
            if (this._PZ == "1")
            {
                b = new SolidBrush(Color.Red);
            }
            else
            {
                b = new SolidBrush(Color.White);
            }
            e.Graphics.FillEllipse(b, r);
            e.Graphics.DrawEllipse(p, r);
            b.Dispose();
            p.Dispose();
        }


        /// <summary>
        /// Polling step: nothing happens unless the balance is open and the sale line is a weighed
        /// item (measure_flag 1).
        /// </summary>
        private void timer_ismart_Tick(object sender, EventArgs e)
        {
            if (!BalanceFatory.IsOpen || _salelfow.measure_flag != 1)
            {
                return;
            }
            // The scale API mode takes precedence over the scale type and only copies the main
            // form's values.
            if (GParam.IsUseScaleAPI)
            {
                GetPCScaleAPI();
                return;
            }

            try
            {
                // Scale types that share no case below fall through without updating anything;
                // several types share GetBizScale, which copies the main form's values.
                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.XK3190_A15:
                    case PCScalesTypeEnum.MAX_A15:
                        GetXK3190_A15();
                        break;

                    case PCScalesTypeEnum.TldISmart:
                        GetTldISmart();
                        break;
                    case PCScalesTypeEnum.DigiDS782:
                        GetDigi5800();
                        break;
                    case PCScalesTypeEnum.AcsL:
                        GetACS_L();
                        break;
                    case PCScalesTypeEnum.DibalCS:
                        GetDibalCS1100();
                        break;
                    case PCScalesTypeEnum.BizerXC100:
                        GetBizScale();
                        break;
                    case PCScalesTypeEnum.ZKYT:
                    case PCScalesTypeEnum.ACS_AIWA:
                    case PCScalesTypeEnum.MSLP:
                    case PCScalesTypeEnum.MSLP_YD200B:
                        GetBizScale();
                        break;
                    case PCScalesTypeEnum.None:
                        GetDefaultNONE();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The timer stays off while the message box is open, so further ticks cannot raise
                // stacked boxes for a repeating error; it resumes once the box is dismissed.
                timerIsmart.Enabled = false;
                MessageBox.Show(ex.Message);
                timerIsmart.Enabled = true;
            }
        }

        /// <summary>
        /// Copies the main form's net weight and stable flag. Tare is fixed at "0.000" and the zero
        /// and tare dots are forced off.
        /// </summary>
        private void GetXK3190_A15()
        {
            decimal ls_qtyzero = 0.000m;
            _WD = _frmMain._WD;
            _LW = "0";
            _PZ = "0";


            lbTare.Text = "0.000";
            if (GParam.IsQtyMultiply)
            {
                ls_qtyzero *= 2;
            }

            lbNet.Text = _frmMain.lbNet.Text;
            // The amount is the parsed net times the sale price, for example 1.250 × 12.00 =
            // 15.000 before formatting with FormatMoney.
            lbAmt.Text = (_frmMain.lbNet.Text.TryDec() * _salelfow.sale_price).ToString(GParam.FormatMoney);
            ItemWeight = _frmMain.lbNet.Text.TryDec().ToString(GParam.FormatQty);

            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Copies every value from the main form, including tare and all three flags, then
        /// recomputes the amount from the main form's net text.
        /// </summary>
        private void GetPCScaleAPI()
        {
            decimal ls_qtyzero = 0.000m;

            _WD = _frmMain._WD;
            _LW = _frmMain._LW;
            _PZ = _frmMain._PZ;

            lbTare.Text = _frmMain.lbTare.Text;
            if (GParam.IsQtyMultiply)
            {
                ls_qtyzero *= 2;
            }

            lbNet.Text = _frmMain.lbNet.Text;
            lbAmt.Text = (_frmMain.lbNet.Text.TryDec() * _salelfow.sale_price).ToString(GParam.FormatMoney);
            ItemWeight = _frmMain.lbNet.Text.TryDec().ToString(GParam.FormatQty);

            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Same mirroring as GetXK3190_A15: the main form's net and stable flag, with tare and the
        /// zero and tare flags cleared.
        /// </summary>
        private void GetDefaultNONE()
        {
            decimal ls_qtyzero = 0.000m;
            _WD = _frmMain._WD;
            _LW = "0";
            _PZ = "0";


            lbTare.Text = "0.000";
            if (GParam.IsQtyMultiply)
            {
                ls_qtyzero *= 2;
            }

            lbNet.Text = _frmMain.lbNet.Text;
            lbAmt.Text = (_frmMain.lbNet.Text.TryDec() * _salelfow.sale_price).ToString(GParam.FormatMoney);
            ItemWeight = _frmMain.lbNet.Text.TryDec().ToString(GParam.FormatQty);

            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();


        }

        /// <summary>
        /// Reads the Digi scale buffer directly: one status byte, then a 7-byte ASCII net field and
        /// an 8-byte ASCII tare field. The software zero and tare held in GParam are then applied.
        /// </summary>
        private void GetDigi5800()
        {
            int li_ret = 0;

            // These locals hide the fields of the same name and are copied to them only at the
            // end, so on a failed read all three dots become white.
            string _WD = "0";
            string _LW = "0";
            string _PZ = "0";

            int i;
            byte[] buff = new byte[50];
            li_ret = DIGI5800.read_standard(buff);
            byte[] _net = new byte[7];
            byte[] _tare = new byte[8];
            // Net bytes come from buff[1] to buff[7] and tare bytes from buff[9] to buff[16];
            // buff[8] is skipped. The copies run before the return code is checked.
            for (i = 1; i <= 7; i++)//7位重量
            {
                _net[i - 1] = buff[i];
            }
            for (i = 1; i <= 8; i++)//8位皮重
            {
                _tare[i - 1] = buff[i + 8];
            }

            // 240 is the return value this form treats as success for every scale call.
            if (li_ret == 240)
            {
                try
                {
                    byte b = buff[0];//状态
                    if ((b & 0x01) == 1)
                    {
                        _WD = "1";
                    }
                    else
                    {
                        _WD = "0";
                    }
                    if ((b & 0x02) == 2)
                    {
                        _LW = "1";
                    }
                    else
                    {
                        _LW = "0";
                    }
                    if ((b & 0x04) == 4)
                    {
                        _PZ = "1";
                    }
                    else
                    {
                        _PZ = "0";
                    }
                    this.net = System.Text.Encoding.ASCII.GetString(_net);
                    // The doubled value is always computed but only replaces net when
                    // IsQtyMultiply is set.
                    decimal netDouble = this.net.TryDec() * new decimal(2);//乘2
                    if (GParam.IsQtyMultiply)
                    {
                        this.net = netDouble.ToString();
                    }
                    // Software zero and tare from FunKeyCLE and FunKeyAQP (DS982 mode) are
                    // subtracted here. For example, a raw 1.250 doubled to 2.500, with GlobalZero
                    // 0.1 and GlobalTare 0.2, gives 2.200.
                    this.net = (this.net.TryDec() - GParam.GlobalZero - GParam.GlobalTare).ToString();

                    tare = System.Text.Encoding.ASCII.GetString(_tare);
                    decimal tareDouble = tare.TryDec() * new decimal(2);//乘2
                    if (GParam.IsQtyMultiply)
                    {
                        tare = tareDouble.ToString();
                    }
                    // The shown tare includes the software tare, so the net and tare labels still
                    // reflect the same load.
                    tare = (tare.TryDec() + GParam.GlobalTare).ToString();
                    lbAmt.Text = (Convert.ToDecimal(net) * _salelfow.sale_price).ToString("##0.000");
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // A failed read shows zero weight; ItemWeight then becomes "0.000", and OK refuses
                // the sale.
                net = "0.000";
                tare = "0.000";
            }
            lbTare.Text = tare;
            lbNet.Text = net;

            ItemWeight = this.net;

            if (net == "┏━┓" || net == "┗━┛")
            {
                lbNet.ForeColor = Color.Red;
            }
            else
            {
                lbNet.ForeColor = Color.Blue;
            }
            // Publishing the flags before the Refresh calls makes the Paint handlers draw this
            // tick's state.
            this._WD = _WD;
            this._LW = _LW;
            this._PZ = _PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Reads the TLD iSmart scale directly. The status bits map to the stable, zero and tare
        /// flags; the net and tare text follow the status byte; -1 and -2 report overload and
        /// underload.
        /// </summary>
        private void GetTldISmart()
        {
            int li_ret = 0;

            string _WD = "0";
            string _LW = "0";
            string _PZ = "0";

            byte[] buff = new byte[32];
            li_ret = TLDISMART.read_standard_stdcall(buff);//读取标准重量
            if (li_ret == 240)
            {
                decimal output;
                byte b = buff[0];//状态
                if ((b & 0x01) == 1)
                {
                    _WD = "1";
                }
                else
                {
                    _WD = "0";
                }
                if ((b & 0x02) == 2)
                {
                    _LW = "1";
                }
                else
                {
                    _LW = "0";
                }
                if ((b & 0x04) == 4)
                {
                    _PZ = "1";
                }
                else
                {
                    _PZ = "0";
                }

                // Decoding starts after the status byte, so Substring(0, 7) covers buff[1] to
                // buff[7] and Substring(8, 7) covers buff[9] to buff[15].
                string data = Encoding.Default.GetString(buff, 1, buff.Length - 1);
                #region
                if (decimal.TryParse(data.Substring(0, 7), out output))//解析重量数据
                {
                    // The doubling is done on the parsed decimal before formatting, so 1.250 kg
                    // becomes 2.500 when formatted with FormatQty.
                    if (GParam.IsQtyMultiply)
                    {
                        output *= 2;
                    }
                    net = output.ToString(GParam.FormatQty);
                }
                else
                {
                    net = "0.000";
                }

                #endregion
                #region
                if (decimal.TryParse(data.Substring(8, 7), out output))//解析皮重数据
                {
                    if (GParam.IsQtyMultiply)
                    {
                        output *= 2;
                    }
                    tare = output.ToString(GParam.FormatQty);
                }
                else
                {
                    tare = "0.000";
                }
                #endregion

                // The amount is updated only on a successful read; on overload, underload or other
                // codes, lbAmt keeps its previous value.
                lbAmt.Text = (Convert.ToDecimal(net) * _salelfow.sale_price).ToString(GParam.FormatMoney);
            }
            else if (li_ret == -1)
            {
                // On overload or underload, tare keeps its last value and all three flags stay
                // "0". Because the marker text does not parse, OK refuses it with the
                // wait-for-stability message.
                net = "┏━┓";//超载
            }
            else if (li_ret == -2)
            {
                net = "┗━┛";//低载
            }

            // Other failure codes leave net and tare as they were on the previous tick, so the
            // display freezes on the last reading.
            lbTare.Text = tare;
            lbNet.Text = net;
            ItemWeight = net;

            if (net == "┏━┓" || net == "┗━┛")
            {
                lbNet.ForeColor = Color.Red;
            }
            else
            {
                lbNet.ForeColor = Color.Blue;
            }
            this._WD = _WD;
            this._LW = _LW;
            this._PZ = _PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Reads the ACS-L scale as comma-separated text: field 0 holds net after a three-character
        /// prefix, fields 1 to 3 hold status flags, and field 4 starts with the tare.
        /// </summary>
        private void GetACS_L()
        {
            int li_ret = 0;

            string _WD = "0";
            string _LW = "0";
            string _PZ = "0";
            string strR = string.Empty;
            li_ret = ACS_L.GetDataInfo("10", ref strR);
            #region 返回值处理
            if (li_ret == 240)
            {
                // Fields map in reverse order: field 3 to _WD, 2 to _LW and 1 to _PZ. For example,
                // "ABC1.250,1,0,1,0.200" gives net "1.250", _PZ "1", _LW "0", _WD "1" and tare
                // "0.200".
                _WD = strR.Split(',')[3];//密封状态
                _LW = strR.Split(',')[2];//零位平衡
                _PZ = strR.Split(',')[1];//稳定状态
                net = strR.Split(',')[0].Substring(3);
                tare = strR.Split(',')[4].Substring(0, 5);
                // Both values are doubled after parsing, so a tare of 0.200 becomes 0.400 when
                // formatted with FormatQty.
                if (GParam.IsQtyMultiply)
                {
                    net = (net.TryDec() * 2).ToString(GParam.FormatQty);
                    tare = (tare.TryDec() * 2).ToString(GParam.FormatQty);
                }
                lbAmt.Text = (Convert.ToDecimal(net) * _salelfow.sale_price).ToString(GParam.FormatMoney);
            }
            else
            {
                // On failure the flag locals stay "0" and the amount is not recalculated.
                net = "0.000";
                tare = "0.000";
            }
            lbNet.Text = net;
            lbTare.Text = tare;

            ItemWeight = net;

            // This check recolours the tare label rather than the net label.
            if (net == "┏━┓" || net == "┗━┛")
            {
                lbTare.ForeColor = Color.Red;
            }
            else
            {
                lbTare.ForeColor = Color.Blue;
            }
            this._WD = _WD;
            this._LW = _LW;
            this._PZ = _PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
            #endregion
        }

        /// <summary>
        /// Reads the Dibal scale as '#'-separated fields: a status, net in grams, then an optional
        /// stable flag and tare in grams. The zero dot is derived from net and tare rather than
        /// read.
        /// </summary>
        private void GetDibalCS1100()
        {
            int li_ret = 0;

            string _WD = "0";
            string _LW = "0";
            string _PZ = "0";

            string weightInfo = string.Empty;
            weightInfo = string.Empty;

            // weightInfo receives the reply text, and the return code decides whether it is
            // parsed.
            li_ret = DIBALCS1100N.SendMessage(DIBALCS1100N.GetWeightData, ref weightInfo);

            if (li_ret == 240)
            {
                int val;
                // For example, "1#1250#1#300" splits into four fields: net 1.250, _WD "1", tare
                // 0.300 and _PZ "1"; with IsQtyMultiply these become 2.500 and 0.600.
                string[] arrData = weightInfo.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                // A reply whose first field is not "1", or with fewer than two fields, changes
                // nothing: net, tare and the amount keep their last values.
                if (arrData.Length > 1 && "1".Equals(arrData[0]))
                {
                    if (arrData.Length > 2) _WD = arrData[2];
                    if (Int32.TryParse(arrData[1].ToString(), out val))
                    {
                        // Integer grams are divided by 1000 in double arithmetic, so 1250 becomes
                        // 1.25 before formatting.
                        double dval = val / 1000d;
                        if (GParam.IsQtyMultiply)
                        {
                            dval = dval * 2;
                        }
                        net = dval.ToString(GParam.FormatQty);
                    }
                    else
                    {
                        net = "0.000";
                    }
                    if (arrData.Length > 3 && Int32.TryParse(arrData[3], out val))
                    {
                        double dval = val / 1000d;
                        if (GParam.IsQtyMultiply)
                        {
                            dval = dval * 2;
                        }
                        tare = dval.ToString(GParam.FormatQty);
                        // The tare dot is derived: it is lit when the tare is above zero.
                        if (dval > 0)
                        {
                            _PZ = "1";
                        }
                        else
                        {
                            _PZ = "0";
                        }
                    }
                    else
                    {
                        tare = "0.000";
                    }
                    lbAmt.Text = (Convert.ToDecimal(net) * _salelfow.sale_price).ToString(GParam.FormatMoney);
                }
            }

            lbNet.Text = net;
            lbTare.Text = tare;

            ItemWeight = net;

            // The zero dot is lit when both values render as "0.000", or when the net is the exact
            // negative of a nonzero tare (net "-0.300", tare "0.300"), meaning only the tare is on
            // the scale. The string tests rely on FormatQty rendering zero as "0.000".
            if ((net == "0.000" && tare == "0.000") || ((-Convert.ToDecimal(net)) == Convert.ToDecimal(tare) && tare != "0.000"))
            {
                _LW = "1";
            }
            else
            {
                _LW = "0";
            }

            this._WD = _WD;
            this._LW = _LW;
            this._PZ = _PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Mirrors the main form's net, tare and all three flags for the scale types routed here,
        /// and computes the amount from the copied net.
        /// </summary>
        private void GetBizScale()
        {
            lbNet.Text = _frmMain.lbNet.Text;
            lbTare.Text = _frmMain.lbTare.Text;
            ItemWeight = lbNet.Text;
            lbAmt.Text = (ItemWeight.TryDec() * _salelfow.sale_price).ToString(GParam.FormatMoney);
            this._WD = _frmMain._WD;
            this._LW = _frmMain._LW;
            this._PZ = _frmMain._PZ;
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Accepts the weight only when ItemWeight parses, the stable flag is "1" and the value is
        /// positive; otherwise a message is shown and the dialog stays open.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal net = new decimal();
            // For example, "0.000" parses but stops at the zero message, "-0.200" stops at the
            // negative message, and an overload marker fails to parse and gets the
            // wait-for-stability message.
            if (decimal.TryParse(ItemWeight, out net) && this._WD == "1")
            {
                if (net > 0)
                {
                    // Polling stops before closing, so no tick can overwrite ItemWeight after it
                    // has been accepted.
                    timerIsmart.Enabled = false;
                    Close();
                }
                else
                {
                    if (net == 0)
                    {
                        ShowMessage("净重为零,不允许销售!");
                        return;
                    }
                    else
                    {
                        ShowMessage("净重为负数,不允许销售!");
                        return;
                    }
                }
            }
            else
            {
                ShowMessage("取重失败,请等待稳定后重试!");
                return;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Clearing the result lets the caller tell a cancel apart from an accepted weight.
            ItemWeight = "";
            Close();
        }

        private void btnQP_Click(object sender, EventArgs e)
        {
            // The 去皮 button sets the tare (FunKeyAQP), the 清皮 button clears it (FunKeyCLP), and
            // the 清零 button zeroes the scale (FunKeyCLE).
            FunKeyAQP();
        }

        private void btnQPP_Click(object sender, EventArgs e)
        {
            FunKeyCLP();
        }

        private void btnQL_Click(object sender, EventArgs e)
        {
            FunKeyCLE();
        }

        /// <summary>
        /// Each message replaces the previous one behind the fixed prompt prefix; nothing is
        /// appended.
        /// </summary>
        private void ShowMessage(string Message)
        {
            this.lbMessage.Text = "提示：" + Message;
        }

        /// <summary>
        /// Zeroes the scale. Nine PC scale types are handled by their own command, and any other
        /// configured type gets a not-supported message. With no PC scale type, the main form's
        /// balance object is used if it overrides SetZero.
        /// </summary>
        private void FunKeyCLE()
        {
            #region 清零
            if (GParam.DefaultScalesType != PCScalesTypeEnum.None)
            {
                if (GParam.DefaultScalesType != PCScalesTypeEnum.TldISmart &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.DigiDS782 &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.AcsL &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.DibalCS &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.BizerXC100 &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.ZKYT &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.ACS_AIWA &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.MSLP &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.MSLP_YD200B)
                {
                    string PCScale = "当前计价秤不支持清零功能!";
                    ShowMessage(PCScale);
                    return;
                }
                int li_ret = 0;
                string strR = string.Empty;

                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.TldISmart:
                        li_ret = TLDISMART.send_zero_stdcall();
                        break;
                    case PCScalesTypeEnum.DigiDS782:
                        // In DS982 mode the device is not commanded: the current reading is stored
                        // as GlobalZero (doubled when IsQtyMultiply is set), and GetDigi5800
                        // subtracts it from each later net.
                        if (!GParam.IsDS982)
                        {
                            li_ret = DIGI5800.send_zero();
                        }
                        else
                        {
                            decimal zero = 0.1m;
                            BalanceFatory.GetData(BalanceType.DIGI_DS982, ref zero);
                            if (GParam.IsQtyMultiply)
                            {
                                zero *= 2;
                            }
                            GParam.GlobalZero = zero;
                            li_ret = 240;
                        }
                        break;
                    case PCScalesTypeEnum.AcsL:
                        li_ret = ACS_L.GetDataInfo("12", ref strR);
                        break;
                    case PCScalesTypeEnum.DibalCS:
                        // Dibal zeroing is allowed only while the last reading showed no tare, as
                        // held in the tare field.
                        if (this.tare == "0.000")
                        {
                            li_ret = DIBALCS1100N.SendMessage(DIBALCS1100N.ZeroScale, ref strR);
                        }
                        else
                        {
                            this.ShowMessage("清零失败，请先清除皮重!");
                            return;
                        }
                        break;
                    // Calls that return no status code are treated as success by setting 240
                    // directly.
                    case PCScalesTypeEnum.BizerXC100:
                        BizerXC100Scale.ClearScale();
                        li_ret = 240;
                        break;
                    case PCScalesTypeEnum.ZKYT:
                        li_ret = ZKYT.send_zero();
                        break;
                    case PCScalesTypeEnum.ACS_AIWA:
                        li_ret = ZKYT_ACS_S313.send_zero();
                        break;
                    case PCScalesTypeEnum.MSLP:
                        MsScale.PutZero();
                        li_ret = 240;
                        break;
                    case PCScalesTypeEnum.MSLP_YD200B:
                        MsScale.PutZero();
                        li_ret = 240;
                        break;
                }

                // Any non-240 code is shown in front of the failure text so the device's error
                // value is visible.
                if (li_ret != 240)
                {
                    this.ShowMessage(System.Convert.ToString(li_ret) + " 清零失败!");
                    return;
                }
                this.ShowMessage("清零成功!");

            }
            else
            {
                if (GParam.DefaultScalesType == PCScalesTypeEnum.None && BalanceFatory.Balance != BalanceType.None)
                {
                    // GetMethod finds a public method by name on the runtime type of the main
                    // form's balance object.
                    System.Reflection.MethodInfo method = this._frmMain.BalanceFather.GetType().GetMethod("SetZero");
                    // If SetZero is declared only on BalanceBase, the balance subclass provides
                    // none of its own, and the scale is reported as unsupported.
                    if (method.DeclaringType.Equals(typeof(BalanceBase)))
                    {
                        string PCScale = "当前计价秤不支持清零功能!";
                        ShowMessage(PCScale);
                        return;
                    }
                    else
                    {
                        // The method is invoked without arguments, and its result is cast to bool
                        // to choose the message.
                        if ((bool)method.Invoke(this._frmMain.BalanceFather, null))
                        {
                            ShowMessage("清零成功！");
                        }
                        else
                        {
                            ShowMessage("清零失败！");
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Clears the tare for five supported PC scale types. With no PC scale type, it uses the
        /// balance object's ClearTare in the same reflection pattern as FunKeyCLE.
        /// </summary>
        private  void FunKeyCLP()
        {
            #region 清皮
            if (GParam.DefaultScalesType != PCScalesTypeEnum.None)
            {
                if (GParam.DefaultScalesType != PCScalesTypeEnum.TldISmart &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.DigiDS782 &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.AcsL &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.DibalCS &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.BizerXC100)
                {
                    string PCScale = "当前计价秤不支持去皮功能!";
                    ShowMessage(PCScale);
                    return;
                }
                int li_ret = 0;
                string strR = string.Empty;

                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.TldISmart:
                        StringBuilder outputStr = new StringBuilder(20);
                        li_ret = TLDISMART.clear_tare_stdcall(outputStr);
                        break;
                    case PCScalesTypeEnum.DigiDS782:
                        if (!GParam.IsDS982)
                        {
                            li_ret = DIGI5800.clear_tare();
                        }
                        else
                        {
                            // In DS982 mode the software tare is replaced with the fixed value 0.1
                            // rather than read from the device, and GetDigi5800 then applies it to
                            // later readings.
                            GParam.GlobalTare = 0.1m;
                            li_ret = 240;
                        }
                        break;
                    case PCScalesTypeEnum.AcsL:
                        li_ret = ACS_L.GetDataInfo("14", ref strR);
                        break;
                    case PCScalesTypeEnum.DibalCS:
                        // The Dibal tare is cleared only when the net equals minus a non-negative
                        // tare, i.e. the scale holds nothing but the tare. For example, net
                        // "-0.300" with tare "0.300" passes, while net "1.000" does not.
                        if ((-Convert.ToDecimal(net) == Convert.ToDecimal(tare)) && (Convert.ToDecimal(tare) >= Convert.ToDecimal(0)))
                        {
                            li_ret = DIBALCS1100N.SendMessage(DIBALCS1100N.RemoveTare, ref strR);
                        }
                        else
                        {
                            this.ShowMessage("清皮须移除秤上重物! ");
                            return;
                        }
                        break;
                    case PCScalesTypeEnum.BizerXC100:
                        BizerXC100Scale.ClearTare();
                        li_ret = 240;
                        break;
                }

                if (li_ret != 240)
                {
                    this.ShowMessage(System.Convert.ToString(li_ret) + " 清皮失败!");
                    return;
                }
                this.ShowMessage("清皮成功! ");
            }
            else
            {
                if (GParam.DefaultScalesType == PCScalesTypeEnum.None && BalanceFatory.Balance != BalanceType.None)
                {
                    System.Reflection.MethodInfo method = this._frmMain.BalanceFather.GetType().GetMethod("ClearTare");
                    if (method.DeclaringType.Equals(typeof(BalanceBase)))
                    {
                        string PCScale = "当前计价秤不支持清皮功能!";
                        ShowMessage(PCScale);
                        return;
                    }
                    else
                    {
                        if ((bool)method.Invoke(this._frmMain.BalanceFather, null))
                        {
                            ShowMessage("清皮成功！");
                        }
                        else
                        {
                            ShowMessage("清皮失败！");
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Sets the tare from the current load for five supported PC scale types. With no PC scale
        /// type, it uses the balance object's SetWeight through the same reflection check.
        /// </summary>
        private void FunKeyAQP()
        {
            #region 按键去皮
            if (GParam.DefaultScalesType != PCScalesTypeEnum.None)
            {
                if (GParam.DefaultScalesType != PCScalesTypeEnum.TldISmart &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.DigiDS782 &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.AcsL &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.DibalCS &&
                    GParam.DefaultScalesType != PCScalesTypeEnum.BizerXC100)
                {
                    string PCScale = "当前计价秤不支持按键去皮功能!";
                    ShowMessage(PCScale);
                    return;
                }
                int li_ret = 0;
                string strR = string.Empty;

                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.TldISmart:
                        StringBuilder outputStr = new StringBuilder(20);
                        li_ret = TLDISMART.set_tare_bykey_stdcall(outputStr);
                        break;
                    case PCScalesTypeEnum.DigiDS782:
                        if (!GParam.IsDS982)
                        {
                            li_ret = DIGI5800.send_tare("");
                        }
                        else
                        {
                            // In DS982 mode the current reading, doubled when IsQtyMultiply is
                            // set, becomes GlobalTare, which GetDigi5800 subtracts from net and
                            // adds to the shown tare.
                            decimal tare = 0.1m;
                            BalanceFatory.GetData(BalanceType.DIGI_DS982, ref tare);
                            if (GParam.IsQtyMultiply)
                            {
                                tare *= 2;
                            }
                            GParam.GlobalTare = tare;
                            li_ret = 240;
                        }
                        break;
                    case PCScalesTypeEnum.AcsL:
                        li_ret = ACS_L.GetDataInfo("11", ref strR);
                        break;
                    case PCScalesTypeEnum.DibalCS:
                        li_ret = DIBALCS1100N.SendMessage(DIBALCS1100N.TarePlate, ref strR);
                        break;
                    case PCScalesTypeEnum.BizerXC100:
                        BizerXC100Scale.SetTare();
                        li_ret = 240;
                        break;
                }
                if (li_ret != 240)
                {
                    this.ShowMessage(System.Convert.ToString(li_ret) + " 按键去皮失败!");
                    return;
                }
                this.ShowMessage("按键去皮成功！");
            }
            else
            {
                if (GParam.DefaultScalesType == PCScalesTypeEnum.None && BalanceFatory.Balance != BalanceType.None)
                {
                    System.Reflection.MethodInfo method = this._frmMain.BalanceFather.GetType().GetMethod("SetWeight");
                    if (method.DeclaringType.Equals(typeof(BalanceBase)))
                    {
                        string PCScale = "当前计价秤不支持按键去皮功能!";
                        ShowMessage(PCScale);
                        return;
                    }
                    else
                    {
                        if ((bool)method.Invoke(this._frmMain.BalanceFather, null))
                        {
                            ShowMessage("按键去皮成功！");
                        }
                        else
                        {
                            ShowMessage("按键去皮失败！");
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Sends a preset-tare request through the TLD iSmart library for any configured PC scale
        /// type other than None, and reports the return code.
        /// </summary>
        private void FunKeyYQP()
        {
            if (GParam.DefaultScalesType == PCScalesTypeEnum.None)
            {
                return;
            }
            int li_ret;
            string outp = "".PadLeft(20, ' ');
            StringBuilder outputStr = new StringBuilder(outp);
            // The builder is pre-filled with 20 spaces to give the library a 20-character buffer.
            li_ret = TLDISMART.send_pre_tare_stdcall(outputStr);
            if (li_ret != 240)
            {
                this.ShowMessage(System.Convert.ToString(li_ret) + " 预置去皮失败!");
                return;
            }
            this.ShowMessage("预置去皮成功! " + outp);
        }

        /// <summary>
        /// Stops polling however the form closes, so no tick reads the scale or the main form after
        /// the dialog is gone.
        /// </summary>
        private void FrmGetWeight_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.timerIsmart.Enabled = false;
        }
    }
}
