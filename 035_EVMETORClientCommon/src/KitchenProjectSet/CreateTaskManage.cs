/*
 * Turns kitchen ticket text into ordered lists of printer command entries: an entry with IsContent
 * false names a control action such as initialise, enlarge, cut, beep or end, and an entry with
 * IsContent true carries a line of text. GetCommands returns a new list that starts with printer
 * setup and an optional scheme-name heading, and GetLastCommand appends blank lines, an optional
 * cut, the alarm command and the end marker to a given list. The text helpers wrap and pad content
 * into lines measured in encoded bytes, so a two-byte Chinese character takes two columns, and
 * large font doubles that through a multiplier of 2. Sized lines get their style string from
 * GetSizeStyle, which wraps the text between the same enlarge and cancel command names that
 * GetCommands uses.
 */
using System.Collections.Generic;
using Printer = EVMETOR.Client.Common.KitchenPrintClass.Printer;

namespace EVMETOR.Client.Common.KitchenProjectSet
{
    /// <summary>
    /// 生成命令
    /// </summary>
    public static partial class CreateTaskManage
    {
        #region 生成命令
        #region 生成锁定字体命令
        //projectName是打印的方案名称,id传入0表示倍宽倍高,1表示倍高
        private static List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> GetCommands(int hang, string fmOrder, char qzType, string projectName, int id)
        {
            // The three setup entries are always present; everything after them depends on
            // projectName and id.
            List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> listcmd = new List<Printer.PirntCommands>();
            listcmd.Add(new Printer.PirntCommands { Command = "初始化打印机", CommandDesc = "初始化打印机", IsContent = false });
            listcmd.Add(new Printer.PirntCommands { Command = "字符9号", CommandDesc = "设置字体大小", IsContent = false });
            listcmd.Add(new Printer.PirntCommands { Command = "字符黑色", CommandDesc = "设置字体颜色", IsContent = false });
            // A null or blank name skips the heading, so only the three setup entries are
            // returned. An id other than 0 or 1 still prints the name line, but at normal size
            // with no enlarge or cancel entries.
            if ((projectName ?? "").Trim().Length > 0)
            {
                if (id == 0)
                {
                    listcmd.Add(new Printer.PirntCommands { Command = "倍宽倍高", CommandDesc = "倍宽倍高", IsContent = false });
                    listcmd.Add(new Printer.PirntCommands { Command = "汉字倍宽倍高", CommandDesc = "汉字倍宽倍高", IsContent = false });
                }
                else if (id == 1)
                {
                    listcmd.Add(new Printer.PirntCommands { Command = "倍高", CommandDesc = "倍高", IsContent = false });
                    listcmd.Add(new Printer.PirntCommands { Command = "汉字倍高", CommandDesc = "汉字倍高", IsContent = false });
                }
                listcmd.Add(new Printer.PirntCommands
                {
                    Command = "方案名称:" + projectName.Trim(),
                    CommandDesc = "",
                    IsContent = true
                });
                // The cancel entries mirror the enable pair chosen above, so text after the
                // heading is back at normal size.
                if (id == 0)
                {
                    listcmd.Add(new Printer.PirntCommands { Command = "取消倍宽倍高", CommandDesc = "取消倍宽倍高", IsContent = false });
                    listcmd.Add(new Printer.PirntCommands { Command = "取消汉字倍宽倍高", CommandDesc = "取消汉字倍宽倍高", IsContent = false });
                }
                else if (id == 1)
                {
                    listcmd.Add(new Printer.PirntCommands { Command = "取消倍高", CommandDesc = "取消倍高", IsContent = false });
                    listcmd.Add(new Printer.PirntCommands { Command = "取消汉字倍高", CommandDesc = "取消汉字倍高", IsContent = false });
                }
            }
            return listcmd;
        }
        #endregion

        #region 获取打印结束命令
        /// <summary>
        /// 获取打印结束命令
        /// </summary>
        /// <param name="order">打印命令集合</param>
        /// <param name="project">打印方案（空行数、切纸方式、蜂鸣器）</param>
        public static void GetLastCommand(List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> order, EVMETOR.Middleware.Models.Sys.CpProjectModel project)
        {
            // Writes back to the passed model: a null Space or one below 3 becomes 3, so the
            // caller's project object changes and at least three blank lines are always added. For
            // example, Space 1 becomes 3 and Space 5 stays 5.
            if (project.Space == null || project.Space < 3)
            {
                project.Space = 3;
            }
            //空行
            if (project.Space > 0)
            {
                // Each blank line is a content entry holding a single space; the Space > 0 test
                // above is always true after the clamp.
                for (int j = 0; j < project.Space; j++)
                {
                    order.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands { Command = " ", CommandDesc = "", CommandStyle = null, IsContent = true });
                }
            }
            // Printcut "S" gives a half cut, "A" gives a full cut, and any other value, null
            // included, adds no cut entry; the comparison is case-sensitive.
            if (project.Printcut == "S")
            {//表示需要切纸打印
                order.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands { Command = "半切纸模式并切纸", CommandDesc = "半切纸模式并切纸", IsContent = false });
            }
            else if (project.Printcut == "A")
            {//表示需要切纸打印
                order.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands { Command = "全切纸模式并切纸", CommandDesc = "全切纸模式并切纸", IsContent = false });
            }

            // The alarm entry takes Alarmorder unchanged as its command name, so whatever the
            // project holds, null included, is added; the end-marker entry that follows is the
            // last one appended.
            order.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands { Command = project.Alarmorder, CommandDesc = "蜂鸣器", IsContent = false });

            order.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands { Command = "打印结束符", CommandDesc = "打印结束符", IsContent = false });
        }
        #endregion

        #region 生成空格

        /// <summary>
        /// 生成小计代表的空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string GetEmptyChar(int count)
        {
            // Returns count spaces; a zero or negative count gives an empty string. PrintStrAlign
            // uses it to fill the right side after centring.
            string emptStr = string.Empty;
            for (int i = 0; i < count; i++)
            {
                emptStr += " ";
            }
            return emptStr;
        }
        #endregion

        #region 方法字符串拆分
        /// <summary>
        /// 方法字符串拆分
        /// </summary>
        /// <param name="dishName">菜品名称</param>
        /// <param name="maxByteCount">每行打印的最大字节数</param>
        /// <returns></returns>
        public static List<string> SplitDishName(string dishName, int maxByteCount, bool isBig)
        {

            List<string> lstDish = new List<string>();
            string tempDishName = string.Empty;//菜品名称
            // Large font halves the byte budget with integer division, so 33 becomes 16, matching
            // the doubled width of each character.
            maxByteCount = isBig ? maxByteCount / 2 : maxByteCount;
            for (int i = 0; i < dishName.Length; i++)
            {
                char s = dishName[i];
                // Greedy wrap: a character joins the current line unless it would push that line's
                // byte count past the budget, in which case the line is stored and the character
                // starts the next one. Bytes come from Encoding.Default, so the per-character
                // count depends on the platform's default encoding, unlike the gb2312 counts used
                // further down. With a budget of 4 and two bytes per Chinese character, "鱼香肉丝"
                // becomes "鱼香" and "肉丝".
                if (System.Text.Encoding.Default.GetByteCount(tempDishName + s) > maxByteCount)
                {
                    lstDish.Add(tempDishName);
                    tempDishName = s.ToString();
                }
                else
                {
                    tempDishName += s;
                }
                // The last partial line is flushed only on the final character, so an empty
                // dishName returns an empty list.
                if (i == dishName.Length - 1)
                {
                    if (!string.IsNullOrEmpty(tempDishName))
                    {
                        lstDish.Add(tempDishName);
                    }
                }
            }
            return lstDish;
        }
        #endregion
        #endregion

        #region 字符串格式

        #region 小票内容
        #region 创建打印命令集合
        /// <summary>
        /// 打印对齐
        /// </summary>
        /// <param name="str">指定字符串</param>
        /// <param name="intLen">对齐长度</param>
        /// <param name="align">对齐方式</param>
        /// <returns></returns>
        public static string PrintStrAlign(string str, int intLen, System.Drawing.ContentAlignment align)
        {
            // temp
            int temp = 0;
            //定义文本字节长度
            int strByte = System.Text.Encoding.Default.GetByteCount(str);
            // strByte is the width in bytes and _strlen is the character count. PadLeft and
            // PadRight take a total length in characters, so each padding target below adds the
            // byte shortfall to _strlen.
            int _strlen = str.Length;
            // A zero width blanks the text. Padding happens only when the character count is below
            // intLen; otherwise the string is returned unchanged and is never truncated.
            if (intLen == 0) str = "";
            else if (str.Length < intLen)
            {//当字符串字节小于对其长度时
                //判断文本对齐方式
                //左对齐、右对齐、居中
                switch (align)
                {
                    case System.Drawing.ContentAlignment.TopCenter:
                    case System.Drawing.ContentAlignment.MiddleCenter:
                    case System.Drawing.ContentAlignment.BottomCenter:
                        // Centring needs at least two spare bytes. Take intLen 10 and "AB中" at 4
                        // bytes and 3 characters, with 中 as two bytes: temp = (10-4)/2+3 = 6,
                        // which gives 3 leading spaces and 7 bytes, and then 3 trailing spaces
                        // bring the line to 10 bytes.
                        if (strByte + 1 < intLen)
                        {
                            temp = (intLen - strByte) / 2 + _strlen;
                            str = str.PadLeft(temp < 0 ? 0 : temp, ' ');
                            strByte = System.Text.Encoding.Default.GetByteCount(str);
                            if (strByte < intLen) str += GetEmptyChar(intLen - strByte);
                        }
                        break;
                    case System.Drawing.ContentAlignment.TopRight:
                    case System.Drawing.ContentAlignment.MiddleRight:
                    case System.Drawing.ContentAlignment.BottomRight:
                        if (str.Length < intLen)
                        {
                            // Right alignment pads to intLen bytes: for the same "AB中", temp =
                            // 10-4+3 = 9, so 6 spaces go in front. If strByte already exceeds
                            // intLen, temp is below the length and PadLeft leaves the string as it
                            // is; the clamp keeps a negative width away from PadLeft, which throws
                            // on negative values.
                            temp = intLen - strByte + _strlen;
                            str = str.PadLeft(temp < 0 ? 0 : temp, ' ');
                        }
                        break;
                    case System.Drawing.ContentAlignment.TopLeft:
                    case System.Drawing.ContentAlignment.MiddleLeft:
                    case System.Drawing.ContentAlignment.BottomLeft:
                    default:
                        if (str.Length < intLen)
                        {
                            // Left alignment and any unlisted alignment pad the right side the
                            // same way, so "AB中" in a width of 10 gets 6 trailing spaces.
                            temp = intLen - strByte + _strlen;
                            str = str.PadRight(temp < 0 ? 0 : temp, ' ');
                        }
                        break;
                }
            }
            return str;
        }

        public static string PrintStrAlignForSize(List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> list, string dishName, string quantity, int intLen, string size, string strPrice = "")
        {
            // Widths here are gb2312 byte counts multiplied by beishu, which is 2 only for 大号字;
            // every other size, null included, counts as 1.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("gb2312");
            int nameByteCount = enc.GetByteCount(dishName);
            int quantityByteCount = enc.GetByteCount(quantity);
            int beishu = 1;
            if (size == "大号字")
            {
                beishu = 2;
            }
            string ss = string.Empty;
            if ((nameByteCount + quantityByteCount) * beishu < intLen)
            {
                // The padding is counted in columns, so it is divided by beishu to get characters.
                // For example, intLen 32, dishName "鱼香肉丝" (8 bytes), quantity "x2" (2 bytes), large font:
                // (8+2)*2=20 columns, so (32-20)/2=6 spaces are added after the name.
                ss = dishName.PadRight(dishName.Length + (intLen - ((nameByteCount + quantityByteCount) * beishu)) / beishu, ' ');
                ss += quantity;
                list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                {
                    Command = ss,
                    CommandDesc = !string.IsNullOrEmpty(size) && size != "小号字" ? ";;;" : "",
                    IsContent = true,
                    CommandStyle = GetSizeStyle(size, ss, "")
                });
            }
            else
            {
                // The name and quantity do not fit on one line, so the name is wrapped greedily by
                // column count and each full piece becomes its own content entry. In this branch
                // the returned ss is set only when the quantity shares the last line; otherwise
                // the method returns an empty string, and an empty dishName adds no entries.
                string s = string.Empty;
                for (int i = 0; i < dishName.Length; i++)
                {
                    char str = dishName[i];
                    if (enc.GetByteCount(s + str) * beishu > intLen)
                    {
                        list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                        {
                            Command = s,
                            CommandDesc = !string.IsNullOrEmpty(size) && size != "小号字" ? ";;;" : "",
                            IsContent = true,
                            CommandStyle = GetSizeStyle(size, s, "")
                        });
                        s = str.ToString();
                    }
                    else
                    {
                        // Characters appended to a line are trimmed, so a space inside a line is
                        // dropped, while a space that starts a new line is kept.
                        s += str.ToString().Trim();
                    }
                    // On the last character, the remainder decides where the quantity goes. With
                    // intLen 32, large font, a 12-byte remainder and "x2", (12+2)*2 = 28 fits, so
                    // (32-28)/2 = 2 spaces go between them. With a 16-byte remainder it would be
                    // 36 columns, so the quantity gets its own line padded to 32/2 = 16
                    // characters.
                    if (i == dishName.Length - 1)
                    {
                        if ((enc.GetByteCount(s) + quantityByteCount) * beishu > intLen)
                        {//当一行 不能放置数量的时候 另起一行 
                            list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                            {
                                Command = s,
                                CommandDesc = !string.IsNullOrEmpty(size) && size != "小号字" ? ";;;" : "",
                                IsContent = true,
                                CommandStyle = GetSizeStyle(size, s, "")
                            });
                            // intLen / beishu turns columns back into characters, right-aligning
                            // the quantity across the line.
                            list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                            {
                                Command = quantity.PadLeft(intLen / beishu, ' '),
                                CommandDesc = !string.IsNullOrEmpty(size) && size != "小号字" ? ";;;" : "",
                                IsContent = true,
                                CommandStyle = GetSizeStyle(size, (quantity.PadLeft(intLen / beishu, ' ')), "")
                            });
                        }
                        else
                        {
                            // The one-line padding formula is applied to the remainder, putting
                            // the quantity flush with the right edge.
                            ss = s.PadRight(s.Length + (intLen - ((enc.GetByteCount(s) + quantityByteCount) * beishu)) / beishu, ' ');
                            ss += quantity;
                            list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                            {
                                Command = ss,
                                CommandDesc = !string.IsNullOrEmpty(size) && size != "小号字" ? ";;;" : "",
                                IsContent = true,
                                CommandStyle = GetSizeStyle(size, ss, "")
                            });
                        }
                    }
                }
            }
            // 返回字符串
            return ss;
        }

        /// <summary>
        /// 获取字体大小的组合命令
        /// </summary>
        /// <param name="size"></param>
        /// <param name="title"></param>
        /// <returns></returns>
        public static string GetSizeStyle(string size, string title, string value = "")
        {
            // Builds a ";;;"-separated string with the text between the enable and cancel command
            // names for the size, starting and ending with ";;;". For 小号字 there are no command
            // names, giving ";;;;;;" + title + value + ";;;;;;". Any other size, null and 条形码
            // included, returns null, so the entry gets no style.
            string sizeStyle = ";;;";
            switch (size)
            {
                case "小号字":
                    sizeStyle = sizeStyle + ";;;" + title + value + ";;;";
                    break;
                case "中号字":
                    // These command names match the ones GetCommands adds as separate entries, so
                    // the enlarged text is followed by the matching cancel names inside the same
                    // string.
                    sizeStyle = sizeStyle + ";;;倍高;;;汉字倍高;;;" + title + value + ";;;取消倍高;;;取消汉字倍高;;;";
                    break;
                case "大号字":
                    sizeStyle = sizeStyle + ";;;倍宽倍高;;;汉字倍宽倍高;;;" + title + value + ";;;取消倍宽倍高;;;取消汉字倍宽倍高;;;";
                    break;
                default:
                    return null;
            }
            return sizeStyle + ";;;";
        }

        /// <summary>
        /// 拆分字符统一成条打印
        /// </summary>
        /// <param name="list"></param>
        /// <param name="str"></param>
        /// <param name="size"></param>
        /// <param name="maxByteCount"></param>
        public static void CreatePirntCommands(List<EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands> list, string str, string size, int maxByteCount, string align = "1")
        {
            // Uses the same gb2312 byte width and beishu rule as PrintStrAlignForSize.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("gb2312");
            int beishu = 1;
            if (size == "大号字")
            {
                beishu = 2;
            }
            string sizeType = string.Empty;
            // 条形码 entries are marked by the CommandDesc "条形码" and carry no style, because
            // GetSizeStyle returns null for that size. Other non-small sizes get ";;;", and small
            // or empty sizes get an empty description.
            if (size == "条形码")
            {
                sizeType = "条形码";
            }
            else
            {
                sizeType = !string.IsNullOrEmpty(size) && size != "小号字" ? ";;;" : "";
            }
            // Text wider than maxByteCount columns is split greedily by columns. Only the last
            // piece can be centred; the earlier pieces fill their lines.
            if (enc.GetByteCount(str) * beishu > maxByteCount)
            {
                string s = string.Empty;
                for (int i = 0; i < str.Length; i++)
                {
                    char ch = str[i];
                    if (enc.GetByteCount(s + ch) * beishu > maxByteCount)
                    {
                        list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                        {
                            Command = s,
                            CommandDesc = sizeType,
                            IsContent = true,
                            CommandStyle = GetSizeStyle(size, s, "")
                        });
                        s = ch.ToString();
                    }
                    else
                    {
                        s += ch;
                    }
                    if (i == str.Length - 1)
                    {

                        // The remainder is never empty here, since it holds at least the last
                        // character. Align values other than "2" add no left padding.
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (align == "2")
                            {
                                // When centring the last wrapped line, the free columns are
                                // divided by 2 * beishu and then 1 is subtracted. With maxByteCount 32, a
                                // 6-byte remainder and large font, (32-12)/4-1 = 4 spaces. A
                                // negative result is clamped to 0.
                                int paddleft = ((int)maxByteCount - enc.GetByteCount(s) * beishu) / (2 * beishu) - 1;

                                if (paddleft < 0)
                                { paddleft = 0; }
                                s = "".PadLeft(paddleft, ' ') + s;
                            }

                            list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                            {
                                Command = s,
                                CommandDesc = sizeType,
                                IsContent = true,
                                CommandStyle = GetSizeStyle(size, s, "")
                            });
                        }
                    }
                }
            }
            else
            {
                // Text that fits is centred without subtracting the 1 used in the wrapped case.
                // With maxByteCount 32 and a 4-byte "出品", large font gives (32-8)/4 = 6 spaces and
                // normal font gives (32-4)/2 = 14. An empty str still adds an entry, padded to
                // half the width when centred.
                if (align == "2")
                {
                    int paddleft = 0;
                    if (beishu == 2)
                    {
                        paddleft = (maxByteCount - enc.GetByteCount(str) * beishu) / 4;
                    }
                    else
                    {
                        paddleft = (maxByteCount - enc.GetByteCount(str) * beishu) / 2;
                    }
                    if (paddleft < 0)
                    { paddleft = 0; }
                    str = "".PadLeft(paddleft, ' ') + str;
                }
                list.Add(new EVMETOR.Client.Common.KitchenPrintClass.Printer.PirntCommands
                {
                    Command = str,
                    CommandDesc = sizeType,
                    IsContent = true,
                    CommandStyle = GetSizeStyle(size, str, "")
                });

            }
        }
        #endregion
        #endregion

        #endregion
    }
}
