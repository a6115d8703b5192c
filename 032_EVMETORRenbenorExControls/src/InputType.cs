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
