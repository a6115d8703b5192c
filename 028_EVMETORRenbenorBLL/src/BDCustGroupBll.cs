using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.BLL
{
	/// <summary>
	/// t_bd_custgrp_
	/// </summary>
	public class BDCustGroupBll
    {
    }
}
