/*
 * Frames text messages for a socket connection and parses them back from a stream. A frame is the
 * mark 23 6, one call-type byte, one compression-flag byte, a 4-byte little-endian body length,
 * the UTF-8 body, and a closing 23 6. When the flag is 1 the body is gzip-compressed through
 * ZipUtil. GetByteData builds that layout from CallType, NeedGzip and Data. The stream constructor
 * drops bytes up to the first start mark, then reads the fields in the same order, using ReadFull
 * and ReadBody so that short reads are retried. Framing errors raise PackageSplitException.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace JalviNo.SocketBase
{
    /// <summary>
    /// 数据包基本信息
    /// 数据包格式为： 23 6 (CallMethod) (Zip:1 or Unzip:0) (DataLength:4bytes) (Data) 23 6
    /// 
    /// 接受数据的时候会自动从Stream流中解析出一个完整的包。
    /// </summary>
    public class BasePackageInfo
    {
        /// <summary>
        /// 获取分割标记
        /// </summary>
        /// <returns></returns>
        public static byte[] GetSplitMark()
        {
            // A new array is returned on each call, so a caller that changes its copy doesn't
            // change the mark used elsewhere.
            return new byte[2] { 23, 6 };
        }

        /// <summary>
        /// 默认从文本构造一个包对象
        /// </summary>
        /// <param name="callType"></param>
        /// <param name="data"></param>
        /// <param name="needGzip"></param>
        public BasePackageInfo(CallMethod callType, string data, bool needGzip = false)
        {
            // Only stores the values; DataLength stays 0 here, because GetByteData writes the
            // length of the encoded body rather than this property.
            this.CallType = callType;
            this.Data = data;
            this.NeedGzip = needGzip;
        }

        /// <summary>
        /// 从数据流中解析包数据
        /// </summary>
        /// <param name="stream"></param>
        public BasePackageInfo(Stream stream)
        {
            byte[] seperator = GetSplitMark();// { 23, 6 };
            // Becomes true only when a 23 is directly followed by 6; if the stream ends first it
            // stays false.
            bool needAnalize = false;//是否需要解析

            #region 忽略二进制头部的干扰数据
            while (true)
            {
                int temp1 = stream.ReadByte();
                if (temp1 == -1) break;//表示已经读取到末尾了

                // Bytes before the start mark are discarded. When a 23 is followed by anything
                // other than 6, both bytes are consumed and scanning resumes after them.
                if (temp1 == seperator[0])//第一个分隔符
                {
                    int temp2 = stream.ReadByte();
                    if (temp2 == -1) break;

                    if (temp2 == seperator[1])//找到起始标示符
                    {
                        needAnalize = true;
                        break;
                    }
                }
            }
            #endregion

            // A stream that ends before any start mark yields a package with CallType Default and
            // null Data instead of an exception.
            if (!needAnalize)//追踪到最后一部分是否还能解析数据
            {
                this.CallType = CallMethod.Default;
                return;
            }

            #region 解析正式数据body
            int callMethod = 0;
            if (stream.CanRead)
            {
                // If the byte after the start mark is 23 again, it must be followed by 6 (a
                // doubled start mark) or the parse throws; the byte after that is then taken as
                // the call type.
                callMethod = stream.ReadByte();//前两个字节判断是不是分隔符，如果是分隔符的话，需要跳过，读取第三个字节
                //判断是否读完了两个分隔符，如果没有的话，此处需要做二次分隔符的判断
                //如果没有的话，要抛错误
                if (callMethod == seperator[0])
                {
                    //如果是分隔符的话，需要继续判断分隔符是否完成
                    if (stream.ReadByte() != seperator[1])
                    {
                        throw new PackageSplitException("第二次分隔符解析异常");
                    }
                    //如果完成的话读取callMethod
                    callMethod = stream.ReadByte();
                }
            }
            // The cast does no range check, so a byte that matches no named member is kept as its
            // plain number.
            this.CallType = (CallMethod)callMethod;//转换回调方法
            // Only the value 1 means compressed; every other value is decoded below as plain
            // UTF-8.
            int zip = stream.ReadByte();//1字节的压缩标识

            #region 读取数据
            byte[] data = new byte[4];
            // The length field is little-endian, matching intToBytes on the sending side; for
            // example, bytes 2C 01 00 00 give 300.
            int length = ReadFull(stream, data, 0, 4);
            if (length != 4)
            {
                throw new PackageSplitException("DataLength 解析异常");
            }
            this.DataLength = bytesToInt(data, 0);
            // A negative value (high bit of the last length byte set) is rejected before any body
            // bytes are read.
            if (DataLength < 0)
            {
                throw new PackageSplitException("DataLength 解析异常 长度：" + DataLength);
            }

            // When the flag is 1 the length counts compressed bytes, so decompression runs only
            // after the whole body is in memory.
            byte[] dataBody = ReadBody(stream, this.DataLength);
            if (zip == 1)//如果有压缩标记
            {
                this.Data = System.Text.Encoding.UTF8.GetString(ZipUtil.Decompress(dataBody));
            }
            else
            {
                this.Data = System.Text.Encoding.UTF8.GetString(dataBody);
            }

            #endregion

            #region 读取结尾字节 23 6
            // A length field that doesn't match the sender's body shifts these two bytes, so they
            // fail the check unless they happen to be 23 6.
            byte[] end = new byte[2];
            if (ReadFull(stream, end, 0, 2) != 2)
            {
                throw new PackageSplitException("结尾分隔符解析异常，长度不够");
            }
            if (end[0] == seperator[0] && end[1] == seperator[1])//如果符合分隔符
            {
                return;
            }
            else
            {
                throw new PackageSplitException("结尾分隔符解析异常，标示错误");
            }
            #endregion
            #endregion
        }

        /// <summary>
        /// 调用方法类型
        /// </summary>
        public CallMethod CallType
        {
            get;set;
        }

        /// <summary>
        /// 调用端是否需要压缩数据
        /// </summary>
        public bool NeedGzip
        {
            get; set;
        }


        /// <summary>
        /// 数据长度
        /// </summary>
        public int DataLength
        {
            get;
            set;
        }

        /// <summary>
        /// 数据体
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 获取将要发送到目标端的数据流
        /// </summary>
        /// <returns></returns>
        public byte[] GetByteData()
        {
            // The total size is body length plus 10 (2 mark, 1 type, 1 flag, 4 length, 2 end
            // mark). For example, uncompressed Data "hi" gives 12 bytes: 23 6, type, 0, 02 00 00
            // 00, h, i, 23 6.
            MemoryStream ms = new MemoryStream();
            //写入分段符
            byte[] seperator = GetSplitMark();// { 23, 6 };
            ms.Write(seperator, 0, 2);

            // The call type is cut to one byte, so only enum values 0 to 255 survive the round
            // trip.
            byte mtd = (byte)this.CallType;
            ms.WriteByte(mtd);

            //写入压缩标记
            byte needZip = 0x00;
            if (NeedGzip)
            {
                needZip = 0x01;
            }
            ms.WriteByte(needZip);

            // The length written below is taken after compression, because the reader needs the
            // number of raw bytes that follow on the stream.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(this.Data);
            if (needZip == 1)
            {
                buffer = ZipUtil.Compress(buffer);
            }

            //数据长度 写入4个字节
            byte[] len = intToBytes(buffer.Length);
            ms.Write(len, 0, 4);

            //写入数据体
            ms.Write(buffer, 0, buffer.Length);

            //写入结尾分割符
            ms.Write(seperator, 0, 2);
            
            // ToArray copies only the bytes written, not the stream's spare capacity.
            return ms.ToArray();
        }

        /// <summary>
        /// 按块读取数据体，内存随实际读到的数据增长
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private static byte[] ReadBody(Stream stream, int length)
        {
            // Reads in 4096-byte chunks, so a large length only grows memory as far as the stream
            // actually delivers. For example, length 10000 reads 4096, 4096, then 1808. A stream
            // that ends early throws, and length 0 returns an empty array.
            MemoryStream body = new MemoryStream();
            byte[] block = new byte[4096];
            int remaining = length;
            while (remaining > 0)
            {
                int count = remaining < block.Length ? remaining : block.Length;
                if (ReadFull(stream, block, 0, count) != count)
                {
                    throw new PackageSplitException("数据解析异常，读取数据长度不够");
                }
                body.Write(block, 0, count);
                remaining -= count;
            }
            return body.ToArray();
        }

        /// <summary>
        /// 循环读取直到读满指定长度或流结束，返回实际读取的字节数
        /// </summary>
        private static int ReadFull(Stream stream, byte[] buffer, int offset, int count)
        {
            // Stream.Read may return fewer bytes than asked, as sockets often do, so this loops. A
            // return of 0 means end of stream and stops early, and the caller compares the total
            // with count.
            int total = 0;
            while (total < count)
            {
                int n = stream.Read(buffer, offset + total, count - total);
                if (n <= 0) break;
                total += n;
            }
            return total;
        }

        #region 基础类型转换扩展

        /// <summary>
        /// 整数转byte[]
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static byte[] intToBytes(int value)
        {
            // Writes the least significant byte first: 300 = 0x012C becomes {0x2C, 0x01, 0x00,
            // 0x00}. Negative values keep their two's-complement bits.
            byte[] src = new byte[4];
            src[3] = (byte)((value >> 24) & 0xFF);
            src[2] = (byte)((value >> 16) & 0xFF);
            src[1] = (byte)((value >> 8) & 0xFF);
            src[0] = (byte)(value & 0xFF);
            return src;
        }

        /// <summary>
        /// byte[] 转整数
        /// </summary>
        /// <param name="src"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static int bytesToInt(byte[] src, int offset)
        {
            int value;
            // Inverse of intToBytes: reads four bytes from offset, lowest first, so src needs at
            // least offset + 4 elements.
            value = (int)((src[offset] & 0xFF) | ((src[offset + 1] & 0xFF) << 8) | ((src[offset + 2] & 0xFF) << 16) | ((src[offset + 3] & 0xFF) << 24));
            return value;
        }

        #endregion 基础类型转换扩展
    }
}
