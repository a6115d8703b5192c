/*
 * Adds a discount type to the inherited table and operator fields.
 */
namespace EVMETOR.Mobile.Common.ServiceModel
{
    public class CheckOutAmountModel : TableManageTable
    {
        public string DiscountsType { get; set; }
    }
}
