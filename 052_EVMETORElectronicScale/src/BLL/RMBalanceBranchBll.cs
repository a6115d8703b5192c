/*
 * Maps a DataRow from the balance-branch table into a t_rm_balance_branch entity and passes lists
 * of such entities to RMBalanceBranchDal for saving; the save adds no logic of its own.
 */
using System.Collections.Generic;
using System.Data;
using EVMETOR.ElectronicScale.DAL;

namespace EVMETOR.ElectronicScale.BLL
{
    /// <summary>
    /// 备货物流表
    /// </summary>
    public class RMBalanceBranchBll
    {
        private RMBalanceBranchDal _dal = new RMBalanceBranchDal();

        /// <summary>
        /// Copies the columns one by one through SIString converters, tare and packweight as
        /// decimals and the rest as strings. Every column read here must exist in the row, because
        /// the DataRow indexer throws for an unknown column name.
        /// </summary>
        public IEntity DataRowToIEntity(DataRow row)
        {
            t_rm_balance_branch entity =new t_rm_balance_branch();

            entity.flow = SIString.TryStr(row["flow"]);
            entity.tare = SIString.TryDec(row["tare"]);
            entity.packtype = SIString.TryStr(row["packtype"]);
            entity.packweight = SIString.TryDec(row["packweight"]);
            entity.packerror = SIString.TryStr(row["packerror"]);

            entity.account = SIString.TryStr(row["account"]);
            entity.other1 = SIString.TryStr(row["other1"]);
            entity.other2 = SIString.TryStr(row["other2"]);
            entity.other3 = SIString.TryStr(row["other3"]);
            entity.other4 = SIString.TryStr(row["other4"]);
            entity.other5 = SIString.TryStr(row["other5"]);
            // Under ESHOP5 or ESHOP4 the branch_no column is not read at all, so rows from those
            // versions may lack it, and the entity's branch_no keeps whatever value it was
            // constructed with.
            if (GParam.CurrProductVer != ProductVer.ESHOP5 && GParam.CurrProductVer != ProductVer.ESHOP4)
            {
                entity.branch_no = SIString.TryStr(row["branch_no"]);
            }
            
            entity.other6 = SIString.TryStr(row["other6"]);
            entity.other7 = SIString.TryStr(row["other7"]);
            entity.other8 = SIString.TryStr(row["other8"]);
            entity.partno = SIString.TryStr(row["partno"]);
            entity.id = SIString.TryStr(row["id"]);

            entity.item_no = SIString.TryStr(row["item_no"]);
            entity.weighing = SIString.TryStr(row["weighing"]);
            entity.usedate = SIString.TryStr(row["usedate"]);
            entity.bartype = SIString.TryStr(row["bartype"]);

            entity.unit = SIString.TryStr(row["unit"]);

            return entity;
        }

        public bool SaveData(string branchNo, List<t_rm_balance_branch> listfunc)
        {
            return _dal.SaveData(branchNo,listfunc);
        }
        
    }//end class
}
