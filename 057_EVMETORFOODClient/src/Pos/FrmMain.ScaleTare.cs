/*
 * Polls several kinds of PC-connected weighing scales and shows their net and tare readings on the
 * sales form. It also computes the current line amount from the selected sale row, and copies the
 * readings into GWeight when PC-scale weighing is enabled. Each poll method writes the shared
 * fields net and tare and the three status strings _WD, _LW and _PZ, then repaints the three
 * status panels. A long-running listener loop reads from a factory-created balance object and
 * hands each reading to the UI thread through Invoke. The zero, clear-tare and key-tare buttons
 * try the scale API first, then a driver chosen by the configured scale type, then a method found
 * by reflection on the balance object. The same form part refreshes the pending micro-order count
 * on a timer, syncs the clock with the server and confirms checkout of micro-orders that are
 * already paid.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Data;
using System.Drawing;
using System.Media;
using System.Text;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Client.Pos.Commen;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device.Balance;

using EVMETOR.FOOD.Device.Printer;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    using SIWeighing = EVMETOR.Hardware.Balance.SIWeighing;
    using SerialPortFixer = EVMETOR.Hardware.Balance.SerialPortFixer;
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Reads one '#'-separated frame from the driver: field 0 must be "1", field 1 is net in
        /// thousandths, field 2 an optional flag and field 3 an optional tare in thousandths. For
        /// example "1#1250#0#300" gives net 1.250 and tare 0.300, or 2.500 and 0.600 when
        /// IsQtyMultiply is on.
        /// </summary>
        private void GetDibalCS1100()
        {

            int state = 0;
            String Scalestate = "0";
            String Weight = "0";
            String isZero = "0";
            string info = string.Empty;

            // A state other than SISMART_OK resets both readings to 0.000. An OK frame whose first
            // field isn't "1", or which has only one field, leaves net and tare at their previous
            // values.
            state = DIBALCS1100N.SendMessage(DIBALCS1100N.GetWeightData, ref info);

            if (state == SIWeighing.SISMART_OK)
            {
                // RemoveEmptyEntries drops empty fields, so a doubled '#' doesn't shift the field
                // indexes used below.
                string[] RetArray = info.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);

                if (RetArray.Length > 1 && "1".Equals(RetArray[0]))
                {
                    if (RetArray.Length > 2) Scalestate = RetArray[2];  //0 稳定 1 运动中 
                    int out_out = 0;
                    // A net field that isn't an integer shows 0.000 rather than keeping the old
                    // value.
                    if (int.TryParse(RetArray[1].ToString(), out out_out))
                    {
                        double out_outresult = out_out / 1000.0;

                        if (GParam.IsQtyMultiply)
                        {
                            out_outresult = out_outresult * 2;
                        }

                        // The "##0.000" format always gives three decimals and at least one
                        // integer digit, so 0.5 becomes "0.500".
                        net = out_outresult.ToString("##0.000");
                    }
                    else
                    {
                        net = "0.000";
                    }
                    // A missing or non-integer tare field resets tare to 0.000, even when net
                    // parsed.
                    if (RetArray.Length > 3 && int.TryParse(RetArray[3], out out_out))
                    {
                        double out_outresult = out_out / 1000.0;

                        if (GParam.IsQtyMultiply)
                        {
                            out_outresult = out_outresult * 2;
                        }

                        tare = out_outresult.ToString("##0.000");

                        // _PZ ends up "1" only when a positive tare was read; a zero or negative
                        // tare leaves "0".
                        if (out_outresult > 0)
                        {
                            isZero = "1";
                        }
                        else
                        {
                            isZero = "0";
                        }
                    }
                    else
                    {
                        tare = "0.000";
                    }
                }
            }
            else
            {
                net = "0.000";
                tare = "0.000";
            }
            lbNet.Text = net;
            lbTare.Text = tare;
            #region 计算小计
            // The subtotal multiplies net by the sale price of the row currently selected in the
            // binding source; with no current row the amount is 0.
            t_rm_saleflow dr_curSale = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = ((dr_curSale == null ? 0M : SIString.TryDec(net) * dr_curSale.sale_price)).ToString("##0.000");
            #endregion


            // The status is taken from the formatted strings. Only both being exactly "0.000"
            // gives "1"; a net of "-0.010" with tare "0.000" gives "0".
            if (net == "0.000" && tare == "0.000")
            {
                Scalestate = "1";  //0 稳定 1 运动中 
            }
            else
            {
                Scalestate = "0";  //0 稳定 1 运动中 
            }
            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCTareWeight = Convert.ToDecimal(tare);//获取PC电子秤的皮重
                GWeight.CurPCWeight = Convert.ToDecimal(net); //获取PC电子秤的重量
            }
            // Weight is never changed in this method, so _WD is always "0" after this poll.
            _WD = Weight;   //0 稳定 1 运动中 -1 超重
            _LW = Scalestate;   //0 稳定 1 运动中 -1 超重
            _PZ = isZero;   //0 稳定 1 运动中 -1 超重

            // Refresh repaints each panel at once instead of waiting for the next paint cycle.
            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Reads state, net and tare through the driver's static methods. State 0 sets stable, 3
        /// sets in motion, 4 sets Weight to "0", and any other code keeps the defaults Scalestate
        /// "0" and Weight "1".
        /// </summary>
        private void GetBizScale()
        {
            String Weight = "1";
            String Scalestate = "0";
            String isZero = "0";

            int state = BizerXC100Scale.GetState();
            switch (state)
            {
                case 0:
                    Scalestate = "0";  //0 稳定 1 运动中 
                    break;
                case 3:
                    Scalestate = "1";  //0 稳定 1 运动中 
                    break;
                case 4:
                    Weight = "0";    //0 稳定 1 运动中 -1 超重
                    break;
                default:
                    break;
            }
            net = BizerXC100Scale.GetWeight().ToString("##0.000");
            tare = BizerXC100Scale.GetTare().ToString("##0.000");
            // Any nonzero tare, negative included, sets _PZ to "1". The check runs before
            // doubling, which can't change a zero result.
            if (SIString.TryDec(tare) != 0)
            {
                isZero = "1";
            }

            // Doubling re-parses the formatted strings, so net "1.235" becomes "2.470".
            if (GParam.IsQtyMultiply)
            {
                net = (SIString.TryDec(net) * 2).ToString("##0.000");
                tare = (SIString.TryDec(tare) * 2).ToString("##0.000");
            }

            lbNet.Text = net;
            lbTare.Text = tare;
            #region 计算小计
            t_rm_saleflow dr_curSale = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = ((dr_curSale == null ? 0M : SIString.TryDec(net) * dr_curSale.sale_price)).ToString("##0.000");
            #endregion
            // Values go through SIString.TryDec here, not Convert.ToDecimal as in the other poll
            // methods.
            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCWeight = SIString.TryDec(net);   //获取PC电子秤的重量
                GWeight.CurPCTareWeight = SIString.TryDec(tare); //获取PC电子秤的皮重
            }
            _WD = Weight;   //0 稳定 1 运动中 -1 超重
            _LW = Scalestate;   //0 稳定 1 运动中 -1 超重
            _PZ = isZero;   //0 稳定 1 运动中 -1 超重

            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Fills a 32-byte buffer. Byte 0 carries status bits and the remaining 31 bytes carry text
        /// holding net and tare.
        /// </summary>
        private void GetZKYT()
        {
            Int32 out_state;
            String Scalestate = "0";
            String Weight = "0";
            String isZero = "0";

            byte[] rev_buf = new byte[32];
            // The configured scale type chooses between two drivers that share the read_standard,
            // send_zero and send_tare calls.
            if (GParam.DefaultScalesType == PCScalesTypeEnum.ZKYT_ACS_S313)
            {
                out_state = ZKYT_ACS_S313.read_standard(rev_buf);
            }
            else
            {
                out_state = ZKYT.read_standard(rev_buf);
            }

            if (out_state == SIWeighing.SISMART_OK)
            {
                byte bytestate = rev_buf[0];

                // Each bit is tested on its own, so one status byte can set all three flags. For
                // example 0x05 gives in motion, single range and zero shown.
                if ((bytestate & 0x01) == 0x01)//0x01:表示重量波动状态; 0：稳定
                {
                    Scalestate = "1";  //0 稳定 1 运动中 
                }
                else
                {
                    Scalestate = "0";  //0 稳定 1 运动中 
                }

                if ((bytestate & 0x02) == 0x02)//0:表示单刻度范围; 1:表示多刻度范围
                {
                    Weight = "1";
                }
                else
                {
                    Weight = "0";
                }
                if ((bytestate & 0x04) == 0x04)//0:表示零位不显示; 1:表示零位显示
                {
                    isZero = "1";
                }
                else
                {
                    isZero = "0";
                }

                // Net is the 7 characters at offset 0 of the decoded text and tare the 7 at offset
                // 8. The character at offset 7 is skipped. decimal.TryParse accepts leading
                // spaces, so "  1.250" reads as 1.250.
                string s = System.Text.Encoding.Default.GetString(rev_buf, 1, rev_buf.Length - 1);
                decimal dw;
                if (decimal.TryParse(s.Substring(0, 7), out dw))
                {
                    net = (dw).ToString("##0.000");
                }
                else { net = "0.000"; }
                if (decimal.TryParse(s.Substring(8, 7), out dw))
                {
                    tare = (dw).ToString("##0.000");
                }
                else { tare = "0.000"; }


            }
            else if (out_state == -1)
            {
                // Codes -1 and -2 replace net with a marker string and leave tare as it was. Any
                // other failure code keeps both previous values.
                net = "┏━┓";
            }
            else if (out_state == -2)
            {
                net = "┗━┛";
            }

            lbTare.Text = tare;
            lbNet.Text = net;
            #region 计算小计
            t_rm_saleflow dr_curSale = BindingSaleFlow.Current as t_rm_saleflow;
            lbSaleAmt.Text = ((dr_curSale == null ? 0M : SIString.TryDec(net) * dr_curSale.sale_price)).ToString("##0.000");
            #endregion
            // The labels turn red while net holds a marker and blue for any other value, so the
            // colour resets on the next good reading.
            if (net == "┏━┓" || net == "┗━┛")
            {
                lbTare.ForeColor = Color.Red;
                lbNet.ForeColor = Color.Red;
            }
            else
            {
                lbTare.ForeColor = Color.Blue;
                lbNet.ForeColor = Color.Blue;
            }
            if (GParam.IsPCSacleWeighing)
            {
                // Net may hold a marker string at this point, so it goes through SIString.TryDec.
                // Tare never holds a marker and goes through Convert.ToDecimal.
                GWeight.CurPCTareWeight = Convert.ToDecimal(tare); //获取PC电子秤的皮重
                GWeight.CurPCWeight = SIString.TryDec(net);   //获取PC电子秤的重量
            }
            // This method puts the motion flag in _WD and the range flag in _LW, the opposite
            // pairing from the two poll methods above.
            _WD = Scalestate;   //0 稳定 1 运动中 -1 超重
            _LW = Weight;   //0 稳定 1 运动中 -1 超重
            _PZ = isZero;   //0 稳定 1 运动中 -1 超重

            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
        }

        /// <summary>
        /// Loops until _isExit is set. It sleeps and calls Invoke, so it has to run on a worker
        /// thread, or the form's own thread would block. The port is opened on the first pass and
        /// again after any error. Each pass listens once, pushes the reading to the UI and waits
        /// 200 ms.
        /// </summary>
        private void GetVIVA()
        {
            _isExit = false;
            _isFinished = false;
            string ex = string.Empty;
            string retLine = string.Empty;
            string retPadLine = string.Empty;
            bool firstOpen = true;
            decimal value = (decimal)0.0;
            string ret = "";
            bool durableFlag = true;

            try
            {
                // A null from the factory throws into the outer catch. That catch shows the
                // message unless exiting and sets _isFinished.
                _father = BalanceFatory.GetBll(BalanceFatory.Balance);
                if (_father == null)
                {
                    ex = "没有对应的秤！";
                    throw new Exception(ex);
                }
                while (true)
                {
                    if (_isExit) { break; }
                    try
                    {
                        if (firstOpen)
                        {
                            if (BalanceFatory.Balance == BalanceType.SW800_813)
                            {
                                // The port fix-up runs before Open only for the one balance type
                                // tested here.
                                SerialPortFixer.Execute(BalanceFatory.PrinterPort);
                            }
                            // A failed Open returns at once, so neither Close nor the _isFinished
                            // assignment below runs.
                            if (!_father.Open(BalanceFatory.PrinterPort, BalanceFatory.BaudRate, BalanceFatory.Cparity, BalanceFatory.ByteSize, BalanceFatory.StopBits))
                            {
                                return;
                            }
                            if (BalanceFatory.Balance != BalanceType.JEKO || BalanceFatory.Balance != BalanceType.JADEVER || BalanceFatory.Balance != BalanceType.MTT)
                            {
                                System.Threading.Thread.Sleep(400);
                            }
                        }
                        // ListenData fills value, ret and durableFlag by reference. The same three
                        // variables are reused on every pass.
                        _father.ListenData(ref value, ref ret, ref durableFlag);
                        if (!_isExit)
                        {
                            // Invoke waits until the UI handler finishes, so readings are applied
                            // one at a time and in order. No update is posted once _isExit is set.
                            Invoke(new RefurbishToUI(GetVIVARefurbishToUI), value, ret, durableFlag);
                        }
                        System.Threading.Thread.Sleep(200);
                        firstOpen = false;
                    }
                    catch (Exception e)
                    {
                        // Any error during a pass sets _durableFlag and firstOpen, so the next
                        // pass calls Open again before listening.
                        _durableFlag = true;
                        if (!_isExit)
                        {
                            ShowMessage(e.Message);
                        }
                        firstOpen = true;
                        continue;
                    }
                }
                // Close is reached only when the loop breaks on _isExit. An early return or an
                // outer exception skips it.
                if (_father != null) { _father.Close(); }
                _isFinished = true;
            }
            catch (Exception e)
            {
                _durableFlag = true;
                if (!_isExit)
                {
                    ShowMessage(e.Message);
                }
                _isFinished = true;
            }
        }

        //用于更新重量控件的方法
        public void GetVIVARefurbishToUI(decimal value, string ret, bool durableFlag)
        {
            // Any ret other than the two listed values is shown as the message. For those two, the
            // message line is cleared only if it currently shows one of the three error texts
            // checked below.
            if (!ret.Equals("Over") && !ret.Equals("不完整数据")) //过载
            {
                ShowMessage(ret);
            }
            else
            {
                if (lbMessage.Text.Contains("未知数据") || lbMessage.Text.Contains("端口关闭") || lbMessage.Text.Contains("负载"))
                {
                    ShowMessage("");
                }
            }
            // The status is fixed at _WD "1" and _PZ "0". _LW becomes "1" only when the displayed
            // value is exactly zero.
            _WD = "1";
            _LW = "0";
            _PZ = "0";
            // Doubling happens before display, the subtotal and GWeight, so a reading of 0.750
            // shows 1.500 and the amount is 1.500 × price.
            if (GParam.IsQtyMultiply)
            {
                value = value * 2;
            }
            lbNet.Text = value.ToString("##0.000");
            if (value == 0)
            {
                _LW = "1";
            }


            plPz.Refresh();
            plWd.Refresh();
            plLw.Refresh();
            t_rm_saleflow dr_curSale = BindingSaleFlow.Current as t_rm_saleflow;
            // With no current sale row the amount shows 0.000 instead of a product.
            if (dr_curSale != null)
            {
                lbSaleAmt.Text = (value * dr_curSale.sale_price).ToString("##0.000");
            }
            else
            {
                lbSaleAmt.Text = "0.000";
            }

            if (GParam.IsPCSacleWeighing)
            {
                GWeight.CurPCWeight = value;
            }
            if (GParam.IsQtyMultiply)
            {
                value = value / 2.0M;
            }

            // The listener's flag is stored last, after every UI update for this reading.
            _durableFlag = durableFlag;
        }
        #region


        /// <summary>
        /// Zeroing tries three paths in order. With IsUseScaleAPI the API result decides: 0
        /// succeeded, 1 failed, anything else means unsupported. Otherwise every scale type but the
        /// one excluded at the next check uses a device driver. That excluded type falls through to
        /// the reflection path.
        /// </summary>
        private void btnQL_Click(object sender, EventArgs e)
        {




            if (GParam.IsUseScaleAPI)
            {
                int out_Rst = GDevice.EvmetorBalanceFactory.SetZero();
                if (out_Rst == 0)
                {
                    ShowMessage("清零成功!");
                    return;
                }
                if (out_Rst == 1)
                {
                    ShowMessage("清零失败!");
                    return;
                }

                ShowMessage("此PC秤暂时不支持清零!");

                return;
            }

            if (GParam.DefaultScalesType != PCScalesTypeEnum.EVMETOR_SW800_1003) //如果秤类型选择为 天禹、耀华、SDCS钻科
            {
                // Types outside this list get an unsupported message before any device call. The
                // switch below covers exactly this list, so retInt is always set by a case.
                if (GParam.DefaultScalesType != PCScalesTypeEnum.锦和TLDISMART && GParam.DefaultScalesType != PCScalesTypeEnum.大华DIGI5800 && GParam.DefaultScalesType != PCScalesTypeEnum.ACS_L && GParam.DefaultScalesType != PCScalesTypeEnum.迪贝尔DIBAL_CS1100 && GParam.DefaultScalesType != PCScalesTypeEnum.Maurer && GParam.DefaultScalesType != PCScalesTypeEnum.ZKYT && GParam.DefaultScalesType != PCScalesTypeEnum.ZKYT_ACS_S313 && GParam.DefaultScalesType != PCScalesTypeEnum.美盛称 && GParam.DefaultScalesType != PCScalesTypeEnum.大华DW_B30KG)
                {
                    string msg_tmp = "当前计价秤不支持清零功能!";

                    ShowMessage(msg_tmp);

                    return;
                }
                int retInt = 0;
                string retString = string.Empty;

                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.锦和TLDISMART: //锦和
                        retInt = TLDISMART.send_zero_stdcall();
                        break;
                    case PCScalesTypeEnum.大华DIGI5800: //大华
                        if (!GParam.IsDS982)
                        {
                            retInt = DIGI5800.send_zero();
                        }
                        else
                        {
                            // In the alternate mode no zero command is sent. The current reading,
                            // doubled when IsQtyMultiply is on, is stored in GParam.GlobalZero,
                            // and 240 is used as the return code checked below.
                            decimal result_1 = 0.0M;
                            BalanceFatory.GetData(BalanceType.DA_HUA_DS_982XE, ref result_1);
                            if (GParam.IsQtyMultiply)
                            {
                                result_1 = result_1 * 2;
                            }
                            GParam.GlobalZero = result_1;
                            retInt = 240;
                        }
                        break;
                    case PCScalesTypeEnum.ACS_L: //杭州中迅
                        // Each button sends this driver a different command code: "12" to zero,
                        // "14" to clear tare and "11" for key tare.
                        retInt = ACS_L.GetDataInfo("12", ref retString);
                        break;
                    case PCScalesTypeEnum.迪贝尔DIBAL_CS1100: //迪贝尔
                        // This branch zeroes only when the last polled tare string is exactly
                        // "0.000", so it depends on the poll method having run.
                        if (tare == "0.000")
                        {
                            retInt = DIBALCS1100N.SendMessage(DIBALCS1100N.ZeroScale, ref retString);
                        }
                        else
                        {
                            ShowMessage("清零失败，请先清除皮重!");
                            return;
                        }
                        break;
                    case PCScalesTypeEnum.Maurer:
                        // These branches ignore any driver result and set the fixed code 240 for
                        // the comparison below.
                        BizerXC100Scale.ClearScale();
                        retInt = 240;
                        break;
                    case PCScalesTypeEnum.ZKYT:
                        retInt = ZKYT.send_zero();
                        break;
                    case PCScalesTypeEnum.ZKYT_ACS_S313:
                        retInt = ZKYT_ACS_S313.send_zero();
                        break;
                    case PCScalesTypeEnum.美盛称:
                        MsScale.PutZero();
                        retInt = 240;
                        break;
                    case PCScalesTypeEnum.大华DW_B30KG:
                        MsScale.PutZero();
                        retInt = 240;
                        break;
                }

                // Every return code is compared with SIWeighing.SISMART_OK, and on a mismatch the
                // numeric code leads the failure message.
                if (retInt != SIWeighing.SISMART_OK)
                {
                    ShowMessage(Convert.ToString(retInt) + " 清零失败!");

                    return;
                }
                ShowMessage("清零成功!");

                return;
            }
            {//收银机称
                // The reflection path runs only for the generic electronic-scale type with a
                // balance type configured.
                if (GParam.DefaultScalesType == PCScalesTypeEnum.电子秤 && BalanceFatory.Balance != BalanceType.None)
                {
                    // GetMethod finds the public SetZero method on the runtime type. If its
                    // declaring type is still BalanceBase, the concrete balance didn't override it
                    // and the operation counts as unsupported.
                    System.Reflection.MethodInfo mi = BalanceFather.GetType().GetMethod("SetZero");
                    if (mi.DeclaringType.Equals(typeof(BalanceBase)))
                    {
                        string msg_tmp = "当前计价秤暂不支持清零功能!";

                        ShowMessage(msg_tmp);

                        return;
                    }
                    // The invoked method's return value is cast to bool and picks between the
                    // success and failure messages.
                    if ((bool)mi.Invoke(BalanceFather, null))
                        ShowMessage("清零成功！");
                    else
                        ShowMessage("清零失败！");
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Clearing tare follows the same three paths as zeroing, but the driver path allows only
        /// the five types listed and checked by the switch.
        /// </summary>
        private void btnQp_Click(object sender, EventArgs e)
        {
            if (GParam.IsUseScaleAPI)
            {
                int out_Rst = GDevice.EvmetorBalanceFactory.ClearTare();
                if (out_Rst == 0)
                {
                    ShowMessage("清皮成功!");
                    return;
                }
                if (out_Rst == 1)
                {
                    ShowMessage("清皮失败!");
                    return;
                }

                ShowMessage("此PC秤暂时不支持清皮!");

                return;
            }

            if (GParam.DefaultScalesType != PCScalesTypeEnum.EVMETOR_SW800_1003) //如果秤类型选择为 天禹、耀华、SDCS钻科
            {
                if (GParam.DefaultScalesType != PCScalesTypeEnum.锦和TLDISMART && GParam.DefaultScalesType != PCScalesTypeEnum.大华DIGI5800 && GParam.DefaultScalesType != PCScalesTypeEnum.ACS_L && GParam.DefaultScalesType != PCScalesTypeEnum.迪贝尔DIBAL_CS1100 && GParam.DefaultScalesType != PCScalesTypeEnum.Maurer)
                {
                    string msg_tmp = "当前计价秤不支持清皮功能!";

                    ShowMessage(msg_tmp);

                    return;
                }
                int retInt = 0;
                string retString = string.Empty;

                StringBuilder vStr = new StringBuilder(20);

                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.锦和TLDISMART: //锦和
                        retInt = TLDISMART.clear_tare_stdcall(vStr);
                        break;
                    case PCScalesTypeEnum.大华DIGI5800: //大华
                        if (!GParam.IsDS982)
                        {
                            retInt = DIGI5800.clear_tare();
                        }
                        else
                        {
                            // In the alternate mode clearing tare just resets GParam.GlobalTare to
                            // zero, with no device command.
                            GParam.GlobalTare = 0.0M;
                            retInt = 240;

                        }
                        break;
                    case PCScalesTypeEnum.ACS_L: //杭州中迅
                        retInt = ACS_L.GetDataInfo("14", ref retString);
                        break;
                    case PCScalesTypeEnum.迪贝尔DIBAL_CS1100: //迪贝尔
                        // Tare is cleared only when the platform is empty, meaning net is exactly
                        // minus tare and tare isn't negative. Tare 0.300 with net -0.300 passes,
                        // while net -0.290 is refused.
                        if (-Convert.ToDecimal(net) == Convert.ToDecimal(tare) && Convert.ToDecimal(tare) >= 0)
                        {
                            retInt = DIBALCS1100N.SendMessage(DIBALCS1100N.RemoveTare, ref retString);
                        }
                        else
                        {
                            ShowMessage("清皮须移除秤上重物! ");
                            return;
                        }
                        break;
                    case PCScalesTypeEnum.Maurer:
                        BizerXC100Scale.ClearTare();
                        retInt = 240;
                        break;
                }

                if (retInt != SIWeighing.SISMART_OK)
                {
                    ShowMessage(Convert.ToString(retInt) + " 清皮失败!");

                    return;
                }
                ShowMessage("清皮成功! ");
                return;
            }
            if (GParam.DefaultScalesType == PCScalesTypeEnum.电子秤 && BalanceFatory.Balance != BalanceType.None)
            {
                // Looks up "ClearTare" and uses the same override test as zeroing.
                System.Reflection.MethodInfo mi = BalanceFather.GetType().GetMethod("ClearTare");
                if (mi.DeclaringType.Equals(typeof(BalanceBase)))
                {
                    string msg_tmp = "当前计价秤暂不支持清皮功能!";

                    ShowMessage(msg_tmp);

                    return;
                }
                if ((bool)mi.Invoke(BalanceFather, null))
                    ShowMessage("清皮成功！");
                else
                    ShowMessage("清皮失败！");
            }
        }

        #endregion
        #region 按键去皮按钮
        /// <summary>
        /// Key tare follows the same three paths, and the driver path allows the seven types
        /// covered by the switch.
        /// </summary>
        private void btnAqp_Click(object sender, EventArgs e)
        {
            if (GParam.IsUseScaleAPI)
            {
                int out_Rst = GDevice.EvmetorBalanceFactory.SetTare();
                if (out_Rst == 0)
                {
                    ShowMessage("去皮成功!");
                    return;
                }
                if (out_Rst == 1)
                {
                    ShowMessage("去皮失败!");
                    return;
                }

                ShowMessage("此PC秤暂时不支持去皮!");

                return;
            }
            if (GParam.DefaultScalesType != PCScalesTypeEnum.EVMETOR_SW800_1003) //如果秤类型选择为 天禹、耀华、SDCS钻科
            {
                if (GParam.DefaultScalesType != PCScalesTypeEnum.锦和TLDISMART && GParam.DefaultScalesType != PCScalesTypeEnum.大华DIGI5800 && GParam.DefaultScalesType != PCScalesTypeEnum.ACS_L && GParam.DefaultScalesType != PCScalesTypeEnum.迪贝尔DIBAL_CS1100 && GParam.DefaultScalesType != PCScalesTypeEnum.Maurer && GParam.DefaultScalesType != PCScalesTypeEnum.ZKYT_ACS_S313 && GParam.DefaultScalesType != PCScalesTypeEnum.ZKYT)
                {
                    string msg_tmp = "当前计价秤不支持按键去皮功能!";

                    ShowMessage(msg_tmp);

                    return;
                }

                int retInt = 0;

                StringBuilder v_str = new StringBuilder(20);
                string retString = string.Empty;

                switch (GParam.DefaultScalesType)
                {
                    case PCScalesTypeEnum.锦和TLDISMART: //锦和
                        retInt = TLDISMART.set_tare_bykey_stdcall(v_str);
                        break;
                    case PCScalesTypeEnum.大华DIGI5800: //大华
                        if (!GParam.IsDS982)
                        {
                            retInt = DIGI5800.send_tare("");
                        }
                        else
                        {
                            decimal result_1 = 0.0M;
                            // In the alternate mode the current reading, doubled when
                            // IsQtyMultiply is on, becomes GParam.GlobalTare, and no device
                            // command is sent.
                            BalanceFatory.GetData(BalanceType.DA_HUA_DS_982XE, ref result_1);
                            if (GParam.IsQtyMultiply)
                            {
                                result_1 = result_1 * 2;
                            }
                            GParam.GlobalTare = result_1;
                            retInt = 240;
                        }
                        break;
                    case PCScalesTypeEnum.ACS_L: //杭州中迅
                        retInt = ACS_L.GetDataInfo("11", ref retString);
                        break;
                    case PCScalesTypeEnum.迪贝尔DIBAL_CS1100: //迪贝尔
                        retInt = DIBALCS1100N.SendMessage(DIBALCS1100N.TarePlate, ref retString);
                        break;
                    case PCScalesTypeEnum.Maurer:
                        BizerXC100Scale.SetTare();
                        retInt = 240;
                        break;
                    case PCScalesTypeEnum.ZKYT_ACS_S313:
                        // Both drivers get an empty StringBuilder as their argument.
                        retInt = ZKYT_ACS_S313.send_tare(new StringBuilder(""));
                        break;
                    case PCScalesTypeEnum.ZKYT:
                        retInt = ZKYT.send_tare(new StringBuilder(""));
                        break;
                }

                if (retInt != SIWeighing.SISMART_OK)
                {
                    ShowMessage(Convert.ToString(retInt) + " 按键去皮失败!");

                    return;
                }
                ShowMessage("按键去皮成功！");
                return;
            }
            if (GParam.DefaultScalesType == PCScalesTypeEnum.电子秤 && BalanceFatory.Balance != BalanceType.None)
            {
                // On the reflection path key tare maps to the balance's "SetWeight" method.
                System.Reflection.MethodInfo mi = BalanceFather.GetType().GetMethod("SetWeight");
                if (mi.DeclaringType.Equals(typeof(BalanceBase)))
                {
                    string msg_tmp = "当前计价秤暂不支持按键去皮功能!";

                    ShowMessage(msg_tmp);

                    return;
                }
                if ((bool)mi.Invoke(BalanceFather, null))
                    ShowMessage("按键去皮成功！");
                else
                    ShowMessage("按键去皮失败！");
            }

        }
        #endregion

        #region 微订单数据更新处理


        /// <summary>
        /// 在主界面上显示微订单数量
        /// </summary>
        /// <param name="_wddbll">微订单操作</param>
        public void displayWddNum(WddBll _wddbll)
        {
            try
            {
                // A call from any thread other than the form's re-enters itself through Invoke, so
                // every control access happens on the UI thread.
                if (InvokeRequired)
                    Invoke(new FlushWddNumHandle(displayWddNum), _wddbll);
                else
                {
                    // The button is hidden first and shown again only for a positive count. While
                    // disconnected from the server, n stays 0 and the button stays hidden.
                    btnWddNum.Visible = false;
                    int n = 0;

                    if (GConn.IsConnectServer)
                    {
                        // The "本门店" setting limits the count to AppInfo.BranchNo; any other
                        // setting passes string.Empty. Only the first cell of the first row is
                        // read.
                        DataTable dtNum = _wddbll.GetWddNumInfo(GParam.WddNumSet == "本门店" ? AppInfo.BranchNo : string.Empty);
                        if (dtNum != null && dtNum.Rows.Count > 0)
                        {
                            n = SIString.TryInt(dtNum.Rows[0][0]);
                        }
                    }

                    if (GParam.WddNumSet != "不显示" && n > 0)
                    {
                        btnWddNum.Visible = true;
                        btnWddNum.MyText = n.ToString();
                    }
                    // The sound needs Alert.wav in the startup folder and plays only when the
                    // count rises above wddNumPre. With wddNumPre at 2, a count of 3 plays and
                    // stores 3. A later drop to 1 keeps 3, so a return to 3 stays silent.
                    if (System.IO.File.Exists(Application.StartupPath + "\\Alert.wav"))
                    {
                        if (n > wddNumPre)
                        {
                            wddNumPre = n;
                            // If the sound isn't loaded yet, LoadAsync starts loading and this
                            // rise makes no sound.
                            if (wddNumSoundPlayer.IsLoadCompleted)
                                wddNumSoundPlayer.Play();
                            else
                                wddNumSoundPlayer.LoadAsync();
                        }
                        else
                            n = wddNumPre;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors, including server failures, are only logged, so the timer keeps running.
                GLog.WriteErrorLog(ex.Message);
            }
        }

        private void wddNumRefreshTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The timer is off while the refresh runs, so no new Elapsed event starts during it.
            // The next interval counts from the end of the refresh.
            wddNumRefreshTimer.Enabled = false;
            displayWddNum(new WddBll());
            wddNumRefreshTimer.Enabled = true;
        }

        #endregion


        /// <summary>
        /// 向服务器同步时间
        /// </summary>
        /// <returns></returns>
        private bool SetSysTime()
        {
            // Without a server connection it returns false without trying.
            if (EVMETOR.FOOD.Base.GConn.IsConnectServer)
            {
                // GetServerTime sits outside the try, so its exceptions reach the caller. Only a
                // failure to set the local clock shows a message.
                DateTime serverTime = EVMETOR.FOOD.BLL.GCommonBll.GetServerTime();
                try
                {
                    EVMETOR.Renbenor.Util.SIUpdateSysTime.SynchroTime(serverTime);
                    return true;
                }
                catch (Exception)
                {
                    ShowMessage("更改本地时间失败！");
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Handling DataError, even with an empty body, stops the grid from showing its default
        /// error dialog for bad cell values.
        /// </summary>
        private void GvSaleFlow_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// 处理付款完成的微订单数据
        /// </summary>
        /// <returns></returns>
        private bool ProcPaiedWxOrder()
        {
            // The download state is checked only when a sheet number is set and the server is
            // connected. State 0 lets checkout go on. States 1 and 2 show a message, and any other
            // nonzero state resets silently.
            if (!string.IsNullOrEmpty(this.WddSheetNo) && EVMETOR.FOOD.Base.GConn.IsConnectServer)
            {
                WddBll wbll = new WddBll();
                int downstate = wbll.GetWddDownladState(WddSheetNo);
                if (downstate != 0)
                {
                    if (downstate == 1)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("当前微订单已做过结算！");
                    }
                    if (downstate == 2)
                    {
                        EVMETOR.Renbenor.Common.MsgBox.Show("当前微订单已取消！");
                    }

                    // Every nonzero state resets the VIP state, clears the micro-order fields,
                    // refreshes the count, empties the sale list and returns false.
                    SetVipSaleState(false, new t_rm_vip_info());
                    SetScreenForVip();
                    this.PaiedByWx = false;
                    this.WddSheetNo = "";

                    this.displayWddNum(wbll);
                    _bindingSaleFlow.Clear();
                    return false;
                }
            }
            // For a paid order the cashier must confirm. No resets the same way but skips the
            // count refresh, and Yes, like an unpaid order, returns true.
            if (this.PaiedByWx)
            {
                string msg = "此微订单已支付，确认是否继续结算？" + Environment.NewLine +
                    "是：结算。" + Environment.NewLine +
                    "否：取消本单结算，进行其它操作。";

                DialogResult res = MsgBox.ShowYesNo(msg);
                if (res == DialogResult.No)
                {
                    SetVipSaleState(false, new t_rm_vip_info());
                    SetScreenForVip();
                    this.PaiedByWx = false;
                    this.WddSheetNo = "";
                    _bindingSaleFlow.Clear();
                    return false;
                }
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose, not from a
            // finalizer. Form then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
