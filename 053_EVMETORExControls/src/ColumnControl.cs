/*
 * Maps the many column-type spellings used by different forms onto four base values: TextBox,
 * CombBox, Button and CheckBox. Parsing any of these spellings as this enum therefore yields one
 * of those four.
 */
namespace EVMETOR.ExControls
{
    public enum ColumnControl
    {
        /// <summary>
        /// The base values take the implicit numbers 0 to 3 in declaration order. Each alias below
        /// only reuses one of them, and Button has no alias.
        /// </summary>
        TextBox,
        CombBox,
        Button,
        CheckBox,

        // 线A（烘焙）窗体的写法（ColumnType），取值同上；日期列按文本框显示，格式由 GlobalFormat 决定
        Chk = CheckBox,
        /// <summary>
        /// Aliases share numbers with base values, so turning a value back into text may give any
        /// name with that number. Comparisons are reliable on values, not on names.
        /// </summary>
        BOOLType = CheckBox,
        ComboBox = CombBox,
        ICombo = CombBox,
        DataGridViewDateTimeColumn = TextBox,
        // 报表窗体（Modules/Rpt）的写法
        DataDescri = TextBox,
        Label = TextBox,
        Normal = TextBox,
        NormalColumn = TextBox,
        NotSet = TextBox,
        String = TextBox,
        StringType = TextBox,
        Text = TextBox,
        TextBoxColumn = TextBox,
        TextColumn = TextBox,
        Title = TextBox,
        文本 = TextBox,
        自增列举 = TextBox,
        CMB = CombBox,
        ComboBoxColumn = CombBox,
        Column_Combobox = CombBox,
        Combox = CombBox,
        Dictionary = CombBox,
        下拉菜单 = CombBox,
        复选 = CheckBox,
        // 前台（POS）窗体的写法
        CheckBoxColumn = CheckBox,
        // 线B报表打印的写法
        CheckEdt = CheckBox,
        ComBbox = CombBox,
        // 线A（烘焙）单据与列表窗体的其他写法：带取值表的列为下拉，布尔列为复选
        BasicData = CombBox,
        COMBO = CombBox,
        COMBOBOX = CombBox,
        COMBOX = CombBox,
        CT_COMBOBOX = CombBox,
        CmbColumn = CombBox,
        Combo = CombBox,
        Comboable = CombBox,
        Combobox = CombBox,
        DataSet = CombBox,
        Dict = CombBox,
        DropDownList = CombBox,
        /// <summary>
        /// Image is mapped to a drop-down here, not to a picture column.
        /// </summary>
        Image = CombBox,
        Boolean = CheckBox,
        CHECK = CheckBox,
        CHKBOX_FORMAT = CheckBox,
        CanCheckbox = CheckBox,
        CheckBoxCell = CheckBox,
        CheckBoxItem = CheckBox,
        // 线B Modules 的下拉列写法
        ComboBoxCtl = CombBox,
        ComboList = CombBox,
        DictionaryCombobox = CombBox,
        STRINGCOMBOBOX = CombBox,
    }
}
