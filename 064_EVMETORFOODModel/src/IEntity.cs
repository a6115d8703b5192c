namespace EVMETOR.FOOD.Model
{
    /// <summary>
    /// Common contract for entities that can be identified by a single key.
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// Typed as object, so value-type keys are boxed; compare keys with Equals rather than ==.
        /// </summary>
        object Key { get; }
    }
}
