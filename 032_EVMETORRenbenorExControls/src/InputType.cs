namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// Names of TextBoxEx.TextType values that the designers set by name (others set the number):
    /// 1 whole numbers, as the report forms' day and count boxes; 5 any text, as the forms' name, phone and account boxes; 6 a decimal number, as their rate
    /// boxes.
    /// </summary>
    public static class InputType
    {
        public const int IntegerNumber = 1;
        public const int OnlyText = 5;
        public const int DecimalNumber = 6;
    }
}

namespace EVMETOR.Renbenor.ExControls
{
    /// <summary>
    /// Line B's till names of the same TextType values: whole numbers (1), numbers with a sign and
    /// decimals such as amounts and quantities that may go negative (4).
    /// </summary>
    public static class TextBoxExType
    {
        public const int DCUInteger = 1;
        public const int DCInteger = 4;
    }

    public static class TextBoxValueType
    {
        public const int BackDecimal = 4;
    }

    public static class InputTextType
    {
        public const int INT = 1;
    }

    public static class TextType
    {
        public const int Money = 4;
    }

    public partial class TextBoxEx
    {
        public static class TextBoxExType
        {
            public const int Amt = 4;
        }

        public static class InputType
        {
            public const int NumberType = 4;
        }
    }
}
