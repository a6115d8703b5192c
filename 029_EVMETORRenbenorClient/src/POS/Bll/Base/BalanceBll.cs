/*
 * Passes weighed-item queries and balance saves straight to the local data layer and returns its
 * results unchanged.
 */
using System.Data;

namespace EVMETOR.Renbenor.Client.POS.Bll.Base
{
    public class BalanceBll
    {
        public DataTable GetItemOfWgt()
        {
            return EVMETOR.Renbenor.Client.Common.GConn.LocalDal.GetItemOfWgt();
        }

        public int SaveBalance(DataTable dt)
        {
            return EVMETOR.Renbenor.Client.Common.GConn.LocalDal.SaveBalance(dt);
        }

    }
}
