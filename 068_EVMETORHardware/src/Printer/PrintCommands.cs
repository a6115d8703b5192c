using EVMETOR.Core;
using System;
using System.Drawing;

namespace EVMETOR.Hardware.Printer
{
    /// <summary>
    /// ESC打印控制类
    /// </summary>
    [System.Serializable]
    public class PrintCommands
    {
        #region [打印设备命令字段]

        /// <summary>
        /// 打印控制指令
        /// </summary>        
        public string Command { get; set; }

        /// <summary>
        /// 打印控制指令描述
        /// </summary>
        public string CommandDesc { get; set; }

        /// <summary>
        /// 是否是打印内容
        /// </summary>
        public bool IsContent { get; set; }

        /// <summary>
        /// 控制指令样式(V3085版本)
        /// Font -1-普通1 2 3-大小 4-横向打印 6-打印位置
        /// V31886版本存放特殊内容、如barcode，四小票采用字节数组形式存储
        /// 本字段暂时不用
        /// </summary>
        public string CommandStyle { get; set; }

        #endregion
    }
}
