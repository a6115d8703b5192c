/*
 * Adds nothing to BaseSheetBll except giving CommDal an OOSheetMasterDal at construction.
 */
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
    public class OOSheetMasterBll : BaseSheetBll
    {
        public OOSheetMasterBll()
        {
            CommDal = new OOSheetMasterDal();
        }
    }
}
