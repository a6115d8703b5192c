/*
 * Holds one piece of ticket output text with its font, a 9-point 宋体 by default, and large-font and
 * image flags.
 */
using System.Drawing;


namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PrintTicket.PrintModel
{
    public class PosPrintOut
    {
        public string Text = "";
        public Font ContentFont = new Font("宋体", 9F);
        public bool BigFont = false;
        public bool IsImaged = false;
    }
}//输出模板模型比较适合热敏。
