/*
 * Talks to a scale over a TCP connection to a local port. Each request opens a fresh socket, sends
 * one byte frame, reads one reply and closes the socket. GetDataInfo sends a fixed frame chosen by
 * a two-character order code and returns the reply as ASCII text; GetData, SetTare and ClearTare
 * only choose the order code and read the result. DisplayText builds a 33-byte frame carrying
 * tare, weight, price and total. Both static senders use the one static socket field, so
 * OpenSocket must run before Send, and CloseSocket follows in a finally block. Outcomes come back
 * as the two integer codes rather than as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.FOOD.Device.Balance
{
    public class ACS_L:BalanceBase
    {
        /// <summary>
        /// Returned by GetDataInfo and DisplayText whenever they give up; GetData treats any code
        /// other than hobsvr_succ as a failed read.
        /// </summary>
        private const int errTare = 241;
        /// <summary>
        /// Returned once a reply has been received, even if decoding that reply into text failed.
        /// </summary>
        private const int hobsvr_succ = 240;

        /// <summary>
        /// Shared by all instances and both static senders; OpenSocket replaces it with a newly
        /// connected socket for each request, and CloseSocket closes whatever it holds.
        /// </summary>
        static Socket clientSocket = null;
        public override string GetName()
        {
            return "太航ACS-L";
        }

        /// <summary>
        /// Returns hobsvr_succ with the reply text in retstr, or errTare with retstr untouched. An
        /// order of any length other than two is refused before a connection is tried, and a
        /// two-character code not listed below is sent as the "10" frame. Connect, send and receive
        /// errors are logged and give errTare.
        /// </summary>
        public static int GetDataInfo(string order, ref string retstr)
        {
            
           if(order.Length!=2)
           {
               return errTare;
           }
            if(!OpenSocket("取重"))
            {
                return errTare;
            }
            byte[] sendContent;
            // Each listed code maps to its own fixed frame; the "14" frame is eleven bytes long,
            // the others six.
            switch (order)
            {
                case "10":
                    sendContent = new byte[] { 0x2, 0x31, 0x30, 0x3, 0xD, 0xA };
                    break;
                case "11":
                    sendContent = new byte[] { 0x2, 0x31, 0x31, 0x3, 0xD, 0xA };
                    break;
                case "12":
                    sendContent = new byte[] { 0x2, 0x31, 0x32, 0x3, 0xD, 0xA };
                    break;
                case "14":
                    sendContent = new byte[] { 0x2, 0x31, 0x34, 0x30, 0x2e, 0x30, 0x30, 0x30, 0x3, 0xD, 0xA };
                    break;
                case "18":
                    sendContent = new byte[] { 0x2, 0x31, 0x38, 0x3, 0xD, 0xA };
                    break;
                default:
                    sendContent = new byte[] { 0x2, 0x31, 0x30, 0x3, 0xD, 0xA };
                    break;
            }
            byte[] recvBytes = new byte[1024];
            int bytes = 0;
            try
            {
                clientSocket.Send(sendContent);
                // Available is read only so the log message below can report it; it does not limit
                // how much Receive takes.
                bytes = clientSocket.Available;
                // A single Receive takes at most the 1024-byte buffer; the part not filled stays
                // zero.
                clientSocket.Receive(recvBytes);
            }
            catch (Exception ex)
            {
                GDLog.WriteLog(true, string.Format("太航PC秤取重异常，方法：GetDataInfo，位置：clientSocket.Send，变量（order：{0}，bufLen：{1}），异常：{2}",order,bytes,ex.Message));
                return errTare;
            }
            finally
            {
                CloseSocket();
            }
            if (recvBytes.Length <= 2)
            {
                return errTare;
            }
            try
            {
                // The whole 1024-byte buffer is decoded, so the text ends with NUL characters
                // after the reply. A decoding error is only logged, retstr keeps its old value and
                // success is still returned.
                retstr = System.Text.Encoding.ASCII.GetString(recvBytes);
            }
            catch (Exception ex)
            {
                GDLog.WriteLog(true, string.Format("太航PC秤取重异常，方法：GetDataInfo，位置：Encoding.ASCII.GetString，异常：{0}", ex.Message));
            }
            return hobsvr_succ;
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            int ret = 0;
            string wtInfo = string.Empty;
            ret =  GetDataInfo("10", ref wtInfo);
            if (ret == hobsvr_succ)
            {
                // Takes the reply text before the first comma and drops its first three characters
                // before converting; for example, a reply "ABC1.250,x" yields "1.250".
                decValue = SIString.TryDec(wtInfo.Split(',')[0].Substring(3));
                return true;
            }
            else
          {
              // decValue is set to zero so a failed read does not leave the caller's previous
              // value in place.
              retmsg = "读取数据失败！";
              decValue = 0;
              return false;
          }
            
        }

        /// <summary>
        /// Returns hobsvr_succ or errTare, as GetDataInfo does. Each number is formatted with a
        /// fixed count of decimals, has its decimal separator removed and is left-padded with
        /// spaces to its field width: tare 4, weight 5, price 6, total 7 bytes. A negative weight
        /// is accepted only below 10 in magnitude and a negative total only below 10000; larger
        /// negatives return errTare.
        /// </summary>
        public static int DisplayText(decimal tare, decimal weight, decimal price, decimal sumAmt, ref string retstr)
        {
           if(!OpenSocket("客显"))
            {
                return errTare;
            }
           // Fixed five-byte header copied to the start of the frame; temp1, temp2 and temp3 are
           // fixed bytes placed after the numeric fields.
           byte[] sendContent = new byte[] { 0x2, 0x31, 0x37, 0x82, 0x35 };
            byte[] Tare = new byte[4];
            byte[] Weight=new byte[5];
            byte[] Price = new byte[6];
            byte[] SumAmt = new byte[7];
            byte[] temp1 = new byte[2] { 0x80, 0x80 };
            byte[] temp2 = new byte[1] { 0xcd };
            byte[] temp3 = new byte[] { 0x3, 0xd, 0xa };
            try
            {
                // For tare 1.5, "##0.000" gives "1.500", and removing the character at Length - 4
                // (the separator) gives "1500", already four wide; only tare values below 10 fit
                // the four bytes.
                Tare = System.Text.Encoding.ASCII.GetBytes(tare.ToString("##0.000").Remove(tare.ToString("##0.000").Length - 4, 1).PadLeft(4, ' '));
                // Price keeps two decimals: 12.5 becomes "12.50", then "1250", then "  1250" after
                // padding to the six-byte field.
                Price = System.Text.Encoding.ASCII.GetBytes(price.ToString("##0.00").Remove(price.ToString("##0.00").Length - 3, 1).PadLeft(6, ' '));
                if (weight >= 0)
                {
                    Weight = System.Text.Encoding.ASCII.GetBytes(weight.ToString("##0.000").Remove(weight.ToString("##0.000").Length - 4, 1).PadLeft(5, ' '));
                }
                else
                {
                    // A minus sign takes one of the five bytes: -1.2 becomes "-1.200" and then
                    // "-1200", which is why only magnitudes below 10 pass.
                    if (Math.Abs(weight) < 10)
                    {
                        Weight = System.Text.Encoding.ASCII.GetBytes(weight.ToString("##0.000").Remove(weight.ToString("##0.000").Length - 4, 1).PadLeft(5, ' '));
                    }
                    else
                    { 
                        return errTare;
                    }
                }
                if (sumAmt >= 0)
                {
                    SumAmt = System.Text.Encoding.ASCII.GetBytes(sumAmt.ToString("##0.00").Remove(sumAmt.ToString("##0.00").Length - 3, 1).PadLeft(7, ' '));
                }
                else
                {
                    // For example, -9999.99 becomes "-9999.99" and then "-999999", exactly seven
                    // bytes; the limit of 10000 keeps room for the sign.
                    if (Math.Abs(sumAmt) < 10000)
                    {
                        SumAmt = System.Text.Encoding.ASCII.GetBytes(sumAmt.ToString("##0.00").Remove(sumAmt.ToString("##0.00").Length - 3, 1).PadLeft(7, ' '));
                    }
                    else
                    {
                        return errTare;
                    }
                }
            }
            catch(Exception ex)
            {
                // A formatting error is only logged; any field not yet assigned keeps its
                // zero-filled array, and the frame is still sent.
                GDLog.WriteLog(true, string.Format("太航PC秤客显异常，方法：DisplayText，位置：Encoding.ASCII.GetBytes，变量（tare：{0}，weight：{1}，price：{2}，sumAmt：{3}），异常：{4}",tare,weight,price,sumAmt,ex.Message));
            }
            // Offsets add up to 33: header 0–4, tare 5–8, weight 9–13, price 14–19, total 20–26,
            // temp1 27–28, temp2 29 and temp3 30–32.
            byte[] sendBytes = new byte[33];
            try
            {
                sendContent.CopyTo(sendBytes, 0);
                Tare.CopyTo(sendBytes, 5);
                Weight.CopyTo(sendBytes, 9);
                Price.CopyTo(sendBytes, 14);
                SumAmt.CopyTo(sendBytes, 20);
                temp1.CopyTo(sendBytes, 27);
                temp2.CopyTo(sendBytes, 29);
                temp3.CopyTo(sendBytes, 30);
            }
            catch (Exception ex)
            {
                GDLog.WriteLog(true, string.Format("太航PC秤客显异常，方法：DisplayText，位置：CopyTo，变量（tare：{0}，weight：{1}，price：{2}，sumAmt：{3}），异常：{4}", tare, weight, price, sumAmt, ex.Message));
            }
            byte[] recvBytes = new byte[1024];
            try
            {
                clientSocket.Send(sendBytes);
                int bytes = clientSocket.Available;
                clientSocket.Receive(recvBytes);
            }
            catch (Exception ex)
            {
                GDLog.WriteLog(true, string.Format("太航PC秤客显异常，方法：DisplayText，位置：clientSocket.Send，变量（tare：{0}，weight：{1}，price：{2}，sumAmt：{3}），异常：{4}", tare, weight, price, sumAmt, ex.Message));
                return errTare;
            }
            finally
            {
                CloseSocket();
            }
            if (recvBytes.Length <= 2)
            {
                return errTare;
            }
            try
            {
                retstr = System.Text.Encoding.ASCII.GetString(recvBytes);
            }
            catch (Exception ex)
            {
                GDLog.WriteLog(true, string.Format("太航PC秤客显异常，方法：DisplayText，位置：Encoding.ASCII.GetString，异常：{0}", ex.Message));
            }
           return hobsvr_succ;
        }

        /// <summary>
        /// Connects a new TCP socket to the fixed local endpoint and stores it in clientSocket;
        /// command only labels the log entry. A failed connection is logged and returns false.
        /// </summary>
        private static bool OpenSocket(string command)
        {
            bool socketFlag = false;
            try
            {
                var ipe = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 1688);
                clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.Connect(ipe);
                socketFlag = true;
            }
            catch (Exception ex)
            {
                GDLog.WriteLog(true, string.Format("太航PC秤{0}异常，方法：OpenSocket，异常：{1}", command,ex.Message));
                socketFlag = false;
            }
            return socketFlag;
        }

        /// <summary>
        /// The field keeps the closed socket until the next OpenSocket replaces it.
        /// </summary>
        private static void CloseSocket()
        {
            if (clientSocket != null)
            {
                clientSocket.Close();
            }
        }

        /// <summary>
        /// Sends order "11" and passes the GetDataInfo code straight back; the reply text is
        /// discarded.
        /// </summary>
        public override int SetTare()
        {
            int ret = 0;
            string wtInfo = "";
            ret = GetDataInfo("11", ref wtInfo);
            return ret;
        }

        /// <summary>
        /// Same as SetTare, but with order "14", the eleven-byte frame.
        /// </summary>
        public override int ClearTare()
        {
            int ret = 0;
            string wtInfo = "";
            ret = GetDataInfo("14", ref wtInfo);
            return ret;
        }
    }
}
