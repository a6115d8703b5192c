namespace ESDS
{
    /// <summary>
    /// A dish unit as the Koubei base data hands it on (selrofen_bt_dish_unit).
    /// </summary>
    public class DishUnit
    {
        public string UninNo { get; set; }

        public string UninName { get; set; }

        public string NumType { get; set; }

        public decimal NumDefault { get; set; }
    }
}
