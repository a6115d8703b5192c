using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Client.Common.Business.Pos
{
    /// <summary>
    /// The contract's sold-out members for one day and for the automatic requisition: the
    /// sold-outs set on the day given as yyyy-MM-dd; the automatic ones are saved as MultiSave
    /// saves, and cancelled as a cancel does elsewhere (ch_state 0, the operator and time of the
    /// cancel) for the active sold-outs of the dishes named.
    /// </summary>
    public partial class DishWarnService
    {
        public IList<DishWarnModel> GetDataByDate(string key)
        {
            return GetAll().Where(d => d.DtOperdate.ToString("yyyy-MM-dd") == key).ToList();
        }

        public bool MultiSaveForAutoDishWarn(IList<DishWarnModel> dishWarnModelList)
        {
            return MultiSave(dishWarnModelList);
        }

        public bool CancelDishWarnForAutoDishWarn(List<string> needCancelWarnDishNoList, string operid)
        {
            var dishNos = needCancelWarnDishNoList.Select(d => d.Trim()).ToList();
            var warns = GetAll().Where(d => d.ChState == "1" && dishNos.Contains(d.ChDishno.Trim())).ToList();
            var now = DateTime.Now;
            warns.ForEach(d =>
            {
                d.ChState = "0";
                d.VchCancel = operid;
                d.DtCancel = now;
                d.DtUpdate = now;
            });
            return MultiUpdate(warns);
        }
    }
}
