/*
 * Forwards t_im_pdjin operations to one IMPdjinDal, which receives a list of entities, a branch
 * and sheet type query, or a sheet_no with sheet_flag and ref_sheet_no. Each method returns the
 * DAL result unchanged.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.BLL
{
    public class IMPdjinBll
    {
        private IMPdjinDal _dal = new IMPdjinDal();

        public bool PDJ_t_im_pdjin(List<t_im_pdjin> lst)
        {
            return _dal.PDJ_t_im_pdjin(lst);
        }
        public DataTable Sel_t_im_pdjin(string branNo, string sheet_type)
        {
            return _dal.Sel_t_im_pdjin(branNo, sheet_type);
        }

        public bool Update_t_im_pdjin(string sheet_no, int sheet_flag, string ref_sheet_no)
        {
            return _dal.Update_t_im_pdjin(sheet_no, sheet_flag, ref_sheet_no);
        }
    }
}
