using System.Windows.Forms;
using System.Xml.Serialization;
using EVMETOR.Middleware.Models;

namespace EVMETOR.Client.Common.SetModels
{
    /// <summary>
    /// 打印明细设置
    /// </summary>
    public class LabelDetailSetting : Setting, ILocalSetting
    {
        /// <summary>
        /// Original price, fraction and takeaway start hidden; bill number, table, dish name, date,
        /// price, amount, memo and branch start shown. Line numbers are set even for hidden items,
        /// so turning one on needs no line change.
        /// </summary>
        public LabelDetailSetting()
        {
            this.IsOrigin = false;
            this.OriginLine = 1;

            this.IsFraction = false;
            this.FractionLine = 1;


            this.IsTakeaway = false;
            this.TakeawayLine = 1;


            this.IsBillNo = true;
            this.BillNoLine = 1;


            this.IsTableNo = true;
            this.TableNoLine = 1;


            this.IsDishName = true;
            this.DishNameLine = 2;


            this.IsDate = true;
            this.DateLine = 6;


            this.IsPrice = true;
            this.PriceLine = 3;


            this.IsAmount = true;
            this.AmountLine = 3;


            this.IsMemo = true;
            this.MemoLine = 4;


            this.IsBranchName = true;
            this.BranchNameLine = 5;

            // The six items from here on get line numbers only; their flags are never assigned and
            // so start false, leaving bill memo, company and customer details off by default.
            this.BillMemoLine = 7;
            this.CompanyAddLine = 8;
            this.CompanyTelLine = 8;
            this.CustAddLine = 10;
            this.CustNameLine = 9;
            this.CustTelLine = 9;
        }
        /// <summary>
        /// 打印外部标志
        /// </summary>
        public bool IsTakeaway { get; set; }

        /// <summary>
        /// 外部标志对应行数
        /// </summary>
        public int TakeawayLine { get; set; }

        public bool IsBillNo { get; set; }

        public int BillNoLine { get; set; }

        public bool IsTableNo { get; set; }

        public int TableNoLine { get; set; }

        public bool IsFraction { get; set; }

        public int FractionLine { get; set; }

        public bool IsDishName { get; set; }

        public int DishNameLine { get; set; }

        public bool IsAmount { get; set; }

        public int AmountLine { get; set; }

        public bool IsDate { get; set; }

        public int DateLine { get; set; }

        public bool IsPrice { get; set; }

        public int PriceLine { get; set; }

        public bool IsMemo { get; set; }

        public int MemoLine { get; set; }

        public bool IsBranchName { get; set; }

        public int BranchNameLine { get; set; }

        public bool IsCompanyTel { get; set; }

        public int CompanyTelLine { get; set; }

        public bool IsCompanyAdd { get; set; }

        public int CompanyAddLine { get; set; }

        public bool IsCustName { get; set; }

        public int CustNameLine { get; set; }

        public bool IsCustTel { get; set; }

        public int CustTelLine { get; set; }

        public bool IsCustAdd { get; set; }

        public int CustAddLine { get; set; }

        public bool IsBillMemo { get; set; }

        public int BillMemoLine { get; set; }


        /// <summary>
        /// 打印菜品原价
        /// </summary>
        public bool IsOrigin { get; set; }

        /// <summary>
        /// 菜品原价位置
        /// </summary>
        public int OriginLine { get; set; }

        /// <summary>
        /// LocalSetting的名称，子类返回属性的名称，注意避免重名覆盖
        /// </summary>
        public string LocalSettingName
        {
            // Fixed, read-only name, different from the one returned by LabelPrintSetting, whose
            // settings LabelModel pairs with this class.
            get { return "LabelDetailSetting"; }
        }
    }
}
