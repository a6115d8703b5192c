    /*
     * Holds one label-style entry: a name, a checked flag, a sort number, and font size and
     * alignment stored as strings.
     */
    namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.Setting
{
    public class PrintLabelStyleData
    {
        private string m_name;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        
        private bool m_check;

        public bool Check
        {
            get { return m_check; }
            set { m_check = value; }
        }

        /// <summary>
        /// Only stores the number; nothing here orders entries by it or rejects duplicate sort
        /// numbers.
        /// </summary>
        private int m_sortNo;

        public int SortNo
        {
            get { return m_sortNo; }
            set { m_sortNo = value; }
        }
        /// <summary>
        /// 字体大小
        /// </summary>
        private string fontSize;

        /// <summary>
        /// Font size is text, so a value such as "12" stays a string and is not parsed or validated
        /// here.
        /// </summary>
        public string FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }
        /// <summary>
        /// 对齐方式
        /// </summary>
        private string textAlign;

        /// <summary>
        /// Alignment is also free text, with no restriction to a fixed set of values.
        /// </summary>
        public string TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }


    }
}
