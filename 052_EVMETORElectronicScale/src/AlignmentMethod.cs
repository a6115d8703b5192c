/*
 * Lists the three text alignments: centre, left and right.
 */
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 打印方式
    /// </summary>
    public enum AlignmentMethod
    {
        Center,
        Left,
        Right
    }
}
