using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace EVMETOR.Hardware.Printer.Driver
{
    /// <summary>
    /// 通过Windows打印驱动按命令列表打印:内容行逐行绘制("倍宽倍高"样式的行用双倍字号),
    /// "进纸N行"走纸N行,其他控制命令在驱动打印中不需要处理
    /// </summary>
    public class DriverUtil
    {
        private readonly PrintDocument _document = new PrintDocument();
        private readonly string _printerName;
        private List<PrintCommands> _commands;

        public DriverUtil(string printerName)
        {
            _printerName = printerName;
            _document.PrintController = new StandardPrintController();
        }

        public void OpenPort()
        {
            _document.PrinterSettings.PrinterName = _printerName;
            _document.DefaultPageSettings.Landscape = false;
            _document.PrintPage -= PrintPage;
            _document.PrintPage += PrintPage;
        }

        public void ClosePort()
        {
            _document.PrintPage -= PrintPage;
            _document.Dispose();
        }

        public void PrinterData(List<PrintCommands> commands)
        {
            _commands = commands;
            _document.DocumentName = Guid.NewGuid().ToString();
            _document.Print();
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = 0;
            using (var normal = new Font(GWinFont.FontName, (float)GWinFont.FontSize))
            using (var large = new Font(GWinFont.FontName, (float)GWinFont.FontSize * 2))
            {
                foreach (PrintCommands cmd in _commands)
                {
                    if (cmd.IsContent)
                    {
                        Font font = cmd.CommandStyle != null && cmd.CommandStyle.Contains("倍宽倍高") ? large : normal;
                        e.Graphics.DrawString(cmd.Command, font, Brushes.Black, 0, y);
                        y += font.GetHeight(e.Graphics);
                    }
                    else if (cmd.Command == "进纸N行")
                    {
                        int lines;
                        int.TryParse(cmd.CommandDesc, out lines);
                        y += lines * normal.GetHeight(e.Graphics);
                    }
                }
            }
            e.HasMorePages = false;
        }
    }
}
