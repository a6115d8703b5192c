/*
 * Lists printable sheet kinds with fixed integer values: seventeen FrmSheet members valued 0 to
 * 16, then PosPrint at 17.
 */
namespace EVMETOR.FOOD.Client.Template {
    using System.Windows.Forms;

    public enum PrintSheetTypeEnum
    {
        FrmSheetAP = 0,
        FrmSheetDY = 1,
        FrmSheetDO = 2,
        FrmSheetDI = 3,
        FrmSheetMD = 4,
        FrmSheetBO = 5,
        FrmSheetRP = 6,
        FrmSheetJK = 7,
        FrmSheetPI = 8,
        FrmSheetRO = 9,
        FrmSheetRI = 10,
        FrmSheetSO = 11,
        FrmSheetPX = 12,
        FrmSheetCR = 13,
        FrmSheetOO = 14,
        FrmSheetCS = 15,
        FrmSheetPD = 16,
        /// <summary>
        /// The explicit values keep stored or compared integers stable if members are reordered.
        /// </summary>
        PosPrint = 17,
    }
}
