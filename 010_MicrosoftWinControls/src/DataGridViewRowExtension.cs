/*
 * Keeps a custom row height for a DataGridViewRow in a RowPropertyExData object stored in the
 * row's DefaultCellStyle.Tag. SetHeight creates that object on first use, and GetHeight reads it
 * back, returning 0 when none is present.
 */
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    public static class DataGridViewRowExtension
    {
        #region Methods

        /// <summary>
        /// set the height of row
        /// #if power : DefaultCellStyle can not be null
        /// </summary>
        /// <param name="_row"></param>
        /// <param name="_value"></param>
        public static void SetHeight(this DataGridViewRow _row, int _value)
        {
            // Tag must be empty or already hold a RowPropertyExData. Any other object makes the
            // cast below yield null.
            if (_row.DefaultCellStyle.Tag == null)
            {
                _row.DefaultCellStyle.Tag = new RowPropertyExData();
            }
            RowPropertyExData ad = _row.DefaultCellStyle.Tag as RowPropertyExData;
            ad.Height = _value;
        }

        /// <summary>
        /// 获取行高（大于0则是自定义的行高）
        /// </summary>
        /// <param name="_row"></param>
        /// <returns></returns>
        public static int GetHeight(this DataGridViewRow _row)
        {
            if (_row.DefaultCellStyle != null && _row.DefaultCellStyle.Tag != null)
            {
                RowPropertyExData ad = _row.DefaultCellStyle.Tag as RowPropertyExData;
                // A Tag of another type reads as 0, the same as having no custom height.
                return ad == null ? 0 : ad.Height;
            }
            return 0;
        }

        #endregion Methods
    }

    public class RowPropertyExData
    {
        #region Fields

        int _height;

        bool _isTriggerHideFirstRow;

        #endregion Fields

        #region Properties

        /// <summary>
        /// 自定义的行高（如果小于0，则默认的行高）
        /// </summary>
        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// 是否可以触发隐藏首行标志
        /// </summary>
        public bool IsTriggerHideFirstRow
        {
            get { return _isTriggerHideFirstRow; }
            set { _isTriggerHideFirstRow = value; }
        }
        #endregion Properties
    }
}
