using System;

namespace EVMETOR.Client.Common
{
    /// <summary>
    /// 打印头对象
    /// </summary>
    public class PrintHeaderModel
    {
        /// <summary>
        /// 所属门店代码   
        /// </summary>
        public string BranchNo
        {
            // String properties here default to null when unset, and no setter checks for null,
            // empty or length.
            get;

            set;

        }        
        /// <summary>
        ///  单号   
        /// </summary>
        public string BillNo
        {
            get;

            set;

        }
        /// <summary>
        ///  单据名称   
        /// </summary>
        public string SheetName
        {
            get;

            set;

        }
        /// <summary>
        ///  收银员工名   
        /// </summary>
        public string CashierName
        {
            get;

            set;

        }
        /// <summary>
        ///  业务日期   
        /// </summary>
        public DateTime OperDate
        {
            // DateTime properties default to DateTime.MinValue when unset, so a printed date
            // cannot tell "not given" from that value.
            get;

            set;

        }
        /// <summary>
        /// 备注i    
        /// </summary>
        public string BillMemo
        {
            get;

            set;

        }
        /// <summary>
        ///  备注ii   
        /// </summary>
        public string BillMemoTrue
        {
            get;

            set;

        }       

        /// <summary>
        ///  翻台计时器   
        /// </summary>
        public string WorkNo
        {
            get;

            set;

        }            
        /// <summary>
        /// 客户标识    
        /// </summary>
        public string TurnTableNo
        {
            get;

            set;

        }          
        /// <summary>
        ///  台位代码   
        /// </summary>
        public string TurnTableName
        {
            get;

            set;

        }
   
       

        /// <summary>
        ///  服务员   
        /// </summary>
        public string OperID
        {
            get;

            set;

        }
        /// <summary>
        ///  餐台   
        /// </summary>
        public string TableNo
        {
            get;

            set;

        }

        /// <summary>
        ///  取菜号   
        /// </summary>
        public string Getfoodno
        {
            get;

            set;

        }

        /// <summary>
        ///  开台时间   
        /// </summary>
        public DateTime DtOperdate
        {
            // Set separately from OperDate; nothing here ties the two values together.
            get;

            set;

        }
        /// <summary>
        ///  人数   
        /// </summary>
        public int Person
        {
            // Defaults to 0 when unset; negative counts are not rejected here.
            get;

            set;

        }
      

        /// <summary>
        ///  备注描述
        /// </summary>
        public string Memo
        {
            get;

            set;

        }

       
        /// <summary>
        ///  是否网上单据号
        /// </summary>
        public virtual string ChBillnoOnLine
        {
            // Virtual, so a derived header type can override it. It is typed as a string, not a
            // bool.
            get;

            set;

        }

        /// <summary>
        ///  结账单号
        /// </summary>
        public string PayNo
        {
            get;

            set;

        }

        /// <summary>
        /// 结账时间
        /// </summary>
        public DateTime CheckOutTime_B
        {
            // Like OperDate, this holds DateTime.MinValue unless a value is assigned.
            get;

            set;

        }

        /// <summary>
        ///  点菜员
        /// </summary>
        public string  OrderClerk
        {
            get;

            set;

        }

        /// <summary>
        ///  点菜时间
        /// </summary>
        public DateTime OrderTime
        {
            get;

            set;

        }
        /// <summary>
        ///  预计找零
        /// </summary>
        public decimal ForecastChangeAmt
        {
            // Defaults to 0 and is stored as given, with no rounding or sign check here.
            get;

            set;

        }

        /// <summary>
        /// 营业点名称
        /// </summary>                
        public string DishTypeName
        {
            get;

            set;

        }




    }
}
