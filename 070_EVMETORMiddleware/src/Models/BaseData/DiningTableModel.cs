using System;

namespace EVMETOR.Middleware.Models.BaseData {
    /// <summary>
    /// 餐桌信息
    /// </summary>
    [Serializable]
    public class DiningTableModel:BaseViewModel {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DiningTableModel() {
            // Defaults describe a free, unlocked, active dine-in table for one guest, so a fresh
            // instance reads as an open table before storage fills it in.
            Id = 0;
            Temp = "N";
            Person = 1;
            Kind = "0";
            Lockflag = "N";
            Stopflag = "N";
            // Matches StopName's computed text for Stopflag "N"; StopName has an empty setter, so
            // this assignment has no effect.
            StopName = "未停用";
            State = "N";
            // CardId and BanquetTypeNo start empty rather than null so string comparisons on a new
            // table do not need a null check.
            CardId = string.Empty;
            SelectedStatus = "0";
            BanquetTypeNo = "";
        }

        /// <summary>
        /// 是否已选
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 餐桌编号
        /// </summary>
        public virtual string Tableno { get; set; }
        /// <summary>
        /// 是否合桌
        /// </summary>
        public virtual string Temp { get; set; }
        /// <summary>
        /// 桌名
        /// </summary>
        public virtual string Tablename { get; set; }
        /// <summary>
        /// 桌型编号
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        /// 区域编号
        /// </summary>
        public virtual string Areano { get; set; }
        /// <summary>
        /// 当前餐桌所坐人数（1人时显示是散客）
        /// </summary>
        public virtual int Person { get; set; }
        /// <summary>
        /// 账单
        /// </summary>
        public virtual string Billno { get; set; }
        /// <summary>
        /// 是否已经被锁
        /// </summary>
        public virtual string Lockflag { get; set; }
        /// <summary>
        /// 锁定状态 返回Lockflag是Y时锁定状态提示
        /// </summary>
        public virtual string LockStatusMsg {
            get {
                string msg = "";
                // Lockflag is compared after ToUpper, so "y" also counts as locked; null, empty or
                // whitespace counts as unlocked and yields an empty message.
                if(!string.IsNullOrWhiteSpace(Lockflag) && Lockflag.ToUpper() == "Y") {
                    msg = "餐桌已经被锁定，不允许操作！";
                    // With no Lockman the generic message stays; otherwise the operator name is
                    // put into it, e.g. Lockman "张三" gives "餐桌已经被[操作员:张三]锁定，不允许操作！".
                    if(!string.IsNullOrWhiteSpace(Lockman)) {
                        msg = string.Format("餐桌已经被[操作员:{0}]锁定，不允许操作！",Lockman);
                    }
                }

                // An empty string, never null, means the table is not locked, so callers can test
                // the result with IsNullOrEmpty.
                return msg;
            }
        }
        /// <summary>
        /// 状态 S餐桌暂停，P点菜重做 A结账重做 C结账 B点菜 N结账和未开台
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual System.Nullable<DateTime> Opertime { get; set; }
        /// <summary>
        /// 餐桌类型 0就餐 1外卖 99自定义
        /// </summary>
        public virtual string Kind { get; set; }
        /// <summary>
        /// 外带编号
        /// </summary>
        public virtual string Wayno { get; set; }
        /// <summary>
        /// 锁定人名称
        /// </summary>
        public virtual string Lockman { get; set; }
        /// <summary>
        /// 停用标志
        /// </summary>
        public virtual string Stopflag { get; set; }
        /// <summary>
        /// 停用
        /// </summary>
        public virtual string StopName {
            get {
                // Only an exact uppercase "Y" means stopped; unlike Lockflag there is no ToUpper,
                // so "y", null or any other value shows as not stopped.
                if(!"Y".Equals(this.Stopflag))
                    return "未停用";
                return "已停用";
            }
            // The setter ignores the value so binding or deserialisation can write the property
            // without error; the text always follows Stopflag.
            set { }
        }
        /// <summary>
        /// 标记ID
        /// </summary>
        public virtual string CardId { get; set; }
        /// <summary>
        /// 外带编号加桌号
        /// </summary>
        public virtual string TablenoAndWayno {
            // Builds "Tableno(Wayno)", e.g. Tableno " A01 " and Wayno "W3" give "A01(W3)"; each
            // part is trimmed and left out when blank.
            get {
                string txt = "";
                if(!string.IsNullOrWhiteSpace(Tableno)) {
                    txt += Tableno.Trim();
                }
                if(!string.IsNullOrWhiteSpace(this.Wayno)) {
                    // With a blank Tableno the result is just "(W3)", still in brackets.
                    txt = txt + "(" + this.Wayno.Trim() + ")";
                }
                return txt;
            }
        }
        /// <summary>
        /// 是否只读取开台 1读取 0 提示读取
        /// </summary>
        public virtual bool IsReadOpenTable { get; set; }
        /// <summary>
        /// 预订状态：Y已经预定，N未预定
        /// </summary>
        public virtual string ReservationState { get; set; }

        /// <summary>
        /// 餐桌桌型
        /// </summary>
        public virtual string TypeName { get; set; }
        /// <summary>
        /// 餐桌区域
        /// </summary>
        public virtual string AreaName { get; set; }
        public virtual string Picname { get; set; }
        /// <summary>
        /// 点菜人数
        /// </summary>
        public virtual int CurrentPerson { get; set; }
        /// <summary>
        /// 消费
        /// </summary>
        public virtual decimal Cost { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public int FlowNo { get; set; }

        /// <summary>
        /// 台监
        /// </summary>
        public virtual string Waiter { get; set; }
        /// <summary>
        /// ID标记
        /// </summary>
        public virtual string MarkId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        /// 操作员工号
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }
        /// <summary>
        /// 员工号
        /// </summary>
        public virtual string Workno { get; set; }

        /// <summary>
        /// 外带名称
        /// </summary>
        public virtual string WayName { get; set; }

        /// <summary>
        /// 移动水吧点餐界面点餐数量
        /// </summary>
        public int Int_print { get; set; }

        /// <summary>
        /// 预付人数
        /// </summary>
        public virtual int NumPrePay { get; set; }

        /// <summary>
        /// 门店
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 当前桌底账单最大序号
        /// </summary>
        public int MaxIntId { get; set; }

        /// <summary>
        /// 预结单打印项目Id
        /// </summary>
        public int ReceiptPrePrintProjectId { get; set; }

        /// <summary>
        /// 预结单打印项目名称
        /// </summary>
        public string ReceiptPrePrintProjectName { get; set; }

        /// <summary>
        /// 总打印项目Id
        /// </summary>
        public int ReceiptTotalPrintProjectId { get; set; }

        /// <summary>
        /// 总打印项目名称
        /// </summary>
        public string ReceiptTotalPrintProjectName { get; set; }

        /// <summary>
        /// Set to "0" by the constructor.
        /// </summary>
        public string SelectedStatus { get; set; }

        /// <summary>
        /// 宴会类型Id，与 LkpTable 中的 BanquetTypeNo相同，通过此Id取得本开台中的菜品宴会价
        /// </summary>
        public string BanquetTypeNo { get; set; }

        /// <summary>
        /// 是否是点击或滑动触发的刷新界面，true时不更新当前选择的界面
        /// </summary>
        public bool IsMSDinnerBefore { get; set; }

        /// <summary>
        /// 锁台备注
        /// </summary>
        public string LockNote { get; set; }
        /// <summary>
        /// 是否可以翻台
        /// </summary>
        public bool IsTableReversion { get; set; }

        /// <summary>
        /// 翻台Id,不可翻台返回-1
        /// </summary>
        public int TableReversionId { get; set; }

        public bool IsWctOpenTable { get; set; }//是否微信点餐开台打印二维码

        public bool IsMobileFastFoodWaiterOpentTable { get; set; } //是否是快餐餐厅员工打开的台位
    }

    /// <summary>
    /// Input for adding a range of tables in one go; BeforeNo and EndNo bound the numbers, and
    /// Lenth, AreaNo, TypeNo and Person carry the rest of the batch settings.
    /// </summary>
    public class TableMultAddModel {
        public int BeforeNo { get; set; }
        public int EndNo { get; set; }
        public int Lenth { get; set; }
        public string AreaNo { get; set; }
        public string TypeNo { get; set; }
        public string NoExist { get; set; }
        public int Person { get; set; }
    }
}
