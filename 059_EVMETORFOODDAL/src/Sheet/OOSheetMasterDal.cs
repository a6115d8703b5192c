using System;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EVMETOR.FOOD.DAL.Common;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.DAL
{
    /// <summary>
    /// 其他出入库单（主表 t_im_sheet_master，明细 t_im_sheet_detail）
    /// </summary>
    public class OOSheetMasterDal : SheetMasterDal<t_im_sheet_master, t_im_sheet_detail>
    {
    }
}
