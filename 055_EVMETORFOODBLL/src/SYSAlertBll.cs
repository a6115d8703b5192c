/*
 * Builds the alert list for a branch: four AlertEntity entries in fixed order, all with MenuID
 * B206. Each entry has a fixed name and a count from one SYSAlertDal method called with the given
 * branch. SYSAlertDal is aliased to the EVMETOR.Renbenor.DAL type.
 */
using System.Collections.Generic;
using EVMETOR.Renbenor.Util;
using SYSAlertDal = EVMETOR.Renbenor.DAL.SYSAlertDal;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.DAL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Model.Sys;

namespace EVMETOR.FOOD.BLL
{
    public class SYSAlertBll
    {


        public List<AlertEntity> GetToolList(string GrantBranch)
        {

            List<AlertEntity> li = new List<AlertEntity>();


            AlertEntity entity = new AlertEntity();
            entity.MenuID = "B206";
            entity.AlertName = "库存告警";
            entity.AlertNum = tool.GetErrorWarningNum(GrantBranch);
            li.Add(entity);



            // A new AlertEntity is made for each entry; reusing the previous object would leave
            // the list holding one object four times.
            entity = new AlertEntity();
            entity.MenuID = "B206";
            entity.AlertName = "促销方案到期";
            entity.AlertNum = tool.GetMivotorSpecQuery(GrantBranch);
            li.Add(entity);



            entity = new AlertEntity();
            entity.MenuID = "B206";
            entity.AlertName = "要货单状态";
            entity.AlertNum = tool.GetLastDateOrder(GrantBranch);
            li.Add(entity);

            entity = new AlertEntity();
            entity.MenuID = "B206";
            entity.AlertName = "直调收货单";
            entity.AlertNum = tool.GetDcmDI_Count(GrantBranch);
            li.Add(entity);


            return li;
        }

        private SYSAlertDal tool = new SYSAlertDal();
    }
}
