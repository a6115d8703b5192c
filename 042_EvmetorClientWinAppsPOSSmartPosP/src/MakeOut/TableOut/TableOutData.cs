/*
 * Builds the display model for a dish-out screen organised by table. Each area holds its desks,
 * and each desk holds the pending dish rows of its bill. The area's pending count adds up the
 * desks' row counts. Each desk works out its urge, add and overdue totals from the quantities
 * still to be served on its rows. The Show properties turn desk, order, reservation and merge
 * state into short labels for a tile. They read inherited desk and order data as well as the rows.
 * Every derived value is recomputed on each read from the current data and the clock, and several
 * are left out of JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Sale.SaleOrder;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.TableOut
{
    /// <summary>
    /// An area entry extends the inherited area data with the desks whose pending dishes are shown
    /// under it.
    /// </summary>
    public class TableOutData : DeskAreaData
    {
        /// <summary>
        /// Starts as an empty list, so a new area reports zero pending rows; the null check below
        /// still covers a list replaced with null.
        /// </summary>
        public List<TableOutDeskData> DeskDataList = new List<TableOutDeskData>();
        /// <summary>
        /// 待出单数
        /// </summary>
        [JsonIgnore]
        public int DishOutCount
        {
            get
            {
                // Adds up row counts, not quantities: two desks with 3 and 2 pending rows give 5,
                // whatever quantity each row carries.
                return (DeskDataList == null || DeskDataList.Count <= 0) ? 0 : DeskDataList.Sum(x => x.DishOutCount);
            }
        }
    }
    /// <summary>
    /// A desk tile extends the inherited desk data with the dish rows still to be served and the
    /// labels drawn from them.
    /// </summary>
    public class TableOutDeskData : DeskData
    {
        public List<BaseOutData> DishOutDataList = new List<BaseOutData>();
        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNo
        {
            get
            {
                if (DishOutDataList != null && DishOutDataList.Count > 0)
                {
                    // Takes the bill number from the first row only, so every row in the list is
                    // expected to belong to the same bill.
                    return DishOutDataList[0].BillNo;
                }
                return "";
            }
        }
        /// <summary>
        /// 待出品菜品数量
        /// </summary>
        public int DishOutCount
        {
            get
            {
                // Counts rows, not quantities, so one row with quantity 3 still counts as 1; a
                // null list gives 0.
                return DishOutDataList?.Count ?? 0;
            }
        }
        /// <summary>
        /// 催菜数组
        /// </summary>
        [JsonIgnore]
        public int UrgeCount
        {
            get
            {
                // Sums the quantity still to be served on each row marked "C", not the number of
                // rows, then truncates to int: urged rows with 1.5 and 2 left give 3.5, shown as
                // 3.
                return (int)(DishOutDataList?.Where(x => x.Hurry == "C").Sum(x => x.TreatMakeOutNum) ?? 0);
            }
        }
        /// <summary>
        /// 加菜数
        /// </summary>
        [JsonIgnore]
        public int AddCount
        {
            get
            {
                // Same rule as the urge total, but for rows marked "Y"; only the quantity still to
                // be served counts, so rows already fully served or returned add nothing.
                return (int)(DishOutDataList?.Where(x => x.Hurry == "Y").Sum(x => x.TreatMakeOutNum) ?? 0);
            }
        }
        /// <summary>
        /// 超时数
        /// </summary>
        [JsonIgnore]
        public int TimeOutCount
        {
            get
            {
                // Repeats the row-level overdue test inline: a row counts when its warn time
                // parses and is earlier than now. A Warn text that does not parse throws here, as
                // it does in the row property.
                return (int)(DishOutDataList?.Where(x => !string.IsNullOrEmpty(x.Warn) && DateTime.Parse(x.Warn) < DateTime.Now).Sum(x => x.TreatMakeOutNum) ?? 0);
            }
        }
        [JsonIgnore]
        public string ShowDeskName
        {
            // Cuts the desk name to a display width of about ten units. Characters that the system
            // ANSI code page stores in two bytes count 1.5, and all others count 1.
            get
            {
                var result = DeskName;
                var sb = new StringBuilder();
                float len = 0;
                for (int i = 0; i < result.Length; i++)
                {
                    string tempString = result[i].ToString();
                    // The character that pushes the width past 10 is appended before the "..".
                    // With ten single-byte characters the width reaches exactly 10, so a
                    // ten-character name is kept whole, and an eleventh character gives eleven
                    // characters plus "..". Seven double-byte characters reach 10.5, so they are
                    // followed by "..".
                    sb.Append(tempString);
                    if (Encoding.Default.GetByteCount(tempString) == 2)
                    {
                        len += 1.5F;
                    }
                    else
                    {
                        len += 1;
                    }
                    if (len > 10)
                    {
                        sb.Append("..");
                        break;
                    }
                }
                return sb.ToString();
            }
        }
        [JsonIgnore]
        public string ShowHint
        {
            // Builds the status line in a fixed order: urge, overdue and added-dish tags first,
            // then hold state, and only when nothing was written does it fall back to the pending
            // amount or an order-state word.
            get
            {
                var result = "";
                if (UrgeCount > 0)
                {
                    result += $"催({UrgeCount}); ";
                }
                if (TimeOutCount > 0)
                {
                    result += $"超({TimeOutCount}); ";
                }
                if (AddCount > 0)
                {
                    result += $"加({AddCount}); ";
                }

                if (OrderData != null && OrderData.ItemList != null)
                {
                    // Counts the hold items across the whole order, not just this desk's pending
                    // rows.
                    var hangUpCount = OrderData.ItemList.Where(x => x.ProgressState == SaleItemProgressStatus.Hangup).ToList().Count;
                    //整单待叫
                    if (hangUpCount > 0 && hangUpCount == OrderData.ItemList.Where(x => x.Memo != "Premium" && x.ChronographyItem == null).ToList().Count)
                    {
                        result = "整单待叫";
                    }
                    //部分菜品待叫/暂存
                    else if(hangUpCount > 0)
                    {
                        if(DishOutDataList != null)
                        {
                            // For a partial hold, the count shown is recounted from this desk's
                            // pending rows. It keeps the order-wide count only when the row list
                            // is null.
                            hangUpCount = DishOutDataList.Where(x => x.Progressstate == SaleItemProgressStatus.Hangup).ToList().Count;
                        }
                        if(hangUpCount > 0)
                        {
                            result += $"待({hangUpCount});";
                        }
                    }
                   
                }
                if (string.IsNullOrEmpty(result))
                {
                    if ((DishOutDataList?.Count ?? 0) > 0)
                    {
                        // With pending rows and no tag, the line shows the value still to be
                        // served: the sum of price times remaining quantity, rounded to two
                        // places. A row of price 12.5 with 2 left plus a row of price 8 with 1
                        // left shows ¥33.0.
                        result = $"¥{Math.Round(DishOutDataList.Sum(x => x.Price * x.TreatMakeOutNum), 2)}";
                    }
                    else
                    {
                        if (OrderData != null && OrderData.ItemList != null)
                        {
                            //赠送的
                            var presentedList = OrderData.ItemList
                                .Where(x => x.ChildItems != null && x.ChildItems.Count > 0)
                                .SelectMany(x => x.ChildItems)
                                .Where(t => t.IsPresented != "N")
                                .ToList();
                            //开台
                            if (OrderData.ItemList.Count <= 0)
                            {
                                // An order with no items at all means the table has only been
                                // opened.
                                result = "开台";
                            }
                            //出品完成
                            else if (presentedList.Count > 0 || OrderData.ItemList.Where(x => x.Memo != "Premium" && x.ProgressState != SaleItemProgressStatus.Hangup
                                                                        && x.ChronographyItem == null && x.IsPresented != "N").ToList().Count > 0)
                            {
                                // This branch is reached only when the desk has no pending rows,
                                // so the served-out label is chosen here. If no item qualifies,
                                // the result stays empty.
                                if ((DishOutDataList?.Count ?? 0) <= 0)
                                {
                                    result = "出品完成";
                                }
                                else if (DishOutDataList.Count > 0 && UseState == DeskState.UnClean)
                                {
                                    //未清台
                                    result = "未清台";
                                }
                            }
                        }
                    }
                }
                return result;
            }
        }
        [JsonIgnore]
        public string ShowMask
        {
            // Picks one short tag for how the desk is linked to other desks. An order spanning
            // more than one desk marks the master desk, and a desk with a master shows the
            // master's name. A shared-table order overrides both with its one-based index.
            get
            {
                var result = "";
                if (OrderData != null && OrderData.DeskList.Count > 1)
                {
                    result = "主桌";
                }
                else if (MasterDesk != null)
                {
                    result = "并" + MasterDesk.DeskName;
                }
                else
                {
                    result = "";
                }
                if (IsAddOrder)
                {
                    // OrderIndex is zero-based, so the first shared order shows as 1.
                    result = "拼" + (OrderIndex + 1);
                }

                if (result.Length > 4)
                {
                    // Keeps at most four characters: a master named "VIP01" gives the
                    // five-character "并VIP01", shown as "并VIP..".
                    result = result.Substring(0, 4) + "..";
                }
                return result;
            }
        }
        [JsonIgnore]
        public string ShowSeatCount
        {
            get
            {
                // Starts from the guest count on the order. A reservation then overrides it with
                // its own party size, and the seat count is always the divisor: 4 reserved on a
                // 6-seat desk shows "4/6".
                int subCount = 0;
                if (OrderData != null)
                {
                    subCount = OrderData.ConsumerCount;
                }
                if (DeskSubdata != null)
                {
                    subCount = DeskSubdata.SubNum;
                }
                var result = $"{subCount}/{SeatCount}";
                // A desk in the UnReceive state shows the pending-confirmation text instead of any
                // count.
                if (WctState == DeskWctState.UnReceive)
                {
                    result = "待确认";
                }

                return result;
            }
        }
        [JsonIgnore]
        public string ShowDuration
        {
            // Prefers the time since the desk's first bill. Without it, the longest wait among the
            // pending rows is used. The result is capped at 9999 and truncated, so 90.7 minutes
            // shows "90min".
            get
            {
                //服务器并台模式,桌台开单时间
                var deskOpenTime = DateTime.Now;
                double minCount = 0;
                if (!string.IsNullOrWhiteSpace(DeskFirstBillDate))
                {
                    // If the text does not parse, TryParse leaves DateTime.MinValue, the span
                    // becomes huge, and the cap below turns it into 9999min.
                    DateTime.TryParse(DeskFirstBillDate, out deskOpenTime);
                    var datetime1 = new TimeSpan(deskOpenTime.Ticks);
                    var datetime2 = new TimeSpan(DateTime.Now.Ticks);
                    // Duration makes the span positive whichever of the two times is later.
                    var datetimeSpan = datetime1.Subtract(datetime2).Duration();
                    minCount = datetimeSpan.TotalMinutes;
                }
                else if (DishOutDataList.Count > 0)
                {
                    // UseTime is whole minutes since each row's order time, so the oldest row
                    // decides the figure.
                    minCount = DishOutDataList.Max(x => x.UseTime);
                }
                minCount = minCount > 9999 ? 9999 : minCount;
                return $"{(int)minCount}min";
            }
        }
        /// <summary>
        /// 下单时间
        /// </summary>
        [JsonIgnore]
        public string ShowOrderTime
        {
            get
            {
                // Falls back in order: this desk's order, then the master desk's order, and the
                // earliest pending row only if the result is still empty. A reservation overrides
                // the first two.
                var result = "";
                if (OrderData != null)
                {
                    result = DateTime.Parse(OrderData.BillDate).ToString("HH:mm");
                }
                //获取主桌数据
                else if (MasterDesk != null && MasterDesk.OrderData != null)
                {
                    result = DateTime.Parse(MasterDesk.OrderData.BillDate).ToString("HH:mm");
                }
                else
                {
                    result = "";
                }
                //预约中台显示预约时间
                if (DeskSubdata != null)
                {
                    // A LateTime other than "0" adds how many minutes the reservation is held, so
                    // a 30 gives the time followed by a 30-minute hold note.
                    result = DeskSubdata.SubTime.ToString("HH:mm") + (DeskSubdata.LateTime != "0" ? "   预留" + DeskSubdata.LateTime + "分钟" : "");
                }
                //手机点餐未确认
                if (string.IsNullOrEmpty(result) && DishOutDataList != null && DishOutDataList.Count > 0)
                {
                    // The row with the largest UseTime was ordered first, so its HH:mm order time
                    // is shown.
                    result = DishOutDataList.OrderByDescending(x => x.UseTime).FirstOrDefault().OrderTime;
                }

                return result;
            }
        }
        /// <summary>
        /// Always a single space; it is a fixed value with no state behind it.
        /// </summary>
        public string TopBackground
        {
            get
            {
                return " ";
            }
        }

        public string BottomBackground
        {
            get
            {
                return " ";
            }
        }
        /// <summary>
        /// A selection flag kept on the desk object itself, apart from the per-row selection state.
        /// </summary>
        public bool IsCheck { get; set; }
    }
}
