/*
 * Assigns product editions explicit integer values 0 through 9, so reordering members keeps each
 * number.
 */
namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    public enum ProductNames
    {
        星食客3 = 0,
        美食家3 = 1,
        食通天8 = 2,
        星食客3总部 = 3,
        美食家云 = 4,
        美食家3独立门店 = 5,
        汇食客9 = 6,
        汇食客9总部 = 7,
        美食家烘焙 = 8,
        美食家集团版 = 9
    }
}
