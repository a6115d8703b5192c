/*
 * Holds the settings for a customer-facing POS display as a plain mutable record. It covers device
 * identity, screen geometry and character set, serial-port parameters, a start command, three
 * display lines each with before, display and after strings, several light strings, and sound
 * commands. Each property only reads or writes its own private field with no checks, so any value
 * is kept exactly as given, including null strings and zero or negative numbers. Newtonsoft.Json
 * serializes the public properties, except the five members marked JsonIgnore.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.CustDisplay
{
    using Newtonsoft.Json;
    using System.Runtime.CompilerServices;

    public class PosDisplayData
    {
        /// <summary>
        /// A fresh instance holds 0 here; because the Id property is JsonIgnore, deserializing JSON
        /// never sets it, so the key must be assigned separately after loading.
        /// </summary>
        private long id;
        private string factory;
        private string name;
        private string model;
        private short language;
        /// <summary>
        /// Lines and Length are short, so values above 32767 cannot be stored; nothing here ties
        /// Lines to how many of the Line1 to Line3 fields are filled.
        /// </summary>
        private short lines;
        private short length;
        private string charset;
        /// <summary>
        /// Baud rate is an int rather than a short like its neighbours, because common rates such
        /// as 115200 exceed the short range of 32767.
        /// </summary>
        private int baudrate;
        private string parity;
        /// <summary>
        /// Data bits, stop bits and the DTR and RTS flags are short numbers, not bool, so callers
        /// compare them with numeric values rather than true or false.
        /// </summary>
        private short databit;
        private short stopbit;
        private short flagdtr;
        private short flagrts;
        private string initcmd;
        /// <summary>
        /// Each display line has three strings: before, display and after. All three lines follow
        /// the same pattern, so supporting another line means adding three fields and three
        /// properties.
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
        /// <summary>
        /// LightDisplay is a short, while the light strings that follow are text named for price,
        /// total, paid, change and one more.
        /// </summary>
        private short lightdisplay;
        private string lightblack;
        private string lightprice;
        private string lighttotal;
        private string lightpaid;
        private string lightchange;
        /// <summary>
        /// The sound members are all JsonIgnore, so after a JSON round trip SoundFunc comes back as
        /// 0 and the three commands as null.
        /// </summary>
        private short soundfunc;
        private string soundcmd1;
        private string soundcmd2;
        private string soundcmd3;

        [JsonIgnore]
        public long Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Factory
        {
            get { return this.factory; }
            set { this.factory = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Model
        {
            get { return this.model; }
            set { this.model = value; }
        }

        public short Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        public short Lines
        {
            get { return this.lines; }
            set { this.lines = value; }
        }

        public short Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        public string Charset
        {
            get { return this.charset; }
            set { this.charset = value; }
        }

        public int Baudrate
        {
            get { return this.baudrate; }
            set { this.baudrate = value; }
        }

        public string Parity
        {
            get { return this.parity; }
            set { this.parity = value; }
        }

        public short Databit
        {
            get { return this.databit; }
            set { this.databit = value; }
        }

        public short Stopbit
        {
            get { return this.stopbit; }
            set { this.stopbit = value; }
        }

        public short FlagDTR
        {
            get { return this.flagdtr; }
            set { this.flagdtr = value; }
        }

        public short FlagRTS
        {
            get { return this.flagrts; }
            set { this.flagrts = value; }
        }

        public string InitCmd
        {
            get { return this.initcmd; }
            set { this.initcmd = value; }
        }

        public string Line1Before
        {
            get { return this.line1before; }
            set { this.line1before = value; }
        }

        public string Line1Display
        {
            get { return this.line1display; }
            set { this.line1display = value; }
        }

        public string Line1After
        {
            get { return this.line1after; }
            set { this.line1after = value; }
        }

        public string Line2Before
        {
            get { return this.line2before; }
            set { this.line2before = value; }
        }

        public string Line2Display
        {
            get { return this.line2display; }
            set { this.line2display = value; }
        }

        public string Line2After
        {
            get { return this.line2after; }
            set { this.line2after = value; }
        }

        public string Line3Before
        {
            get { return this.line3before; }
            set { this.line3before = value; }
        }

        public string Line3Display
        {
            get { return this.line3display; }
            set { this.line3display = value; }
        }

        public string Line3After
        {
            get { return this.line3after; }
            set { this.line3after = value; }
        }

        public short LightDisplay
        {
            get { return this.lightdisplay; }
            set { this.lightdisplay = value; }
        }

        public string LightBlack
        {
            get { return this.lightblack; }
            set { this.lightblack = value; }
        }

        public string LightPrice
        {
            get { return this.lightprice; }
            set { this.lightprice = value; }
        }

        public string LightTotal
        {
            get { return this.lighttotal; }
            set { this.lighttotal = value; }
        }

        public string LightPaid
        {
            get { return this.lightpaid; }
            set { this.lightpaid = value; }
        }

        public string LightChange
        {
            get { return this.lightchange; }
            set { this.lightchange = value; }
        }

        [JsonIgnore]
        public short SoundFunc
        {
            get { return this.soundfunc; }
            set { this.soundfunc = value; }
        }

        [JsonIgnore]
        public string SoundCmd1
        {
            get { return this.soundcmd1; }
            set { this.soundcmd1 = value; }
        }

        [JsonIgnore]
        public string SoundCmd2
        {
            get { return this.soundcmd2; }
            set { this.soundcmd2 = value; }
        }

        [JsonIgnore]
        public string SoundCmd3
        {
            get { return this.soundcmd3; }
            set { this.soundcmd3 = value; }
        }
    }
}
