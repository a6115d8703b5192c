// Small replacement for the bank terminal SDK's BankUtil.Iso8583Package (the SDK is not served):
// packs and parses ISO 8583 messages. The field layouts come from a schema file (fullSchema.xml,
// next to the program): <Field No="4" Format="Fixed|LLVAR|LLLVAR" Length="12" Type="N|AN|B"/>.
// The message type and every field are ASCII; the bitmap is 8 bytes, 16 when a field above 64 is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace BankUtil
{
    public class Iso8583Package
    {
        private class FieldDef
        {
            public string Format;
            public int Length;
            public string Type;
        }

        private readonly Dictionary<int, FieldDef> _schema = new Dictionary<int, FieldDef>();
        private readonly SortedDictionary<int, string> _values = new SortedDictionary<int, string>();

        public string MessageType { get; set; }

        /// <summary>
        /// 只在有 65-128 域时带第二位图
        /// </summary>
        public bool SmartBitmap { get; set; }

        public Iso8583Package(string schemaFile)
        {
            if (!Path.IsPathRooted(schemaFile) && !File.Exists(schemaFile))
                schemaFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, schemaFile);
            XmlDocument doc = new XmlDocument();
            doc.Load(schemaFile);
            foreach (XmlElement e in doc.SelectNodes("//Field"))
            {
                _schema[int.Parse(e.GetAttribute("No"))] = new FieldDef
                {
                    Format = e.GetAttribute("Format"),
                    Length = int.Parse(e.GetAttribute("Length")),
                    Type = e.GetAttribute("Type")
                };
            }
        }

        private FieldDef Def(int field)
        {
            FieldDef def;
            if (!_schema.TryGetValue(field, out def))
                throw new ArgumentException("格式包中没有第" + field + "域");
            return def;
        }

        public void SetString(int field, string value)
        {
            FieldDef def = Def(field);
            value = value ?? string.Empty;
            if (value.Length > def.Length)
                throw new ArgumentException("第" + field + "域超长");
            if (def.Format == "Fixed")
                value = def.Type == "N" ? value.PadLeft(def.Length, '0') : value.PadRight(def.Length);
            _values[field] = value;
        }

        public void SetNumber(int field, long value)
        {
            SetString(field, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 金额以分为单位
        /// </summary>
        public void SetMoney(int field, decimal value)
        {
            SetNumber(field, (long)Math.Round(value * 100M, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// 按域长取格式：4 为 MMdd，6 为 HHmmss，10 为 MMddHHmmss，其他为 yyyyMMddHHmmss
        /// </summary>
        public void SetDateTime(int field, DateTime value)
        {
            int length = Def(field).Length;
            string format = length == 4 ? "MMdd" : length == 6 ? "HHmmss" : length == 10 ? "MMddHHmmss" : "yyyyMMddHHmmss";
            SetString(field, value.ToString(format, CultureInfo.InvariantCulture));
        }

        public string GetString(int field)
        {
            string value;
            return _values.TryGetValue(field, out value) ? value.TrimEnd() : string.Empty;
        }

        public byte[] GetSendBuffer()
        {
            bool secondary = false;
            foreach (int field in _values.Keys)
                if (field > 64) secondary = true;
            secondary = secondary || !SmartBitmap;
            byte[] bitmap = new byte[secondary ? 16 : 8];
            if (secondary) bitmap[0] |= 0x80;
            StringBuilder body = new StringBuilder();
            foreach (KeyValuePair<int, string> item in _values)
            {
                bitmap[(item.Key - 1) / 8] |= (byte)(0x80 >> ((item.Key - 1) % 8));
                FieldDef def = Def(item.Key);
                if (def.Format == "LLVAR") body.Append(item.Value.Length.ToString("00"));
                else if (def.Format == "LLLVAR") body.Append(item.Value.Length.ToString("000"));
                body.Append(item.Value);
            }
            MemoryStream ms = new MemoryStream();
            byte[] mti = Encoding.ASCII.GetBytes((MessageType ?? string.Empty).PadLeft(4, '0'));
            ms.Write(mti, 0, mti.Length);
            ms.Write(bitmap, 0, bitmap.Length);
            byte[] data = Encoding.Default.GetBytes(body.ToString());
            ms.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// hasMessageType：缓冲区以 4 位消息类型开头
        /// </summary>
        public void ParseBuffer(byte[] buffer, bool hasMessageType)
        {
            _values.Clear();
            int pos = 0;
            if (hasMessageType)
            {
                MessageType = Encoding.ASCII.GetString(buffer, 0, 4);
                pos = 4;
            }
            int bitmapLength = (buffer[pos] & 0x80) != 0 ? 16 : 8;
            byte[] bitmap = new byte[bitmapLength];
            Array.Copy(buffer, pos, bitmap, 0, bitmapLength);
            pos += bitmapLength;
            string body = Encoding.Default.GetString(buffer, pos, buffer.Length - pos);
            int at = 0;
            for (int field = 2; field <= bitmapLength * 8; field++)
            {
                if ((bitmap[(field - 1) / 8] & (0x80 >> ((field - 1) % 8))) == 0) continue;
                FieldDef def = Def(field);
                int length = def.Length;
                if (def.Format == "LLVAR") { length = int.Parse(body.Substring(at, 2)); at += 2; }
                else if (def.Format == "LLLVAR") { length = int.Parse(body.Substring(at, 3)); at += 3; }
                _values[field] = body.Substring(at, length);
                at += length;
            }
        }
    }
}
