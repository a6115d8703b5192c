/*
 * Supplies BaseSheetBll's shared sheet logic with an IMCheckInitDal as CommDal.
 */
using EVMETOR.FOOD.DAL;

namespace EVMETOR.FOOD.BLL
{
    public class IMCheckPDBll : BaseSheetBll
    {
        public IMCheckPDBll()
        {
            CommDal = new EVMETOR.FOOD.DAL.IMCheckInitDal();
        }
    }
}
