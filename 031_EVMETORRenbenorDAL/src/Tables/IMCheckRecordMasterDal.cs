using System.Data;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL
{
    /// <summary>
    /// 数据访问类:IMCheckRecordMasterDal (sheet master t_im_checkrecord_master, detail t_im_checkrecord_detail)
    /// </summary>
    public class IMCheckRecordMasterDal : TableSheetDal
    {
        public IMCheckRecordMasterDal() : base(typeof(t_im_checkrecord_master), "t_im_checkrecord_detail") { }

        /// <summary>
        /// 明细连同初复盘差异 f_difference（复盘 - 初盘）与复抽盘差异 m_difference（抽盘 - 复盘）
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            DataTable dt = base.GetDetailsBySheetNo(strSheetNo);
            dt.Columns.Add("f_difference", typeof(decimal));
            dt.Columns.Add("m_difference", typeof(decimal));
            foreach (DataRow row in dt.Rows)
            {
                row["f_difference"] = (row["f_qty"] as decimal? ?? 0m) - (row["c_qty"] as decimal? ?? 0m);
                row["m_difference"] = (row["m_qty"] as decimal? ?? 0m) - (row["f_qty"] as decimal? ?? 0m);
            }
            return dt;
        }

        /// <summary>
        /// 盘点记录单的明细（冲红时用），带商品名称
        /// </summary>
        public DataTable GetDetailsBySheetNoByCR(string sheet_no)
        {
            return GetDetailsBySheetNo(sheet_no);
        }
    }
}
