namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// Line B's names of the input kinds (TextType) its text boxes take, as the member form's
    /// designer sets them; the numbers are those line A's twin of the form sets on the same boxes
    /// (5 no special characters, 10 numeric(4, 2), 11 numeric(6, 2)).
    /// </summary>
    public static class ValeTyoe
    {
        public const int Number = 5;
        public const int Distance = 10;
        public const int Age = 11;
    }

    /// <summary>
    /// Line B's names of the display kinds (TextType) of its combo lists: 0 code and name, 1 the
    /// name only.
    /// </summary>
    public static class ComboBoxValeTyoe
    {
        public const int Int = 0;
        public const int String = 1;
    }
}

namespace EVMETOR.FOOD.Common
{
    /// <summary>
    /// The member card kinds of GReader.VipCardType (system parameter pos_vip_card_type): 0 other,
    /// 1 IC card, 2 magnetic or barcode card.
    /// </summary>
    public enum VipCardType
    {
        Other = 0,
        IC = 1,
        Magnet = 2
    }
}
