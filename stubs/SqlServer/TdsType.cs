// Stand-in for SQL Server: the TDS data types it reads from parameters and writes in results.
using System;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    internal sealed class TdsType
    {
        public const byte IntN = 0x26, BitN = 0x68, FloatN = 0x6D, MoneyN = 0x6E, DateTimeN = 0x6F, Guid = 0x24,
            DecimalN = 0x6A, NumericN = 0x6C, Date = 0x28, Time = 0x29, DateTime2 = 0x2A, DateTimeOffset = 0x2B,
            VarChar = 0xA7, Char = 0xAF, NVarChar = 0xE7, NChar = 0xEF, VarBinary = 0xA5, Binary = 0xAD,
            Text = 0x23, NText = 0x63, Image = 0x22, Xml = 0xF1;

        /// <summary>Chinese_PRC_CI_AS: the collation it reports; varchar parameters come in its code page (936).</summary>
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };

        public byte Code;
        public int Length;
        public byte Precision, Scale;
        public byte[] TypeCollation;

        public static TdsType Of(byte code, int length, byte precision = 0, byte scale = 0)
        {
            return new TdsType { Code = code, Length = length, Precision = precision, Scale = scale, TypeCollation = Collation };
        }

        private static int FixedLength(byte code)
        {
            switch (code)
            {
                case 0x1F: return 0;
                case 0x30: case 0x32: return 1;
                case 0x34: return 2;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: return 4;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: return 8;
                default: return -1;
            }
        }

        public static TdsType Read(BinaryReader r)
        {
            var t = new TdsType { Code = r.ReadByte() };
            if (FixedLength(t.Code) >= 0) { t.Length = FixedLength(t.Code); return t; }
            switch (t.Code)
            {
                case IntN: case BitN: case FloatN: case MoneyN: case DateTimeN: case Guid:
                    t.Length = r.ReadByte(); break;
                case DecimalN: case NumericN:
                    t.Length = r.ReadByte(); t.Precision = r.ReadByte(); t.Scale = r.ReadByte(); break;
                case Date: break;
                case Time: case DateTime2: case DateTimeOffset:
                    t.Scale = r.ReadByte(); break;
                case VarChar: case Char: case NVarChar: case NChar:
                    t.Length = r.ReadUInt16(); t.TypeCollation = r.ReadBytes(5); break;
                case VarBinary: case Binary:
                    t.Length = r.ReadUInt16(); break;
                case Text: case NText:
                    t.Length = r.ReadInt32(); t.TypeCollation = r.ReadBytes(5); break;
                case Image:
                    t.Length = r.ReadInt32(); break;
                case Xml:
                    if (r.ReadByte() != 0) throw new TsqlException("Typed xml parameters are not supported");
                    t.Length = 0xFFFF; break;
                default:
                    throw new TsqlException("Unsupported parameter type 0x" + t.Code.ToString("X2"));
            }
            return t;
        }

        private bool IsPlp { get { return Code == Xml || ((Code == VarChar || Code == NVarChar || Code == VarBinary) && Length == 0xFFFF); } }

        private static byte[] ReadPlp(BinaryReader r)
        {
            ulong total = r.ReadUInt64();
            if (total == ulong.MaxValue) return null;
            var data = new MemoryStream();
            while (true)
            {
                int chunk = r.ReadInt32();
                if (chunk == 0) break;
                data.Write(r.ReadBytes(chunk), 0, chunk);
            }
            return data.ToArray();
        }

        private Encoding TextEncoding()
        {
            int lcid = (TypeCollation[0] | (TypeCollation[1] << 8) | ((TypeCollation[2] & 0x0F) << 16));
            try { return Encoding.GetEncoding(new CultureInfo(lcid).TextInfo.ANSICodePage); }
            catch (Exception) { return Encoding.GetEncoding(936); }
        }

        /// <summary>Reads a parameter value as the value SQLite is given (long, double, string, byte[] or null).</summary>
        public object ReadValue(BinaryReader r)
        {
            byte[] data;
            int fixedLength = FixedLength(Code);
            if (fixedLength >= 0) data = r.ReadBytes(fixedLength);
            else if (IsPlp) data = ReadPlp(r);
            else if (Code == VarChar || Code == Char || Code == NVarChar || Code == NChar || Code == VarBinary || Code == Binary)
            {
                int n = r.ReadUInt16();
                data = n == 0xFFFF ? null : r.ReadBytes(n);
            }
            else if (Code == Text || Code == NText || Code == Image)
            {
                int n = r.ReadInt32();
                data = n == -1 ? null : r.ReadBytes(n);
            }
            else
            {
                int n = r.ReadByte();
                data = n == 0 ? null : r.ReadBytes(n);
            }
            if (data == null || Code == 0x1F) return null;
            switch (Code)
            {
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x7F: case IntN: case BitN:
                    long v = 0;
                    for (int i = data.Length - 1; i >= 0; i--) v = (v << 8) | data[i];
                    if (data.Length < 8 && Code != 0x30 && Code != 0x32 && !(Code == IntN && data.Length == 1) && Code != BitN)
                    {
                        int bits = 64 - data.Length * 8;
                        v = (v << bits) >> bits;
                    }
                    return v;
                case 0x3B: case 0x3E: case FloatN:
                    return data.Length == 4 ? (double)BitConverter.ToSingle(data, 0) : BitConverter.ToDouble(data, 0);
                case 0x3C: case 0x7A: case MoneyN:
                    long money = data.Length == 4 ? BitConverter.ToInt32(data, 0)
                        : ((long)BitConverter.ToInt32(data, 0) << 32) | BitConverter.ToUInt32(data, 4);
                    return (double)(money / 10000m);
                case 0x3A: case 0x3D: case DateTimeN:
                    DateTime d = data.Length == 4
                        ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(data, 0)).AddMinutes(BitConverter.ToUInt16(data, 2))
                        : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) * 10 / 3.0));
                    return Functions.FormatDate(d);
                case DecimalN: case NumericN:
                    var magnitude = new BigInteger(Concat(data, 1, data.Length - 1, new byte[] { 0 }));
                    var value = (double)magnitude / Math.Pow(10, Scale);
                    return data[0] == 0 ? -value : value;
                case Guid:
                    return new Guid(data).ToString().ToUpperInvariant();
                case Date:
                    return Functions.FormatDate(new DateTime(1, 1, 1).AddDays(Int(data, 0, 3)));
                case Time:
                    return new DateTime(1900, 1, 1).AddTicks(TimeTicks(data, 0, data.Length)).ToString("HH:mm:ss.fffffff", CultureInfo.InvariantCulture);
                case DateTime2: case DateTimeOffset:
                    int timeLength = data.Length - 3 - (Code == DateTimeOffset ? 2 : 0);
                    var dt = new DateTime(1, 1, 1).AddDays(Int(data, timeLength, 3)).AddTicks(TimeTicks(data, 0, timeLength));
                    if (Code == DateTimeOffset) dt = dt.AddMinutes(BitConverter.ToInt16(data, timeLength + 3));
                    return Functions.FormatDate(dt);
                case NVarChar: case NChar: case NText: case Xml:
                    return Encoding.Unicode.GetString(data);
                case VarChar: case Char: case Text:
                    return TextEncoding().GetString(data);
                default:
                    return data;
            }
        }

        private long TimeTicks(byte[] data, int start, int length)
        {
            long units = Int(data, start, length);
            for (int i = Scale; i < 7; i++) units *= 10;
            return units;
        }

        private static long Int(byte[] data, int start, int length)
        {
            long v = 0;
            for (int i = start + length - 1; i >= start; i--) v = (v << 8) | data[i];
            return v;
        }

        private static byte[] Concat(byte[] a, int start, int length, byte[] b)
        {
            var result = new byte[length + b.Length];
            Buffer.BlockCopy(a, start, result, 0, length);
            Buffer.BlockCopy(b, 0, result, length, b.Length);
            return result;
        }

        /// <summary>The type an output parameter is sent back in: its own, or nvarchar where this writer lacks it.</summary>
        public TdsType ForReturn()
        {
            switch (Code)
            {
                case IntN: case BitN: case FloatN: case MoneyN: case DateTimeN: case Guid: case DecimalN: case NumericN:
                case VarChar: case Char: case NVarChar: case NChar: case VarBinary: case Binary:
                    return this;
                case 0x30: return Of(IntN, 1);
                case 0x32: return Of(BitN, 1);
                case 0x34: return Of(IntN, 2);
                case 0x38: return Of(IntN, 4);
                case 0x7F: return Of(IntN, 8);
                case 0x3B: case 0x3E: return Of(FloatN, 8);
                case 0x3A: case 0x3D: case Date: case DateTime2: case DateTimeOffset: return Of(DateTimeN, 8);
                default: return Of(NVarChar, 0xFFFF);
            }
        }

        public void WriteInfo(BinaryWriter w)
        {
            w.Write(Code);
            switch (Code)
            {
                case DecimalN: case NumericN:
                    w.Write((byte)17); w.Write(Precision); w.Write(Scale); break;
                case VarChar: case Char: case NVarChar: case NChar:
                    w.Write((ushort)Length); w.Write(TypeCollation ?? Collation); break;
                case VarBinary: case Binary:
                    w.Write((ushort)Length); break;
                default:
                    w.Write((byte)Length); break;
            }
        }

        public void WriteValue(BinaryWriter w, object value)
        {
            if (value is DBNull) value = null;
            bool ushortLength = Code == VarChar || Code == Char || Code == NVarChar || Code == NChar || Code == VarBinary || Code == Binary;
            if (value == null)
            {
                if (IsPlp) w.Write(ulong.MaxValue);
                else if (ushortLength) w.Write((ushort)0xFFFF);
                else w.Write((byte)0);
                return;
            }
            var inv = CultureInfo.InvariantCulture;
            switch (Code)
            {
                case IntN:
                    long l = Convert.ToInt64(value, inv);
                    w.Write((byte)Length);
                    for (int i = 0; i < Length; i++) w.Write((byte)(l >> (8 * i)));
                    return;
                case BitN:
                    w.Write((byte)1);
                    w.Write((byte)(Convert.ToBoolean(value is string ? (object)(((string)value) == "1" || ((string)value).Equals("true", StringComparison.OrdinalIgnoreCase)) : value, inv) ? 1 : 0));
                    return;
                case FloatN:
                    w.Write((byte)Length);
                    if (Length == 4) w.Write(Convert.ToSingle(value, inv)); else w.Write(Convert.ToDouble(value, inv));
                    return;
                case MoneyN:
                    long money = (long)Math.Round(Convert.ToDecimal(value, inv) * 10000m);
                    w.Write((byte)Length);
                    if (Length == 4) w.Write((int)money);
                    else { w.Write((int)(money >> 32)); w.Write((uint)money); }
                    return;
                case DateTimeN:
                    var d = value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, inv), inv);
                    w.Write((byte)8);
                    w.Write((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays);
                    w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                    return;
                case Guid:
                    w.Write((byte)16);
                    w.Write((value is Guid ? (Guid)value : new Guid(Convert.ToString(value, inv))).ToByteArray());
                    return;
                case DecimalN: case NumericN:
                    decimal m = Math.Round(Convert.ToDecimal(value, inv), Scale, MidpointRounding.AwayFromZero);
                    var scaled = BigInteger.Abs(new BigInteger(m * (decimal)Math.Pow(10, Scale)));
                    var bytes = scaled.ToByteArray();
                    w.Write((byte)17);
                    w.Write((byte)(m < 0 ? 0 : 1));
                    var magnitude = new byte[16];
                    Buffer.BlockCopy(bytes, 0, magnitude, 0, Math.Min(16, bytes.Length));
                    w.Write(magnitude);
                    return;
            }
            byte[] data;
            if (value is byte[]) data = (byte[])value;
            else
            {
                string s = value is DateTime ? Functions.FormatDate((DateTime)value) : Convert.ToString(value, inv);
                data = Code == VarChar || Code == Char ? TextEncoding().GetBytes(s) : Encoding.Unicode.GetBytes(s);
            }
            if (IsPlp)
            {
                w.Write((ulong)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
                return;
            }
            int n = Math.Min(data.Length, Length);
            w.Write((ushort)n);
            w.Write(data, 0, n);
        }
    }
}
