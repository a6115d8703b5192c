namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Interface
{
    /// <summary>
    /// Base of the mobile-shop business service contracts that the mobile host serves.
    /// </summary>
    public interface IBaseBusiness
    {
    }
}
