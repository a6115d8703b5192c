/*
 * Carries one string, tableNo, on top of the BaseMobileShopApiRequest members; the setter stores
 * it as given with no trimming or validation.
 */
namespace WebService.Model.MobileShop.Request.DinnerTable
{
    using global::WebService.Model.Message.MobileShop.Request;
    public class CallAllDishesRequest : BaseMobileShopApiRequest
    {
        private string m_tableNo;
        public string tableNo
        {
            get
            {
                return this.m_tableNo;
            }
            set
            {
                this.m_tableNo = value;
            }
        }
    }
}
