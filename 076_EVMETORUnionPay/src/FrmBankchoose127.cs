/*
 * Collects a payment method and a card number in a small dialog; the caller reads the public
 * bankNo and cardNo fields once it closes. On load the first option is checked and ReadCard is
 * queued, which either opens a serial port or calls the library reader directly. Serial bytes
 * arrive on the port's event thread and gather in cardBuffer until a 0x00 byte. The finished
 * number is then marshalled to the UI thread, put in the text box and submitted as if Enter had
 * been pressed. Enter closes only when both values are present; Escape clears both and closes.
 */
using EVMETOR.UnionPay.WinCome;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public partial class FrmBankchoose127 : Form
    {
        /// <summary>
        /// "1" when the first option is checked on Enter, "2" for the second; empty after Escape or
        /// after the first box is unchecked.
        /// </summary>
        public string bankNo = string.Empty;
        /// <summary>
        /// Written on Enter from the trimmed text box, and also directly by the library read path
        /// through its out argument.
        /// </summary>
        public string cardNo = string.Empty;
        /// <summary>
        /// Re-entry guard: cleared while a key is handled and set back before each exit, so a
        /// KeyDown arriving meanwhile does nothing.
        /// </summary>
        private bool isCousme = true;
        SerialPort serialPort;
        /// <summary>
        /// Holds bytes across several DataReceived events until the terminator arrives; only
        /// SerialPort_DataReceived touches it.
        /// </summary>
        private readonly List<byte> cardBuffer = new List<byte>();

        public FrmBankchoose127()
        {
            InitializeComponent();
        }

        private void FrmBankchoose127_Load(object sender, EventArgs e)
        {
            ckbbank01.Checked = true;
            lbMessage.Items.Add("如未读到卡号,请手动输入!");
            BeginInvoke(new Action<string>(ReadCard), new object[] { "" });
        }

        private void ckbbank01_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking clears both result fields, so a later Enter with no box checked stops at
            // the missing-method message.
            if (ckbbank01.Checked)
                ckbbank02.Checked = false;
            else
            {
                bankNo = string.Empty;
                cardNo = string.Empty;
            }
        }

        private void ckbbank02_CheckedChanged(object sender, EventArgs e)
        {
            bool IsCheck = ckbbank02.Checked;
        }

        /// <summary>
        /// Shared KeyDown handler for the form, both check boxes and the text box. Keys other than
        /// Enter, F1 and Escape do nothing.
        /// </summary>
        private void FrmBankSelect_KeyDown(object sender, KeyEventArgs e)
        {
            if (isCousme)
            {
                isCousme = false;
                if (e.KeyCode == Keys.Enter)
                {
                    cardNo = txtCardNo.Text.Trim();

                    if (ckbbank01.Checked)
                        bankNo = "1";
                    // If both boxes were checked, this later assignment wins and bankNo is "2".
                    if (ckbbank02.Checked)
                        bankNo = "2";

                    if (string.IsNullOrEmpty(bankNo))
                    {
                        AddMessage("请选择支付方式！");
                        // Early returns skip the reset at the end, so each one restores the guard
                        // itself.
                        isCousme = true;
                        return;
                    }
                    if (string.IsNullOrEmpty(cardNo))
                    {
                        AddMessage("请读入或者输入卡号!");
                        isCousme = true;
                        return;
                    }

                    // Closing with both fields filled is what separates a valid choice from
                    // Escape, which closes with both empty.
                    this.Close();
                }
                else if (e.KeyCode == Keys.F1)
                {
                    ckbbank01.Checked = true;
                    txtCardNo.Focus();
                    txtCardNo.SelectAll();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    cardNo = string.Empty;
                    bankNo = string.Empty;
                    this.Close();
                }
                isCousme = true;
            }
        }

        private void txtCardNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typed keys other than digits and backspace are swallowed. Serial input sets Text
            // directly and bypasses this.
            if ((e.KeyChar != '\b') && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void FrmBankchoose127_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the port ReadCard opened, once the dialog is gone.
            if (serialPort != null && serialPort.IsOpen)
            {
                serialPort.Close();
                serialPort = null;
            }
        }

        private void FrmBankchoose127_Shown(object sender, EventArgs e)
        {
            // Runs on Shown rather than Load because focus only moves once the form is visible.
            txtCardNo.Focus();
            txtCardNo.SelectAll();
        }

        /// <summary>
        /// 读卡
        /// </summary>
        private void ReadCard(string type)
        {
            // Any value other than "1" uses the library reader, synchronously on the UI thread.
            if (Config.IsSerialPort == "1")
            {
                try
                {
                    int BaudRate = Config.StringToInt(Config.BaudRate, 2400);
                    serialPort = new SerialPort();
                    serialPort.PortName = Config.Com1;//串口名称。
                    serialPort.BaudRate = BaudRate;//波特率(硬件)。
                    serialPort.Parity = Parity.None;//校验方式。
                    serialPort.DataBits = 8;//数据位。
                    serialPort.StopBits = StopBits.One;//停止位。

                    //关键，设置串口用于通讯就绪状态
                    serialPort.RtsEnable = true;
                    //捕捉串口数据接收事件
                    serialPort.DataReceived += new SerialDataReceivedEventHandler(SerialPort_DataReceived);

                    // Opening only subscribes to incoming data. The number arrives later through
                    // SerialPort_DataReceived, so this branch returns without one.
                    serialPort.Open();//打开串口
                }
                catch (Exception ex)
                {
                    // A port that did open is closed and dropped; the user can still type the
                    // number by hand.
                    if (serialPort != null && serialPort.IsOpen)
                    {
                        serialPort.Close();
                        serialPort = null;
                    }
                    AddMessage("SerialPort读卡异常:" + ex.Message);
                    GLog.WriteLog("SerialPort读卡:" + ex.Message);
                }
            }
            else
            {
                if (WinComeRequest.ReadCardNo(out cardNo))
                {
                    txtCardNo.Text = cardNo;
                }
                else
                {
                    // On failure, the out value is the text that is shown and logged.
                    AddMessage("dll读卡:" + cardNo);
                    GLog.WriteLog("dll读卡:" + cardNo);
                }
            }
        }

        private void AddMessage(string message)
        {
            // Does nothing before the handle exists or after disposal. Off the UI thread it
            // re-enters itself through Invoke.
            if (this.Created && !this.IsDisposed)
            {
                if (InvokeRequired)
                {
                    Invoke(new Action<string>(AddMessage), new object[] { message });
                    return;
                }
                // With six items already present the list is emptied first, so at most six lines
                // are shown.
                if (lbMessage.Items.Count > 5)
                {
                    lbMessage.Items.Clear();
                }
                this.lbMessage.Items.Add(message);
            }
        }

        /// <summary>
        /// 串口接收数据处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            //缓冲区待读数据长度
            int n = serialPort.BytesToRead;
            byte[] buf = new byte[n];

            // Bytes are collected across events until the first 0x00 terminator. Bytes after it
            // stay unread in the port.
            bool ended = false;
            // Example: one event delivers "6222" with no terminator, so all four bytes are
            // buffered and the handler returns. A later event delivers "01" then 0x00, so the
            // buffer becomes "622201" and ended is true.
            for (int i = 0; i < n; i++)
            {
                byte AInt = (byte)serialPort.ReadByte();
                //结束是以终止符
                if (AInt == 0x00)
                {
                    ended = true;
                    break;
                }
                buf[i] = AInt;
                cardBuffer.Add(AInt);
            }
            if (!ended)
                return;
            // The UI callback gets its own copy, and the buffer starts empty for the next card.
            buf = cardBuffer.ToArray();
            cardBuffer.Clear();

            // Controls must be changed on the UI thread; BeginInvoke queues the work without
            // blocking the port thread.
            this.BeginInvoke(new Action(() =>
            {
                if (buf != null)
                {
                    // Bytes are decoded as GB2312, and the text box then drives the submission.
                    txtCardNo.Text = System.Text.Encoding.GetEncoding("GB2312").GetString(buf);
                    // A non-blank number submits through the Enter path with a null sender. With
                    // no method checked, that path shows a message and the dialog stays open.
                    if (!string.IsNullOrEmpty(txtCardNo.Text.Trim()))
                        FrmBankSelect_KeyDown(null, new KeyEventArgs(Keys.Return));
                }
                else
                {
                    AddMessage("等待读入卡号...");
                    txtCardNo.Focus();
                    txtCardNo.SelectAll();
                }
            }));
        }
    }
}
