/*
 * Carries one payment line of a receipt through the IPrintPay interface that the printing code
 * reads. All members are auto-properties with no checks, so strings stay null and amounts stay 0
 * until a caller sets them.
 */
namespace EVMETOR.FOOD.Client
{
    /// <summary>
    /// Each property implements a member of IPrintPay, so renaming or removing one breaks that
    /// implementation.
    /// </summary>
    public class t_rm_payflow_print : EVMETOR.Renbenor.Model.Pos.Device.IPrintPay
    {
        #region IPrintPay 成员

        public string pay_way
        {
            get;
            set;
        }

        public string pay_name
        {
            get;
            set;
        }

        public decimal pay_amount
        {
            get;
            set;
        }

        public decimal convert_amt
        {
            get;
            set;
        }

        public decimal chg_amt
        {
            get;
            set;
        }

        public string branch_no
        {
            get;
            set;
        }

        public string card_no
        {
            get;
            set;
        }

        public string vip_name
        {
            get;
            set;
        }

        public decimal remain_amt
        {
            get;
            set;
        }

        public string Change_name
        {
            get;
            set;
        }
        #endregion
    }
}
