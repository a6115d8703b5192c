using System;

namespace EVMETOR.Food.Middleware.Models.BaseData
{
    /// <summary>
    /// A table row. The constructor gives defaults, so a new table is unlocked, not stopped, and
    /// seats one.
    /// </summary>
    [Serializable]
    public class TableInfo_BranchBackendModel : BaseViewModel
    {
        public TableInfo_BranchBackendModel()
        {
            this.Id = 0;
            this.Temp = "N";
            // Starts at 1, so a new table never has a capacity of 0.
            this.Person = 1;
            this.Kind = "0";
            this.Lockflag = "N";
            this.Stopflag = "N";
            // Kept in step with Stopflag "N", but the StopName getter works it out again anyway.
            this.StopName = "未停用";
            this.State = "N";
            this.CardId = string.Empty;
            this.SelectedStatus = "0";
            this.BanquetTypeNo = "";
        }

        /// <summary>
        /// 分店编号
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 是否选择
        /// </summary>
        public bool Selected { get; set; }


        /// <summary>
        /// 自增ID 
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 餐桌编号
        /// </summary>
        public virtual string Tableno { get; set; }

        /// <summary>
        /// 是否临时餐桌
        /// </summary>
        public virtual string Temp { get; set; }

        /// <summary>
        /// 餐桌名称
        /// </summary>
        public virtual string Tablename { get; set; }

        /// <summary>
        /// 餐桌类型编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 餐桌区域编号
        /// </summary>
        public virtual string Areano { get; set; }

        /// <summary>
        /// 餐桌标低座容纳人数
        /// </summary>
        public virtual int Person { get; set; }

        /// <summary>
        /// 当前账单号
        /// </summary>
        public virtual string Billno { get; set; }

        /// <summary>
        /// 餐桌是否被锁定
        /// </summary>
        public virtual string Lockflag { get; set; }
        /// <summary>
        /// 获取锁定餐桌消息
        /// </summary>
        public virtual string LockStatusMsg
        {
            get
            {
                string strMsg = "";
                // Null and blank both count as not locked, and the match ignores case, so "y" also
                // locks.
                if (!string.IsNullOrWhiteSpace(this.Lockflag) && this.Lockflag.ToUpper() == "Y")
                {
                    strMsg = "餐桌已经被锁定，不允许操作！";
                    // Names the operator only when Lockman is set. Otherwise the general locked
                    // message is used.
                    if (!string.IsNullOrWhiteSpace(this.Lockman))
                    {
                        strMsg = string.Format("餐桌已经被[操作员:{0}]锁定，不允许操作！", this.Lockman);
                    }
                }
                // An empty string means the table is not locked.
                return strMsg;
            }
        }

        /// <summary>
        /// 时间戳
        /// </summary>
        public virtual DateTime TimeStamp { get; set; }

        /// <summary>
        /// 状态 0:空台 1:已开台 2:占用 3:清理中 9:未知状态
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 开台时间
        /// </summary>
        public virtual DateTime? Opertime { get; set; }

        /// <summary>
        /// 开台类别
        /// </summary>
        public virtual string Kind { get; set; }

        /// <summary>
        /// 座位号
        /// </summary>
        public virtual string Wayno { get; set; }

        /// <summary>
        /// 锁定者
        /// </summary>
        public virtual string Lockman { get; set; }

        /// <summary>
        /// 是否停用
        /// </summary>
        public virtual string Stopflag { get; set; }

        /// <summary>
        /// 停用名称
        /// </summary>
        public virtual string StopName
        {
            get
            {
                // Only an exact uppercase "Y" counts as stopped, unlike the Lockflag check.
                return "Y".Equals(this.Stopflag) ? "已停用" : "未停用";
            }
            // The setter ignores its value, so binding or deserializing cannot change the derived
            // text.
            set { }
        }

        /// <summary>
        /// 卡号(开台自动绑定的卡号)
        /// </summary>
        public virtual string CardId { get; set; }

        /// <summary>
        /// 获取台号(座位号)
        /// </summary>
        public virtual string TablenoAndWayno
        {
            get
            {
                string strTableNo = "";
                // A blank table number is left out, and the seat can still follow. For example,
                // "A01" with seat "2" gives "A01(2)".
                if (!string.IsNullOrWhiteSpace(this.Tableno))
                {
                    strTableNo = strTableNo + this.Tableno.Trim();
                }
                if (!string.IsNullOrWhiteSpace(this.Wayno))
                {
                    strTableNo = strTableNo + "(" + Wayno.Trim() + ")";
                }
                // Empty when both values are blank.
                return strTableNo;
            }
        }

        /// <summary>
        /// 是否已打开
        /// </summary>
        public virtual bool IsReadOpenTable { get; set; }

        /// <summary>
        /// 预台状态
        /// </summary>
        public virtual string ReservationState { get; set; }

        /// <summary>
        /// 类型名称
        /// </summary>
        public virtual string TypeName { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        public virtual string AreaName { get; set; }

        /// <summary>
        /// 图片路径
        /// </summary>
        public virtual string Picname { get; set; }

        /// <summary>
        /// 桌台当前人数
        /// </summary>
        public virtual int CurrentPerson { get; set; }

        /// <summary>
        /// 桌台当前消费
        /// </summary>
        public virtual decimal Cost { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public int FlowNo { get; set; }

        /// <summary>
        /// 桌台当前服务员
        /// </summary>
        public virtual string Waiter { get; set; }

        /// <summary>
        /// 桌台标志
        /// </summary>
        public virtual string MarkId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime DtOperdate { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string Workno { get; set; }

        /// <summary>
        /// 座位号名称
        /// </summary>
        public virtual string WayName { get; set; }

        /// <summary>
        /// 打印
        /// </summary>
        public int Int_print { get; set; }

        /// <summary>
        /// 预交人数
        /// </summary>
        public virtual int NumPrePay { get; set; }
        /// <summary>
        /// 餐桌最大ID
        /// </summary>
        public int MaxIntId { get; set; }

        /// <summary>
        /// 开台预交条目ID
        /// </summary>
        public int ReceiptPrePrintProjectId { get; set; }
        /// <summary>
        /// 开台预交条目名称
        /// </summary>
        public string ReceiptPrePrintProjectName { get; set; }
        /// <summary>
        /// 结账小票条目ID
        /// </summary>
        public int ReceiptTotalPrintProjectId { get; set; }
        /// <summary>
        /// 结账小票条目名称
        /// </summary>
        public string ReceiptTotalPrintProjectName { get; set; }

        /// <summary>
        /// 选择状态  0：未选中 1：选中
        /// </summary>
        public string SelectedStatus { get; set; }
         

        /// <summary>
        /// 预订宴会类型编号
        /// </summary>
        public string BanquetTypeNo { get; set; }

        /// <summary>
        /// 餐桌云端是否允许餐厅点早市折拍菜
        /// </summary>
        public bool IsMSDinnerBefore { get; set; }

        /// <summary>
        /// 锁台说明
        /// </summary>
        public string LockNote { get; set; }

        public string WaterFee { get; set; }

        public string WaterFee2 { get; set; }
    }

    /// <summary>
    /// Input for adding many tables at once, numbered from BeforeNo to EndNo.
    /// </summary>
    public class TableMultAddModel 
    {
        public int BeforeNo { get; set; }

        public int EndNo { get; set; }

        /// <summary>
        /// Length of each generated number. The spelling must stay as it is for callers that bind
        /// by name.
        /// </summary>
        public int Lenth { get; set; }

        public string AreaNo { get; set; }

        public string TypeNo { get; set; }

        public string NoExist { get; set; }

        public int Person { get; set; }

        public string BranchNo { get; set; }
    }

}
