/*
 * Query object that extends BaseQuery with a bill number and a desk id, which default to null and
 * 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.PCDataSync
{
    using Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Common.ComBase;

    public class SynQuery : BaseQuery
    {
        private string _billNo;
        public string BillNo
        {
            get { return _billNo; }
            set { _billNo = value; }
        }

        public long DeskId { get; set; }

    }  
}
