// Small replacement for the DotNetDBF library (not served by the package registry): writes a
// dBASE III table (header, field descriptors, fixed-width records) from fields and records.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DotNetDBF
{
    /// <summary>字段类型（dBASE 类型字母）</summary>
    public enum NativeDbType : byte
    {
        Char = (byte)'C',
        Numeric = (byte)'N',
        Number = Numeric
    }

    public class DBFField
    {
        public DBFField() { }

        public DBFField(string name, char dataType, int fieldLength, int decimalCount = 0)
        {
            Name = name;
            DataType = dataType;
            FieldLength = fieldLength;
            DecimalCount = decimalCount;
        }

        public DBFField(string name, NativeDbType dataType, int fieldLength, int decimalCount = 0)
            : this(name, (char)dataType, fieldLength, decimalCount)
        {
        }

        public string Name { get; set; }
        /// <summary>C 字符, N 数值, D 日期 (yyyyMMdd), L 逻辑</summary>
        public char DataType { get; set; } = 'C';
        public int FieldLength { get; set; } = 10;
        public int DecimalCount { get; set; }
    }

    public class DBFWriter : IDisposable
    {
        private readonly List<object[]> _records = new List<object[]>();

        public Encoding CharEncoding { get; set; } = Encoding.ASCII;
        public DBFField[] Fields { get; set; } = new DBFField[0];

        public void AddRecord(object[] values)
        {
            if (values == null || values.Length != Fields.Length)
                throw new ArgumentException("记录的字段数与表结构不一致");
            _records.Add((object[])values.Clone());
        }

        private string Format(DBFField f, object v)
        {
            if (v == null || v == DBNull.Value)
                return string.Empty;
            switch (f.DataType)
            {
                case 'N':
                case 'F':
                    return Convert.ToDecimal(v, CultureInfo.InvariantCulture).ToString("F" + f.DecimalCount, CultureInfo.InvariantCulture);
                case 'D':
                    return Convert.ToDateTime(v, CultureInfo.InvariantCulture).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                case 'L':
                    return Convert.ToBoolean(v, CultureInfo.InvariantCulture) ? "T" : "F";
                default:
                    return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        public void Write(Stream stream)
        {
            int recordLength = 1;
            foreach (DBFField f in Fields)
                recordLength += f.FieldLength;
            int headerLength = 32 + 32 * Fields.Length + 1;
            BinaryWriter w = new BinaryWriter(stream);
            stream.SetLength(0);
            DateTime now = DateTime.Now;
            w.Write((byte)0x03);
            w.Write((byte)(now.Year - 1900));
            w.Write((byte)now.Month);
            w.Write((byte)now.Day);
            w.Write(_records.Count);
            w.Write((short)headerLength);
            w.Write((short)recordLength);
            w.Write(new byte[20]);
            foreach (DBFField f in Fields)
            {
                byte[] name = new byte[11];
                byte[] raw = Encoding.ASCII.GetBytes(f.Name ?? string.Empty);
                Array.Copy(raw, name, Math.Min(10, raw.Length));
                w.Write(name);
                w.Write((byte)f.DataType);
                w.Write(new byte[4]);
                w.Write((byte)f.FieldLength);
                w.Write((byte)f.DecimalCount);
                w.Write(new byte[14]);
            }
            w.Write((byte)0x0D);
            foreach (object[] record in _records)
            {
                w.Write((byte)' ');
                for (int i = 0; i < Fields.Length; i++)
                {
                    DBFField f = Fields[i];
                    byte[] cell = new byte[f.FieldLength];
                    for (int k = 0; k < cell.Length; k++) cell[k] = (byte)' ';
                    byte[] text = CharEncoding.GetBytes(Format(f, record[i]));
                    int n = Math.Min(text.Length, cell.Length);
                    bool right = f.DataType == 'N' || f.DataType == 'F';
                    Array.Copy(text, 0, cell, right ? cell.Length - n : 0, n);
                    w.Write(cell);
                }
            }
            w.Write((byte)0x1A);
            w.Flush();
        }

        public void Dispose() { }
    }
}
