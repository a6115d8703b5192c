/*
 * Thin wrapper over one IMPdjinDal that saves a list of t_im_pdjin rows, queries by branch and
 * sheet type, and updates a sheet's flag and reference sheet number. Each DAL result is returned
 * unchanged.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;

namespace EVMETOR.FOOD.BLL
{ 
   public class IMPdjinBll
    {
       
       /// <summary>
       /// With no access modifier the field is private; unlike most BLL classes here, this one does
       /// not implement IBaseBll.
       /// </summary>
       IMPdjinDal _dal = new IMPdjinDal();

       public bool PDJ_t_im_pdjin(List<t_im_pdjin> lst)
       {
           return _dal.PDJ_t_im_pdjin(lst);
       }
       /// <summary>
       /// 查询
       /// </summary>
       /// <param name="branNo"></param>
       /// <param name="sheet_type"></param>
       /// <returns></returns>
       public DataTable Sel_t_im_pdjin(string branNo, string sheet_type)
       {
          return _dal.Sel_t_im_pdjin(branNo, sheet_type);
       }
       /// <summary>
       /// 更改
       /// </summary>
       /// <param name="sheet_no"></param>
       /// <param name="sheet_flag"></param>
       /// <param name="ref_sheet_no"></param>
       /// <returns></returns>
       public bool Update_t_im_pdjin(string sheet_no, int sheet_flag, string ref_sheet_no)
       {
           return _dal.Update_t_im_pdjin(sheet_no, sheet_flag, ref_sheet_no);
       }
    }
}
