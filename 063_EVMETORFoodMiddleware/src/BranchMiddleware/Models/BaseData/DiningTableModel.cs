using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.BaseData
{
    /// <summary>
    /// 餐桌
    /// </summary>
    [Serializable]
    public class DiningTableModel : BaseViewModel
    {
        /// <summary>
        /// Defaults give a new table one guest, no lock, not stopped and not temporary;
        /// SelectedStatus "0" means the all-tables filter, and the flags use "Y"/"N" strings.
        /// </summary>
        public DiningTableModel()
        {
            Id = 0;
            Temp = "N";
            Person = 1;
            Kind = "0";
            Lockflag = "N";
            Stopflag = "N";
            StopName = "未停用";
            State = "N";
            CardId = string.Empty;
            SelectedStatus = "0";
            BanquetTypeNo = "";
        }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// 餐桌自增流水号,服务端自动生成,客户端只能供查看
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 餐桌编号
        /// </summary>
        public virtual string Tableno { get; set; }

        /// <summary>
        /// 是否是临时餐桌
        /// </summary>
        public virtual string Temp { get; set; }

        /// <summary>
        /// 餐桌名称
        /// </summary>
        public virtual string Tablename { get; set; }

        /// <summary>
        /// 餐桌类型
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 餐桌区域
        /// </summary>
        public virtual string Areano { get; set; }

        /// <summary>
        /// 就餐人数
        /// </summary>
        public virtual int Person { get; set; }

        /// <summary>
        /// 当前账单号
        /// </summary>
        public virtual string Billno { get; set; }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public virtual string Lockflag { get; set; }

        /// <summary>
        /// Empty unless Lockflag is "Y" in any case. The message names the operator only when
        /// Lockman is not blank.
        /// </summary>
        public virtual string LockStatusMsg
        {
            get
            {
                string lockStatusMsg = "";
                // The blank check comes first so a null Lockflag is never upper-cased.
                if (!string.IsNullOrWhiteSpace(this.Lockflag) && this.Lockflag.ToUpper().Equals("Y"))
                {
                    lockStatusMsg = "餐桌已经被锁定，不允许操作！";
                    if (!string.IsNullOrWhiteSpace(this.Lockman))
                    {
                        lockStatusMsg = string.Format("餐桌已经被[操作员:{0}]锁定，不允许操作！", this.Lockman);
                    }
                }

                return lockStatusMsg;
            }
        }

        /// <summary>
        /// 餐桌状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime? Opertime { get; set; }

        /// <summary>
        /// 点单类型
        /// </summary>
        public virtual string Kind { get; set; }

        /// <summary>
        /// 窗口号
        /// </summary>
        public virtual string Wayno { get; set; }

        /// <summary>
        /// 锁定人编号
        /// </summary>
        public virtual string Lockman { get; set; }

        /// <summary>
        /// 是否停用
        /// </summary>
        public virtual string Stopflag { get; set; }

        /// <summary>
        /// Derived from Stopflag. The empty setter lets binders and serializers assign the value
        /// without effect.
        /// </summary>
        public virtual string StopName
        {
            get
            {
                // The comparison is case-sensitive, so only "Y" reads as stopped; "y", null or any
                // other value reads as in use.
                return "Y".Equals(Stopflag) ? "已停用" : "未停用";
            }
            set { }
        }

        /// <summary>
        /// 挂靠餐卡
        /// </summary>
        public virtual string CardId { get; set; }

        /// <summary>
        /// 桌台名称
        /// </summary>
        public virtual string TablenoAndWayno
        {
            // Builds the display name from the trimmed table number, with the window number in
            // brackets when present, e.g. "A01" and "2" give "A01(2)". If only Wayno is set the
            // result is "(2)", and it is empty when both are blank.
            get
            {
                string tablenoAndWayno = "";
                if (!string.IsNullOrWhiteSpace(this.Tableno))
                {
                    tablenoAndWayno += this.Tableno.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this.Wayno))
                {
                    tablenoAndWayno = tablenoAndWayno + "(" + this.Wayno.Trim() + ")";
                }

                return tablenoAndWayno;
            }
        }

        /// <summary>
        /// 只读开台   需要解锁的时候设置成false
        /// </summary>
        public virtual bool IsReadOpenTable { get; set; }

        /// <summary>
        /// 预留状态
        /// </summary>
        public virtual string ReservationState { get; set; }

        /// <summary>
        /// 餐桌类型名
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 餐桌区域名
        /// </summary>
        public virtual string AreaName { get; set; }

        /// <summary>
        /// 标签图片名称
        /// </summary>
        public virtual string Picname { get; set; }

        /// <summary>
        /// 当前就餐人数
        /// </summary>
        public virtual int CurrentPerson { get; set; }

        /// <summary>
        /// 当前消费
        /// </summary>
        public virtual decimal Cost { get; set; }

        /// <summary>
        /// 排队序号
        /// </summary>
        public int FlowNo { get; set; }

        /// <summary>
        /// 服务员
        /// </summary>
        public virtual string Waiter { get; set; }

        /// <summary>
        /// 餐牌号
        /// </summary>
        public virtual string MarkId { get; set; }

        /// <summary>
        /// 餐桌备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime DtOperdate { get; set; } 

        /// <summary>
        /// 岗位id
        /// </summary>
        public virtual string Workno { get; set; }

        /// <summary>
        /// 窗口名
        /// </summary>
        public virtual string WayName { get; set; }

        /// <summary>
        /// 打印次数
        /// </summary>
        public int Int_print { get; set; }

        /// <summary>
        /// 预打印次数
        /// </summary>
        public virtual int NumPrePay { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// The shown code never reads or writes this value.
        /// </summary>
        public int MaxIntId { get; set; }

        /// <summary>
        /// 预结校行
        /// </summary>
        public int ReceiptPrePrintProjectId { get; set; }

        /// <summary>
        /// Display name that pairs with ReceiptPrePrintProjectId.
        /// </summary>
        public string ReceiptPrePrintProjectName { get; set; }

        /// <summary>
        /// 结账校行
        /// </summary>
        public int ReceiptTotalPrintProjectId { get; set; }

        /// <summary>
        /// Display name that pairs with ReceiptTotalPrintProjectId.
        /// </summary>
        public string ReceiptTotalPrintProjectName { get; set; }

        /// <summary>
        /// 选中状态
        /// 0,全部桌台1，空台，2，占台,3:预定
        /// </summary>
        public string SelectedStatus { get; set; }

        /// <summary>
        /// 宴会类型编号
        /// </summary>
        public string BanquetTypeNo { get; set; }

        /// <summary>
        /// Kept as a bool and not as a "Y"/"N" flag like the other table fields.
        /// </summary>
        public bool IsMSDinnerBefore { get; set; }

        /// <summary>
        /// Separate from LockStatusMsg, which uses only Lockflag and Lockman.
        /// </summary>
        public string LockNote { get; set; }
    }

    /// <summary>
    /// 台位批量加台属性
    /// </summary>
    public class TableMultAddModel
    {
        /// <summary>
        /// 前模糊匹配
        /// </summary>
        public int BeforeNo { get; set; }
        /// <summary>
        /// 后模糊匹配
        /// </summary>
        public int EndNo { get; set; }
        /// <summary>
        /// 位数
        /// </summary>
        public int Lenth { get; set; }
        /// <summary>
        /// 区域编码
        /// </summary>
        public string AreaNo { get; set; }
        /// <summary>
        /// 台位编码
        /// </summary>
        public string TypeNo { get; set; }
        /// <summary>
        /// 是否包含
        /// </summary>
        public string NoExist { get; set; }
        /// <summary>
        /// 人数
        /// </summary>
        public int Person { get; set; }
    }
}
