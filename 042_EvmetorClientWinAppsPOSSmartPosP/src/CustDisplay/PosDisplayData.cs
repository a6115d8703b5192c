/*
 * Holds the settings for one customer display and is meant to be serialized with Newtonsoft.Json.
 * It covers the device identity, the serial port parameters, a command string to send before, as
 * and after each of three text lines, a set of light strings and a language code. Every property
 * simply reads and writes its private backing field, with no validation. Id and the four sound
 * members carry JsonIgnore, so they never appear in or come back from the JSON and must be set in
 * code.
 */
using Newtonsoft.Json;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.CustDisplay
{
    /// <summary>
    /// A plain property bag with no logic. Missing JSON members leave their fields at the C#
    /// defaults (null strings, zero numbers), except language, which starts at -1.
    /// </summary>
    public class PosDisplayData
    {
        /// <summary>
        /// Record key, kept only in memory because its property is excluded from JSON.
        /// </summary>
        private long id;

        private string factory;
        private string name;
        private string model;
        /// <summary>
        /// Lines and length are short counts of display rows and characters per row; nothing here
        /// checks them against the three line slots below.
        /// </summary>
        private short lines;
        private short length;
        private string charset;
        /// <summary>
        /// Baudrate, parity, databit, stopbit and the DTR/RTS flags together describe the serial
        /// connection. Parity is kept as text and the two flags as shorts, not as typed enums.
        /// </summary>
        private int baudrate;
        private string parity;
        private short databit;
        private short stopbit;
        private short flagdtr;
        private short flagrts;
        private string initcmd;
        /// <summary>
        /// Each of the three lines has a before, display and after string, giving nine command
        /// strings in all.
        /// </summary>
        private string line1before;
        private string line1display;
        private string line1after;
        private string line2before;
        private string line2display;
        private string line2after;
        private string line3before;
        private string line3display;
        private string line3after;
        private short lightdisplay;
        /// <summary>
        /// The five light strings pair with the short lightdisplay switch above them.
        /// </summary>
        private string lightblack;
        private string lightprice;
        private string lighttotal;
        private string lightpaid;
        private string lightchange;
        /// <summary>
        /// Starts at -1 rather than 0, so a fresh object, or JSON without this member, keeps the
        /// "default" language code instead of the code for Chinese.
        /// </summary>
        private short language = -1;

        /// <summary>
        /// The sound function and its three commands are excluded from JSON and live only in
        /// memory.
        /// </summary>
        private short soundfunc;

        private string soundcmd1;

        private string soundcmd2;

        private string soundcmd3;

        /// <summary>
        /// Excluded from serialization, so a round trip through JSON leaves Id at 0.
        /// </summary>
        [JsonIgnore]
        public long Id { get => id; set => id = value; }

        /// <summary>
        /// 厂商。
        /// </summary>
        public string Factory { get => factory; set => factory = value; }

        /// <summary>
        /// 客显名称。
        /// </summary>
        public string Name { get => name; set => name = value; }

        /// <summary>
        /// 客显型号。
        /// </summary>
        public string Model { get => model; set => model = value; }

        /// <summary>
        /// 客显语言 -1:默认 0:中文 1:英文
        /// </summary>
        public short Language { get => language; set => language = value; }

        /// <summary>
        /// 显示行数。
        /// </summary>
        public short Lines { get => lines; set => lines = value; }

        /// <summary>
        /// 显示长度。
        /// </summary>
        public short Length { get => length; set => length = value; }

        /// <summary>
        /// 字符集。
        /// </summary>
        public string Charset { get => charset; set => charset = value; }

        /// <summary>
        /// 波特率。
        /// </summary>
        public int Baudrate { get => baudrate; set => baudrate = value; }

        /// <summary>
        /// 奇偶校验。
        /// </summary>
        public string Parity { get => parity; set => parity = value; }

        /// <summary>
        /// 数据位。
        /// </summary>
        public short Databit { get => databit; set => databit = value; }

        /// <summary>
        /// 停止位。
        /// </summary>
        public short Stopbit { get => stopbit; set => stopbit = value; }

        /// <summary>
        /// DTR。
        /// </summary>
        public short FlagDTR { get => flagdtr; set => flagdtr = value; }

        /// <summary>
        /// RTS。
        /// </summary>
        public short FlagRTS { get => flagrts; set => flagrts = value; }

        /// <summary>
        /// 初始指令。
        /// </summary>
        public string InitCmd { get => initcmd; set => initcmd = value; }

        /// <summary>
        /// 行1之前。
        /// </summary>
        public string Line1Before { get => line1before; set => line1before = value; }

        /// <summary>
        /// 行1显示。
        /// </summary>
        public string Line1Display { get => line1display; set => line1display = value; }

        /// <summary>
        /// 行1之后。
        /// </summary>
        public string Line1After { get => line1after; set => line1after = value; }

        /// <summary>
        /// 行2之前。
        /// </summary>
        public string Line2Before { get => line2before; set => line2before = value; }

        /// <summary>
        /// 行2显示。
        /// </summary>
        public string Line2Display { get => line2display; set => line2display = value; }

        /// <summary>
        /// 行2之后。
        /// </summary>
        public string Line2After { get => line2after; set => line2after = value; }

        /// <summary>
        /// 行3之前。
        /// </summary>
        public string Line3Before { get => line3before; set => line3before = value; }

        /// <summary>
        /// 行3显示。
        /// </summary>
        public string Line3Display { get => line3display; set => line3display = value; }

        /// <summary>
        /// 行3之后。
        /// </summary>
        public string Line3After { get => line3after; set => line3after = value; }

        /// <summary>
        /// 灯光显示。
        /// </summary>
        public short LightDisplay { get => lightdisplay; set => lightdisplay = value; }

        /// <summary>
        /// 灯光上限。
        /// </summary>
        public string LightBlack { get => lightblack; set => lightblack = value; }

        /// <summary>
        /// 灯光低于价。
        /// </summary>
        public string LightPrice { get => lightprice; set => lightprice = value; }

        /// <summary>
        /// 灯光总下限。
        /// </summary>
        public string LightTotal { get => lighttotal; set => lighttotal = value; }

        /// <summary>
        /// 灯光实收。
        /// </summary>
        public string LightPaid { get => lightpaid; set => lightpaid = value; }

        /// <summary>
        /// 灯光找零。
        /// </summary>
        public string LightChange { get => lightchange; set => lightchange = value; }

        /// <summary>
        /// This and the three sound commands after it are JsonIgnore, so values loaded from JSON
        /// never fill them.
        /// </summary>
        [JsonIgnore]
        public short SoundFunc { get => soundfunc; set => soundfunc = value; }

        [JsonIgnore]
        public string SoundCmd1 { get => soundcmd1; set => soundcmd1 = value; }

        [JsonIgnore]
        public string SoundCmd2 { get => soundcmd2; set => soundcmd2 = value; }

        [JsonIgnore]
        public string SoundCmd3 { get => soundcmd3; set => soundcmd3 = value; }
    }
}
