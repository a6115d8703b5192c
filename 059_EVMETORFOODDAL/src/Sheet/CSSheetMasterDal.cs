using System.Data;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 组合拆分单（主表 t_im_comb_split_master，明细 t_im_comb_split_detail）
    /// </summary>
    public class CSSheetMasterDal : SheetMasterDal<t_im_comb_split_master, t_im_comb_split_detail>
    {
        /// <summary>
        /// 明细连同商品资料，列同组合配方（GetCombineSplit）：品名、单位、状态与是否管库存
        /// </summary>
        public override DataTable GetDetailsBySheetNo(string strSheetNo)
        {
            return DBHelper.GetData(@"select d.*, i.item_subno, i.item_name, i.unit_no, i.item_size, i.sale_flag, i.item_stock
                                      from t_im_comb_split_detail d left join t_bd_item_info i on i.item_no = d.item_no
                                      where d.sheet_no = @sheet_no", GetSheetParamete(strSheetNo));
        }
    }
}
