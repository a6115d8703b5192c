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
        /// 盘点记录单的明细（冲红时用），带商品名称
        /// </summary>
        public DataTable GetDetailsBySheetNoByCR(string sheet_no)
        {
            return GetDetailsBySheetNo(sheet_no);
        }
    }
}
