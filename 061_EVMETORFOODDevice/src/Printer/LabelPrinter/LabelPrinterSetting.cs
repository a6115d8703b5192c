/*
 * Carries the values that CreateInstance reads from the ini file into each printer's constructor;
 * every field is a plain mutable property with no validation.
 */
using System;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Device.Printer.LabelPrinter
{
    public class LabelPrinterSetting
    {
        public String PrinterName { get; set; }
        public String Model { get; set; }
        /**串口端口**/
        public String CommunicationPort { get; set; }
        public int LabelHeight { get; set; }
        public int LabelWidth { get; set; }
        /**行高**/
        public int RowHeight { get; set; }
        /**条码高度**/
        public int CodeHeight { get; set; }
        /**定位X**/
        public int PositionX { get; set; }
    }
}
