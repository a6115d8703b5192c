using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// The till's dish service is the in-process 070 IDishService (ServiceProxy.Create without an
    /// address finds it). The members the till does not keep are the head office's, as the
    /// contract's other local services leave them.
    /// </summary>
    public partial class DishService : EVMETOR.Middleware.Services.BaseData.IDishService
    {
        public void UpdateDishPrice()
        {
            throw new NotSupportedException();
        }

        public IList<DishModel> GetMaterialAllDishes(string MaterialNo, bool allSpecs = false, bool filterStop = true)
        {
            throw new NotSupportedException();
        }

        public bool CheckDishIsRealPrice(string dishNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The dishes ordered on a bill of this till (selrofen_u_orderdish), without their memos.
        /// </summary>
        public IList<OrderDishModel> GetOrderDishByBillNo(string billNo)
        {
            var rows = _dishRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<EVMETOR.Middleware.Entities.Pos.OrderDish>(
                "select * from selrofen_u_orderdish where ch_billno = @billno order by int_id", CommandType.Text,
                _dishRepository.DatabaseHelper.CreateParameter("@billno", (billNo ?? "").Trim()));
            return AutoMapper.Mapper.Map<IList<OrderDishModel>>(rows);
        }

        public IList<OrderDishModel> GetOrderDishByListTogo(IList<UTogoModel> togoList)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 移动端的菜品类别节点:同 GetDishSeries,大类的上级为空串(移动端以 ParentNo == "" 认大类)
        /// </summary>
        public IList<DishSeriesModel> NewGetDishSeries()
        {
            var series = GetDishSeries();
            foreach (var s in series.Where(s => s.ParentNo == null))
            {
                s.ParentNo = "";
            }
            return series;
        }

        public IList<DishType> GetDishTypes()
        {
            throw new NotSupportedException();
        }

        public IList<DishModel> QueryDish(string seriesNo, string typeNo, string condiction, string branchNo)
        {
            throw new NotSupportedException();
        }

        public List<MaterialModel> GetMaterialModelByNo(string dishNo, string branchNo, string dishSpec = "")
        {
            throw new NotSupportedException();
        }

        public Dictionary<string, Dictionary<string, string>> GetPrintState(string branchNo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 当月的热销单品:本月点得最多(点单数减退菜数)的 cnt 个商品编码,多的在前
        /// </summary>
        public List<string> GetHotDish(int cnt = 20)
        {
            var db = _dishRepository.DatabaseHelper;
            var table = db.ExecuteQueryAsDataTable(
                "select ch_dishno from selrofen_u_orderdish where dt_operdate >= @begin group by ch_dishno order by sum(num_num - coalesce(num_back, 0)) desc limit @cnt",
                CommandType.Text,
                db.CreateParameter("@begin", new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)),
                db.CreateParameter("@cnt", cnt));
            return table.Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim()).ToList();
        }

        public List<Dish> GetWct3MustDishList(string branchNo)
        {
            throw new NotSupportedException();
        }

        public List<Dish> GetWct3WmMustDishList(string branchNo)
        {
            throw new NotSupportedException();
        }

        public PlusMemberTypeModel GetPMReference(string franchiseesNo)
        {
            throw new NotSupportedException();
        }

        public IList<PlusMemberTypeModel> GetPMDisProject(string ProjectNO)
        {
            throw new NotSupportedException();
        }

        public IList<PlusMemberTypeModel> GetPMSpeProject(string ProjectNO)
        {
            throw new NotSupportedException();
        }

        public string GetWct3CanDianType(string branchNo)
        {
            throw new NotSupportedException();
        }

        public string GetWct3WMCanDianType(string branchNo)
        {
            throw new NotSupportedException();
        }

        public IList<OrderDishModel> GetOrderDishByPayno(string payno)
        {
            throw new NotSupportedException();
        }

        public bool SaveMSDishPicUrl(List<UploadImgResultModel> uploadDishImgList)
        {
            throw new NotSupportedException();
        }

        public bool SavePadLogoUrl(UploadImgResultModel uploadLogo)
        {
            throw new NotSupportedException();
        }

        public UploadImgResultModel GetPadLogoInfo()
        {
            throw new NotSupportedException();
        }

        public IList<UploadImgResultModel> GetMSDishPicInfo()
        {
            throw new NotSupportedException();
        }

        public bool DeleteMSDishPicInfo()
        {
            throw new NotSupportedException();
        }

        public string GetDishRecipeCode(string dishNo, string spec, out string dishNoRecipeCode, out string specRecipeCode)
        {
            throw new NotSupportedException();
        }
    }
}
