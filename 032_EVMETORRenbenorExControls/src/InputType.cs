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

        // 其他窗体设计器对同一取值的写法（整数 1，任意文本 5，小数 6）
        public const int Number = IntegerNumber;
        public const int 整数数字 = IntegerNumber;
        public const int Text = OnlyText;
        public const int String = OnlyText;
        public const int Char = OnlyText;
        public const int Letter = OnlyText;
        public const int IsString = OnlyText;
        public const int GF_STR_STR = OnlyText;
        public const int DateTimeType = OnlyText;
        public const int InNumCharacterValue = OnlyText;
        public const int CharNumSpace = OnlyText;
        public const int TXT_UPPER = OnlyText;
        public const int 数字字符 = OnlyText;
        public const int SQL = OnlyText;
        public const int Decimal = DecimalNumber;
        public const int Money = DecimalNumber;
        public const int InMoneyValue = DecimalNumber;
        public const int MinusAllowedMoney = DecimalNumber;
        public const int TXT_MONEY_PLUS2 = DecimalNumber;
        public const int AMOUNT = DecimalNumber;
        public const int MustAndAmt = DecimalNumber;
        public const int None = OnlyText;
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
