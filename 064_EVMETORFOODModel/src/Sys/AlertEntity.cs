namespace EVMETOR.FOOD.Model.Sys
{
    /// <summary>
    /// Plain holder with no BaseEntity; AlertNum is a non-nullable int, so it reads 0 until set.
    /// </summary>
    public class AlertEntity
    {
        public string MenuID { get; set; }
        public string AlertName { get; set; }
        public int AlertNum { get; set; }
    }
}
