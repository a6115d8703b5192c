/*
 * Prints kitchen labels for an order's dishes on a label printer chosen from local settings.
 * LabelPrint reads the settings and a hide flag from an ini file. It returns early when printing
 * is off, unconfigured or not wanted for the order kind in strType, then loads a printer class by
 * name through reflection and builds it from the label size and font options. It gathers dishes
 * from every table, keeps only those whose series is marked for label printing, and either hands
 * them to PriceTagPrint or fills one LabelData per portion or per dish line. Each LabelData goes
 * through CreatePrintStringForStandard or CreatePrintString and then to printer.PrintLabel, and
 * the walk stops once the printer sets IsBreak.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware.Services.BaseData;
using EVMETOR.Win;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Hardware.Printer;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 标签打印机打印公共类
    /// </summary>
    public static partial class GKitchenLabelPrinter
    {
        /// <summary>
        /// 标签打印
        /// </summary>
        /// <param name="order"></param>
        public static void LabelPrint(OrderMasterModel order, string strType, UTogoModel _togoModel = null)
        {
            /// <summary>
            /// 打印信息设置
            /// </summary>

            string isHide = "false";

            // When the ini file is missing it is created with the flag set to "false", so a first
            // run leaves isHide at its default; only an existing file is read. A value of "true"
            // in any letter case later puts the branch number instead of the company name on each
            // label.
            if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini"))
            {
                IniFileHelper.SetLocalSysParam("para", "LablePrintName", "false", System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
            }
            else
            {
                isHide = IniFileHelper.GetLocalSysParam("para", "LablePrintName", "false", System.Windows.Forms.Application.StartupPath + "\\Data\\HidePara.ini");
            }
            LabelPrintSetting setting = new LabelPrintSetting();                                   //标签打印机设置
            // The new instance only supplies LocalSettingName; it is replaced by the stored
            // setting object, and every check below reads that stored object.
            setting = ClientConfig.Current.GetLocalSetting(setting.LocalSettingName) as LabelPrintSetting;

            // Printing goes ahead only if label printing is "1", a model other than empty or NONE
            // is set, a printer name is set and the print type is not NONE; each failing check
            // returns without a message.
            if (setting.IsOpenLablePrint != "1") return;
            //当系统没有配置(标签)打印机时直接退出
            if (setting.LabelPrintModel == "" || setting.LabelPrintModel.ToUpper() == "NONE") return;
            if (setting.LablePrintName == "") return;

            // 外卖时按不同的打印方式进行打印.
            if (setting.LabelPrintType.ToUpper() == "NONE") return;

            // Builds the table text from each table's name, falling back to its number when the
            // name is empty; a table numbered T5 with no name and one named Hall 2 give "T5,Hall
            // 2" once the trailing comma is trimmed.
            string tableNo = string.Empty;
            order.Tables.ToList().ForEach(x =>
            {
                if (string.IsNullOrEmpty(x.TableName))
                {
                    tableNo += x.TableNo + ",";
                }
                else
                {
                    tableNo += x.TableName + ",";
                }
            });
            tableNo = tableNo.Trim(',');

            //外卖单打印档口显示
            switch (strType)
            {
                // strType selects the order kind: "1" prints only under normal-order or print-all
                // settings and keeps the table text, while "2", "3" and "4" need print-all or
                // takeaway settings and blank the table text.
                case "1":
                    {
                        if (!setting.LabelPrintType.Equals("正常点单") && !setting.LabelPrintType.Equals("全部打印")) return;
                    }
                    break;
                // "2" and "3" split on IsOutPrint: "2" runs only when it is not "1" and "3" only
                // when it is "1", while "4" ignores it.
                case "2":
                    {
                        if (!setting.LabelPrintType.Equals("全部打印") && !setting.LabelPrintType.Equals("外卖")) return;
                        if ("1".Equals(setting.IsOutPrint)) return;//只有档口打印外卖单才打台号
                        tableNo = string.Empty;
                    }
                    break;
                case "3":
                    {
                        if (!setting.LabelPrintType.Equals("全部打印") && !setting.LabelPrintType.Equals("外卖")) return;
                        if (!"1".Equals(setting.IsOutPrint)) return;//只有档口打印外卖单才打台号
                        tableNo = string.Empty;
                    }
                    break;
                case "4":
                    {
                        if (!setting.LabelPrintType.Equals("全部打印") && !setting.LabelPrintType.Equals("外卖")) return;
                        tableNo = string.Empty;
                    }
                    break;
                // Any other strType skips this filter and keeps the table text.
                default:
                    break;
            }

            // The printer class name comes from the model text: ChineseCap converts it and an
            // underscore is inserted after the second character. One model family is mapped to a
            // fixed class name instead.
            string printerName = ChinesePinYinHelper.ChineseCap(setting.LabelPrintModel);
            printerName = printerName.Insert(2, "_");
            if (setting.LabelPrintModel.Contains("佳博"))
            {
                printerName = "JB_GP_3120TL";
            }

            // The full type name is the LabelPrinter namespace, the converted name with hyphens
            // turned into underscores, and the suffix Printer. GetType searches LabelPrinter's own
            // assembly, ignores case and returns null instead of throwing, which the next check
            // reports to the user.
            string typeString = typeof(LabelPrinter).Namespace + "." + printerName.Replace("-", "_") + "Printer";
            Type type = typeof(LabelPrinter).Assembly.GetType(typeString, false, true);

            if (type == null)
            {
                MsgBox.Information("标签打印机参数不正确.", "");
                return;
            }

            int labelHeight = 0, labelWidth = 0;              //标签的高度，宽度

            // Setting "1" uses a fixed size of 38 wide by 35 high; otherwise LablePrintTemp holds
            // "width*height", so "60*40" gives width 60 and height 40.
            if (setting.LablePrintTempSet == "1")
            {
                labelWidth = 38;
                labelHeight = 35;
            }
            else
            {
                if (setting.LablePrintTemp != "")
                {
                    string[] temps = setting.LablePrintTemp.Split('*');
                    if (temps.Length == 2)
                    {
                        // A part that does not parse stays 0; printing stops only when both values
                        // are 0, so "60*x" goes on with height 0.
                        int.TryParse(temps[0], out labelWidth);
                        int.TryParse(temps[1], out labelHeight);
                    }
                }
            }

            if (labelHeight == 0 && labelWidth == 0) return;    //参数错误，退出
            /// <summary>
            /// 标签打印机设备信息
            /// </summary>
            LabelPrinterSetting paras = new LabelPrinterSetting
            {
                PrinterName = setting.LablePrintName,
                CommunicationPort = setting.LabelPrintPort,
                LabelHeight = labelHeight,
                LabelWidth = labelWidth,
                Model = setting.LabelPrintModel,
                RowHeight = (int)setting.LablePrintRowHeight,
                CodeHeight = (int)setting.BarCodeRowHeight,
                IsForwardDirectionPrint = setting.IsForwardDirection.Equals("1"),
                IsDishNameBigAndBold = setting.IsDishNameBigAndBold.Equals("1"),
                IsBillNoBigAndBold = setting.IsBillNoBigAndBold.Equals("1"),
                IsTakeawayBigAndBold = setting.IsTakeawayBigAndBold.Equals("1"),
                IsFractionBigAndBold = setting.IsFractionBigAndBold.Equals("1")
            };
            //自定义标签打印不采用档口打印机的设置
            if (setting.IsCustomLableprint.Equals("0"))
            {
                // For the standard layout ("0") only the dish name is bold, and the size
                // multipliers, blank offset and logo direction come from the settings; the custom
                // layout keeps the per-field bold flags set above.
                paras.IsDishNameBigAndBold = true;
                paras.IsBillNoBigAndBold = false;
                paras.IsTakeawayBigAndBold = false;
                paras.IsFractionBigAndBold = false;
                paras.LabelHeadSizeTimes = setting.LabelHeadSizeTimes;
                paras.DishNameSizeTimes = setting.DishNameSizeTimes;
                paras.DishMemoSizeTimes = setting.DishMemoSizeTimes;
                paras.LabelTailSizeTimes = setting.LabelTailSizeTimes;
                paras.Y_LabelBlankDirection = setting.Y_LabelBlankDirection;
                paras.Y_LabelBlank = setting.Y_LabelBlank;
                paras.LableLogoDirection = setting.LableLogoDirection;
            }
            // The printer is built with paras as the single constructor argument; a type that is
            // not a LabelPrinter yields null and an unsupported-model message.
            LabelPrinter printer = Activator.CreateInstance(type, paras) as LabelPrinter;
            if (printer == null)
            {
                MsgBox.Information("暂不支持的标签打印机型号:" + setting.LabelPrintModel, "");
                return;
            }
            //查询主副类
            List<OrderDishModel> _ListOrderDishes = new List<OrderDishModel>();
            _ListOrderDishes.Clear();
            // Dishes from all tables go into one list, so labels are numbered across the whole
            // order rather than per table.
            order.Tables.ToList().ForEach(x => _ListOrderDishes.AddRange(x.OrderDishes.ToList()));

            // 打印主副类菜品
            IClsService _ClsService = ServiceProxy.Create<IClsService>();
            // The series list is fetched from the base-data service on every call.
            IList<DishSeriesModel> _DishSeries = _ClsService.GetDishSeries();
            // Only sub-series with a non-null ParentNo whose LablePrint flag is Y in any case
            // qualify; with none, nothing is printed.
            List<DishSeriesModel> smallDishSeries = _DishSeries.Where(s => s.ParentNo != null && "Y".Equals(s.LablePrint, StringComparison.CurrentCultureIgnoreCase)).ToList();

            if (smallDishSeries == null || smallDishSeries.Count < 1) return;

            // Drops lines without a dish record and keeps only dishes whose ChStopflag is exactly
            // "N". The matching below reads item.Dish without a null check, so this filter has to
            // come first.
            _ListOrderDishes = _ListOrderDishes.Where(p => p.Dish != null).Where(p => "N".Equals(p.Dish.ChStopflag)).ToList();

            // Flags one printer model; for it, the label whose number equals the total is sent to
            // PrintLabel with an extra true argument.
            bool isDC502 = setting.LabelPrintModel.Contains("BTP-L520");

            //称重打印标签
            try
            {
                // In price-tag mode the dishes go to PriceTagPrint and the method returns. An
                // exception from the check or from PriceTagPrint is swallowed, and control then
                // continues into the regular label loop below.
                if (setting.IsPriceTagPrint.IsTrue())
                {
                    PriceTagPrint(isDC502, isHide, printer, setting, _ListOrderDishes, smallDishSeries);
                    return;
                }
            }
            catch
            {

            }

            // IsTotalAmount "0" selects per-portion labels; any other value prints one label per
            // dish line.
            bool isSplit = setting.IsTotalAmount == "0";
            bool isBreak = false;
            // Total for the n/total counter: the summed quantities of label-enabled dishes,
            // matched by trimmed series number against trimmed dish type number, so lines of 2 and
            // 1 give 3. It is summed before the quantity check in the loop, so every matching
            // line's quantity counts toward it.
            decimal totalCount = _ListOrderDishes.FindAll(x => smallDishSeries.Any(t => t.ChSeriesno.Trim().Equals(x.Dish.ChTypeno.Trim()))).Sum(x => x.NumNum);
            // bt is the running label number; it starts at 1 and rises after every printed label
            // in both branches.
            int bt = 1;
            //多少敢情就多少打印数据
            foreach (OrderDishModel item in _ListOrderDishes)
            {
                //是否查到主副类
                var _seriesno = smallDishSeries.Where(s => s.ChSeriesno.Trim().Equals(item.Dish.ChTypeno.Trim())).ToList();
                // Dishes outside the label-enabled series are skipped before the stop flag is
                // read, so a stop requested by the printer ends the walk at the next label-enabled
                // dish.
                if (_seriesno == null || _seriesno.Count < 1) continue;
                if (isBreak) break;
                // Lines with zero or negative quantity print nothing.
                if (item.NumNum > 0)
                {
                    //按份打印
                    if (isSplit && !item.Dish.ChElectscale.IsTrue())
                    {
                        // One label per portion, run while the index is below the quantity, so a
                        // quantity of 2.5 runs for 0, 1 and 2 and prints three labels.
                        // Scale-weighed dishes never come here; they always take the per-line
                        // branch.
                        for (int i = 0; i < item.NumNum; i++)
                        {
                            // Each portion label carries the unit price, amount 1 and weight 1,
                            // plus the dish name with its trimmed spec in brackets. The date drops
                            // the year when LabelBlank parses to a positive number, and the phone
                            // is the trimmed mobile number if set, else the landline or an empty
                            // string.
                            LabelData p = new LabelData
                            {
                                BillNo = item.ChBillno,
                                DishName = item.ChDishName + (string.IsNullOrEmpty(item.VchSpec) ? "" : ("(" + item.VchSpec.Trim() + ")")),
                                ItemNo = item.ChDishno.Trim(),
                                Price = item.NumPrice,
                                Amount = 1,
                                Weight = 1,
                                Remark = "",                               //整单备注要单独打印
                                TotalPC = (int)totalCount,
                                PCNo = bt,
                                BranchName = isHide.ToLower().Equals("true") ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany,
                                Date = setting.LabelBlank.TryInt() > 0 ? System.DateTime.Now.ToString("MM/dd HH:mm") : System.DateTime.Now.ToString("yy/MM/dd HH:mm"),
                                TableNo = tableNo,
                                CompanyAdd = ClientConfig.Current.OwnerBranch.VchAddress,
                                CompanyTel = string.IsNullOrWhiteSpace(ClientConfig.Current.OwnerBranch.VchHandtel) ? (ClientConfig.Current.OwnerBranch.VchTel ?? string.Empty) : ClientConfig.Current.OwnerBranch.VchHandtel.Trim(),
                                //是否拆分打印
                                IsSpit = isSplit
                            };
                            //外卖订单生成的出品单，去e单通单号显示内容

                            // 此处修改外卖单号显示的内容.
                            if (_togoModel != null && !string.IsNullOrEmpty(_togoModel.DaySeq))
                            {
                                // The bill number is the takeaway day sequence when there is one;
                                // otherwise a bill number longer than four characters is cut to
                                // its last four, so 100012345 prints as 2345, and shorter ones are
                                // kept whole.
                                p.BillNo = _togoModel.DaySeq;
                            }
                            else
                            {
                                if (item.ChBillno.Length > 4) p.BillNo = item.ChBillno.Substring(item.ChBillno.Length - 4, 4);
                            }
                            // The order kind text starts as dine-in, becomes takeaway for Business
                            // "3", and is replaced by the takeaway source text when a source other
                            // than XX is set.
                            p.Takeaway = "堂食";
                            if (order.Business == "3")
                            {
                                p.Takeaway = "外卖";
                            }
                            // With takeaway data, the customer address, name, phone and memo come
                            // from it, and the table memo is not used.
                            if (_togoModel != null)
                            {
                                if (!string.IsNullOrWhiteSpace(_togoModel.ChOrigin) && _togoModel.ChOrigin != "XX")
                                {
                                    p.Takeaway = _togoModel.ChOriginTxt;
                                }
                                p.CustAdd = _togoModel.VchAddress;
                                p.CustName = _togoModel.VchPerson;
                                p.CustTel = _togoModel.VchTel;
                                p.BillMemo = _togoModel.VchMemo;
                            }
                            else
                            {
                                // Without takeaway data the kind text can come from VchComputer:
                                // the part before the first colon is used unless it is blank or
                                // the POS-machine label, so "Kiosk:01" yields "Kiosk".
                                if ((!string.IsNullOrWhiteSpace(item.VchComputer)) && item.VchComputer.Contains(":"))
                                {
                                    string[] vchComputers = item.VchComputer.Split(':');
                                    if (vchComputers != null && vchComputers.Length > 0)
                                    {
                                        if (!string.IsNullOrWhiteSpace(vchComputers[0]) && !(vchComputers[0].Equals("POS机")))
                                        {
                                            p.Takeaway = vchComputers[0];
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(item.ChTableno))
                                {
                                    // The bill memo comes from the order table whose number
                                    // matches the dish's table, when one is found.
                                    OrderTableModel orderTable = order.Tables.ToList().Find(x => x.TableNo == item.ChTableno);
                                    if (orderTable != null)
                                    {
                                        p.BillMemo = orderTable.Memo;
                                    }
                                }
                            }

                            p.Origin = p.Takeaway;
                            if (setting.IsCustomLableprint.Equals("0"))
                            {
                                // Standard layout: the fraction reads "n/total". Byte lengths are
                                // taken with Encoding.Default here, before BillNo is reassigned
                                // below, so the padding is based on the shortened bill number.
                                p.Fraction = p.PCNo.ToString() + "/" + p.TotalPC.ToString();
                                int takeawayByteLen = Encoding.Default.GetByteCount(p.Takeaway ?? "");
                                int BillNoByteLen = Encoding.Default.GetByteCount(p.BillNo);
                                int FractionByteLen = Encoding.Default.GetByteCount(p.Fraction);


                                // Padding before the fraction, in integer division: with
                                // labelWidth 60, a 4-byte kind text, a 4-byte bill number and
                                // fraction "1/3" of 3 bytes, (30 - 8 - 8 - 6) / 4 = 2.
                                int fractionsPad = ((labelWidth / 2) - takeawayByteLen * 2 - BillNoByteLen * 2 - FractionByteLen * 2) / 4;



                                //修改取餐号和价格计算2018/10/19
                                if (_togoModel != null && !string.IsNullOrEmpty(_togoModel.DaySeq))
                                {
                                    p.BillNo = _togoModel.DaySeq;
                                }
                                else
                                {
                                    // Without a day sequence the bill field shows the table text.
                                    // Table Q000 instead shows "A" plus the last four bill
                                    // characters, or order.GetFoodNo when that is set, and a Q000
                                    // bill number under four characters keeps the earlier value.
                                    if (!(item.ChTableno.Equals("Q000")))
                                    {
                                        p.BillNo = tableNo;
                                    }
                                    else
                                    {
                                        if (item.ChBillno.Length >= 4)
                                        {
                                            p.BillNo = (order.GetFoodNo == null) ? "A" + item.ChBillno.Substring(item.ChBillno.Length - 4, 4) : order.GetFoodNo;
                                        }
                                    }
                                }

                                if (_togoModel != null)
                                {
                                    // With takeaway data, its Getfoodno replaces the bill field
                                    // unless the order's own GetFoodNo starts with B; the day
                                    // sequence is applied last and wins over both.
                                    if (!string.IsNullOrEmpty(_togoModel.Getfoodno) && (string.IsNullOrEmpty(order.GetFoodNo) || !order.GetFoodNo.StartsWith("B")))
                                    {
                                        p.BillNo = _togoModel.Getfoodno;
                                    }
                                    if (!string.IsNullOrEmpty(_togoModel.DaySeq))
                                    {
                                        p.BillNo = _togoModel.DaySeq;
                                    }
                                }

                                // Continuing the example, the width is 3 + 2 = 5, so the fraction
                                // becomes "  1/3". Math.Max keeps a negative sum from reaching
                                // PadLeft, and a width below the length leaves the text unchanged.
                                p.Fraction = p.Fraction.PadLeft(Math.Max(0, FractionByteLen + fractionsPad), ' ');
                                // The price is measured as printed, with the currency sign in
                                // front: 12.50 becomes "12.5" and 12.00 becomes "12".
                                int PriceByteLen = Encoding.Default.GetByteCount("￥" + p.Price.ToString("0.00").TrimEnd('0').Trim('.'));
                                int datesPad = (int)((labelWidth / 2) - PriceByteLen);
                                // The date is padded on the right to half the label width minus
                                // the price text bytes, so with width 60 and a 7-byte price text
                                // it fills 23 characters.
                                p.Date = p.Date.PadRight(datesPad, ' ');
                                int RemarkBytesLen = Encoding.Default.GetByteCount(p.CompanyTel ?? "");
                                int branchnamesPad = ((labelWidth / 2) - RemarkBytesLen - 1);
                                int BranchnameLen = Encoding.Default.GetByteCount(p.BranchName);

                            }
                            else
                            {
                                //010301修改,台号栏获取出品单号信息
                                if (order.GetFoodNo != null && order.GetFoodNo.StartsWith("B"))
                                {
                                    // Custom layout: the table field takes the order's GetFoodNo
                                    // when it starts with B, else the table text. Table Q000 gets
                                    // the "A" plus last-four value or GetFoodNo, and a Q000 bill
                                    // number under four characters is used whole.
                                    p.TableNo = order.GetFoodNo;
                                }
                                else if (!(item.ChTableno.Equals("Q000")))
                                {
                                    p.TableNo = tableNo;
                                }
                                else
                                {
                                    if (item.ChBillno.Length >= 4)
                                    {
                                        p.TableNo = (order.GetFoodNo == null) ? "A" + item.ChBillno.Substring(item.ChBillno.Length - 4, 4) : order.GetFoodNo;
                                    }
                                    else
                                    {
                                        p.TableNo = item.ChBillno;
                                    }
                                }

                                //自定义打印 增加取餐号

                                p.DishName = p.DishName + "--" + p.PCNo.ToString() + "/" + p.TotalPC.ToString();

                                // The dish name has now gained the counter, as in Noodles--2/3.
                                // With takeaway data the day sequence replaces the bill number,
                                // and Getfoodno replaces the table field unless GetFoodNo starts
                                // with B.
                                if (_togoModel != null)
                                {
                                    if (!string.IsNullOrEmpty(_togoModel.DaySeq))
                                    {
                                        p.BillNo = _togoModel.DaySeq;
                                    }
                                    if (!string.IsNullOrEmpty(_togoModel.Getfoodno) && (string.IsNullOrEmpty(order.GetFoodNo) || !order.GetFoodNo.StartsWith("B")))
                                    {
                                        p.TableNo = _togoModel.Getfoodno;
                                    }
                                }
                            }
                            #region 备注
                            // Memo lines are added only when the net quantity, ordered minus
                            // returned, is not zero, which keeps each per-portion division below
                            // from dividing by zero.
                            if (item.Memo != null && item.Memo.Count > 0 && item.NumNum - item.NumBack != 0)
                            {
                                //以正料，反料排序
                                item.Memo = item.Memo.OrderBy(m => m.ChMaterialflag).ToList();
                                // The sort by ChMaterialflag is written back into item.Memo, so it
                                // changes the order's own memo list and runs again for each
                                // portion label.
                                foreach (OrderDishMemoModel z in item.Memo)
                                {
                                    string zf = string.Empty;
                                    if (!setting.IsCustomLableprint.Equals("0"))
                                    {
                                        //备注显示菜品份数,打包留在打包打印体现
                                        if (!string.IsNullOrEmpty(z.ChQtyflag) && z.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                        {
                                            // In the custom layout, memo entries with ChQtyflag Y
                                            // show their per-portion count; entries with a price
                                            // add also show that add and raise this label's price.
                                            if (z.NumPriceAdd != 0)
                                            {
                                                // The modifier quantity is divided by the dish's net
                                                // quantity to get a per-portion share: 4 net
                                                // modifiers over 2 net dishes prints "*2", and a
                                                // price add of 3 prints "(￥6)". A dish whose
                                                // returned quantity equals its ordered quantity
                                                // has no modifier text here.
                                                zf = z.VchPrintMemo + "*" + ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack)).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "(￥" + (z.NumPriceAdd * ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack))).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ");";
                                                // The label price is the unit price plus each priced
                                                // memo's add times its per-portion share, applied on
                                                // every portion label.
                                                p.Price += z.NumPriceAdd * ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack));
                                            }
                                            else
                                                zf = z.VchPrintMemo + "*" + ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack)).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ";";
                                        }
                                        else
                                        {
                                            // Without the quantity flag only the per-portion price
                                            // add is shown, and it is still added into the price.
                                            if (z.NumPriceAdd != 0)
                                            {
                                                zf = z.VchPrintMemo + "(￥" + (z.NumPriceAdd * ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack))).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ");";
                                                p.Price += z.NumPriceAdd * ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack));
                                            }
                                            else
                                                zf = z.VchPrintMemo + ";";
                                        }
                                    }
                                    else
                                    {
                                        // The standard layout prints only the memo text, yet
                                        // priced memos still raise the label price by the same
                                        // per-portion amount.
                                        if (z.NumPriceAdd != 0)
                                        {
                                            zf = z.VchPrintMemo + ";";
                                            p.Price += z.NumPriceAdd * ((z.NumNum - z.NumBack) / (item.NumNum - item.NumBack));
                                        }
                                        else
                                            zf = z.VchPrintMemo + ";";
                                    }
                                    p.ZFDetail.Add(zf);
                                }
                            }
                            #endregion
                            // The standard ("0") and custom layouts use different builders for the
                            // printed rows; both get the filled LabelData and the printer.
                            List<PrintString> lst = new List<PrintString>();
                            //自定义标签打印
                            if (setting.IsCustomLableprint.Equals("0"))
                            {
                                lst = CreatePrintStringForStandard(p, printer);
                            }
                            else
                            {
                                lst = CreatePrintString(p, printer);
                            }
                            // For the flagged model, the label whose number equals the portion
                            // total gets the extra true argument; with the example total of 3 that
                            // is the third label.
                            if (isDC502 && bt == totalCount)
                                printer.PrintLabel(p, lst, true);
                            else
                                printer.PrintLabel(p, lst);
                            bt++;

                            // A printer that sets IsBreak ends this dish's portions, and the
                            // isBreak flag stops the outer loop as well.
                            if (printer.IsBreak)
                            {
                                isBreak = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // In non-split mode the total is reset to the number of label-enabled
                        // dish lines, so the counter counts lines rather than portions.
                        if (!isSplit) totalCount = _ListOrderDishes.Count(x => x.NumNum > 0 && smallDishSeries.Any(t => t.ChSeriesno.Trim().Equals(x.Dish.ChTypeno.Trim())));
                        // One label for the whole line: the price is quantity times unit price
                        // plus the line's price add, so 2 × 8.5 + 1 gives 18. Weight is the
                        // quantity for scale dishes and 1 otherwise, and amount is the quantity.
                        LabelData p = new LabelData
                        {
                            BillNo = item.ChBillno,
                            DishName = item.ChDishName,
                            ItemNo = item.ChDishno.Trim(),
                            Price = (item.NumNum * item.NumPrice) + item.NumPriceAdd,
                            Weight = (item.Dish.ChElectscale.IsTrue()) ? item.NumNum : 1,
                            Amount = item.NumNum,
                            Remark = "",                               //整单备注要单独打印
                            TotalPC = (int)totalCount,
                            PCNo = bt,
                            BranchName = isHide.ToLower().Equals("true") ? ClientConfig.Current.BranchNo : ClientConfig.Current.OwnerBranch.VchCompany,
                            Date = setting.LabelBlank.TryInt() > 0 ? System.DateTime.Now.ToString("MM/dd HH:mm") : System.DateTime.Now.ToString("yy/MM/dd HH:mm"),
                            TableNo = tableNo,
                            CompanyAdd = ClientConfig.Current.OwnerBranch.VchAddress,
                            CompanyTel = string.IsNullOrWhiteSpace(ClientConfig.Current.OwnerBranch.VchHandtel) ? (ClientConfig.Current.OwnerBranch.VchTel ?? string.Empty) : ClientConfig.Current.OwnerBranch.VchHandtel.Trim(),
                            //是否拆分打印
                            IsSpit = isSplit
                        };



                        //外卖订单生成的出品单，去e单通单号显示内容
                        // 此处修改外卖单号显示的内容.
                        if (_togoModel != null && !string.IsNullOrEmpty(_togoModel.DaySeq))
                        {
                            // The bill number, kind text and customer fields follow the same rules
                            // as in the per-portion branch.
                            p.BillNo = _togoModel.DaySeq;
                        }
                        else
                        {
                            if (item.ChBillno.Length > 4) p.BillNo = item.ChBillno.Substring(item.ChBillno.Length - 4, 4);
                        }
                        p.Takeaway = "堂食";
                        if (order.Business == "3")
                        {
                            p.Takeaway = "外卖";
                        }
                        if (_togoModel != null)
                        {
                            if (!string.IsNullOrWhiteSpace(_togoModel.ChOrigin) && _togoModel.ChOrigin != "XX")
                            {
                                p.Takeaway = _togoModel.ChOriginTxt;
                            }
                            p.CustAdd = _togoModel.VchAddress;
                            p.CustName = _togoModel.VchPerson;
                            p.CustTel = _togoModel.VchTel;
                            p.BillMemo = _togoModel.VchMemo;
                        }
                        else
                        {
                            if ((!string.IsNullOrWhiteSpace(item.VchComputer)) && item.VchComputer.Contains(":"))
                            {
                                string[] vchComputers = item.VchComputer.Split(':');
                                if (vchComputers != null && vchComputers.Length > 0)
                                {
                                    if (!string.IsNullOrWhiteSpace(vchComputers[0]) && !(vchComputers[0].Equals("POS机")))
                                    {
                                        p.Takeaway = vchComputers[0];
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(item.ChTableno))
                            {
                                OrderTableModel orderTable = order.Tables.ToList().Find(x => x.TableNo == item.ChTableno);
                                if (orderTable != null)
                                {

                                    p.BillMemo = orderTable.Memo;
                                }
                            }
                        }

                        p.Origin = p.Takeaway;
                        if (setting.IsCustomLableprint.Equals("0"))
                        {
                            // The standard layout computes the same fraction padding and sets the
                            // bill number from the day sequence or the table and Q000 rules, but
                            // the takeaway Getfoodno is not applied here.
                            p.Fraction = p.PCNo.ToString() + "/" + p.TotalPC.ToString();
                            int takeawayByteLen = Encoding.Default.GetByteCount(p.Takeaway ?? "");
                            int BillNoByteLen = Encoding.Default.GetByteCount(p.BillNo);
                            int FractionByteLen = Encoding.Default.GetByteCount(p.Fraction);


                            int fractionsPad = ((labelWidth / 2) - takeawayByteLen * 2 - BillNoByteLen * 2 - FractionByteLen * 2) / 4;


                            //修改取餐号和价格计算2018/10/19
                            if (_togoModel != null && !string.IsNullOrEmpty(_togoModel.DaySeq))
                            {
                                p.BillNo = _togoModel.DaySeq;
                            }
                            else
                            {
                                if (!(item.ChTableno.Equals("Q000")))
                                {
                                    p.BillNo = tableNo;
                                }
                                else
                                {
                                    if (item.ChBillno.Length >= 4)
                                    {
                                        p.BillNo = (order.GetFoodNo == null) ? "A" + item.ChBillno.Substring(item.ChBillno.Length - 4, 4) : order.GetFoodNo;
                                    }
                                }
                            }
                            // The fraction width is its byte length plus the computed padding, as
                            // in the per-portion branch.
                            p.Fraction = p.Fraction.PadLeft(FractionByteLen + fractionsPad, ' ');
                            int PriceByteLen = Encoding.Default.GetByteCount("￥" + p.Price.ToString("0.00").TrimEnd('0').Trim('.'));
                            int datesPad = (int)((labelWidth / 2) - PriceByteLen);
                            p.Date = p.Date.PadRight(datesPad, ' ');
                            int RemarkBytesLen = Encoding.Default.GetByteCount(p.CustTel ?? "");
                            int branchnamesPad = ((labelWidth / 2) - RemarkBytesLen - 1);
                            int BranchnameLen = Encoding.Default.GetByteCount(p.BranchName);

                        }
                        else
                        {
                            //010301修改,台号栏获取出品单号信息
                            if (order.GetFoodNo != null && order.GetFoodNo.StartsWith("B"))
                            {
                                // The custom layout picks the table field and appends the counter
                                // to the dish name as in the per-portion branch. The bill number
                                // keeps the day sequence or shortened number set above, and
                                // Getfoodno is not applied.
                                p.TableNo = order.GetFoodNo;
                            }
                            else if (!(item.ChTableno.Equals("Q000")))
                            {
                                p.TableNo = tableNo;
                            }
                            else
                            {
                                if (item.ChBillno.Length >= 4)
                                {
                                    p.TableNo = (order.GetFoodNo == null) ? "A" + item.ChBillno.Substring(item.ChBillno.Length - 4, 4) : order.GetFoodNo;
                                }
                                else
                                {
                                    p.TableNo = item.ChBillno;
                                }
                            }

                            //自定义打印 增加取餐号

                            p.DishName = p.DishName + "--" + p.PCNo.ToString() + "/" + p.TotalPC.ToString();
                        }
                        #region 备注

                        //新增判断‘+’
                        bool isfirst = false;

                        // Memo entries print whenever there are any, whatever the net quantity,
                        // since nothing in this branch divides by the dish quantity.
                        if (item.Memo != null && item.Memo.Count > 0)
                        {
                            //以正料，反料排序
                            item.Memo = item.Memo.OrderBy(m => m.ChMaterialflag).ToList();
                            foreach (OrderDishMemoModel z in item.Memo)
                            {
                                string zf = string.Empty;
                                // The standard layout prints only the memo text. The custom layout
                                // shows the memo's net quantity and its price add times that
                                // quantity, and neither layout changes the label price, which
                                // already includes the line's NumPriceAdd.
                                if (setting.IsCustomLableprint.Equals("0"))
                                {
                                    zf = z.VchPrintMemo + ";";

                                }
                                else
                                {

                                    //备注显示菜品份数,打包留在打包打印体现
                                    if (!string.IsNullOrEmpty(z.ChQtyflag) && z.ChQtyflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (z.NumPriceAdd != 0)
                                        {
                                            // A memo with 3 ordered, 1 returned and a price add of
                                            // 2 reads "*2(￥4);": "2.00" loses its trailing zeros
                                            // and then the bare decimal point.
                                            zf = z.VchPrintMemo + "*" + (z.NumNum - z.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + "(￥" + (z.NumPriceAdd * (z.NumNum - z.NumBack)).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ");";
                                        }
                                        else
                                            zf = z.VchPrintMemo + "*" + (z.NumNum - z.NumBack).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ";";
                                    }
                                    else
                                    {
                                        if (z.NumPriceAdd != 0)
                                        {
                                            zf = z.VchPrintMemo + "(￥" + (z.NumPriceAdd * (z.NumNum - z.NumBack)).ToString("#0.00").TrimEnd('0').TrimEnd('.') + ");";
                                        }
                                        else
                                            zf = z.VchPrintMemo + ";";
                                    }
                                }
                                //显示“+”
                                if (!string.IsNullOrWhiteSpace(z.ChMaterialflag) && z.ChMaterialflag.Equals("Y", StringComparison.CurrentCultureIgnoreCase) && !isfirst)
                                {
                                    // Entries are sorted by ChMaterialflag, so the first one
                                    // flagged Y gets a leading "+" and later ones do not; isfirst
                                    // starts false again for each dish line.
                                    zf = "+" + zf;
                                    isfirst = true;
                                }
                                p.ZFDetail.Add(zf);
                            }
                        }
                        #endregion

                        // In this branch the counter is advanced after the last-label check, so
                        // the check compares the number just printed with the total.
                        List<PrintString> lst2 = new List<PrintString>();
                        //自定义标签打印
                        if (setting.IsCustomLableprint.Equals("0"))
                        {
                            lst2 = CreatePrintStringForStandard(p, printer);
                        }
                        else
                        {
                            lst2 = CreatePrintString(p, printer);
                        }
                        // For the flagged model, the extra true argument goes to the label whose
                        // number equals the line count set above.
                        if (isDC502 && bt == totalCount)
                            printer.PrintLabel(p, lst2, true);
                        else
                            printer.PrintLabel(p, lst2);
                        bt++;
                        // As in the per-portion branch, IsBreak also stops the outer loop.
                        if (printer.IsBreak)
                        {
                            isBreak = true;
                            break;
                        }
                    }
                }
            }
        }
    }
}
