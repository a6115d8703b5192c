using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.BaseData;
using EVMETOR.Middleware.Models.BaseData;

namespace EVMETOR.Client.Common.Business.BaseData
{
    /// <summary>
    /// 商品服务:从本地数据库读取商品与菜系(点单、结账、微餐厅订单用)
    /// </summary>
    public partial class DishService : IDisposable
    {
        private IRepository<Dish> _dishRepository = null;

        public DishService()
        {
            _dishRepository = new LocalRepository<Dish>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// 菜系与菜品类别(同 ClsService)
        /// </summary>
        public IList<DishSeriesModel> GetDishSeries()
        {
            using (var cls = new ClsService())
            {
                return cls.GetDishSeries();
            }
        }

        /// <summary>
        /// 所有商品;excludeOrEnable 为 true 时不含停用(ch_stopflag 'Y')的商品,各带其规格(DishSpecs)
        /// </summary>
        public IList<DishModel> GetAllDishes(bool includeOptionFlag = false, bool excludeOrEnable = true)
        {
            string sql = "select * from selrofen_bt_dish";
            if (excludeOrEnable)
            {
                sql += " where coalesce(ch_stopflag,'N') <> 'Y'";
            }
            var dishes = _dishRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(sql);
            var models = Mapper.Map<IList<DishModel>>(dishes);
            // 各商品的规格(selrofen_bt_dish_spec),无规格时为空表
            var specs = _dishRepository.DatabaseHelper.ExecuteQueryAsList<DishSpecModel>(@"select ch_dishno as ChDishno, vch_spec as VchSpec,
                    num_price1 as NumPrice1, num_m_price1 as NumMPrice1, num_outprice as NumOutprice from selrofen_bt_dish_spec order by ch_dishno, vch_spec");
            foreach (var model in models)
            {
                model.DishSpecs = specs.Where(s => s.ChDishno.Trim() == model.ChDishno.Trim()).ToList();
            }
            return models;
        }

        /// <summary>
        /// 全部菜品及其各规格(v_bt_dish:无规格的菜一行,有规格的每个规格一行,价格为该规格的)
        /// </summary>
        public IList<DishModel> GetAllDishesAndSpecs(bool filterStop = true)
        {
            string sql = "select * from v_bt_dish";
            if (filterStop)
            {
                sql += " where coalesce(ch_stopflag,'N') <> 'Y'";
            }
            var dishes = _dishRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(sql);
            return Mapper.Map<IList<DishModel>>(dishes);
        }

        /// <summary>
        /// 按商品编码取一个商品,没有时为 null
        /// </summary>
        public DishModel GetSigleDish(string dishno)
        {
            var dishes = _dishRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<Dish>(
                "select * from selrofen_bt_dish where trim(ch_dishno) = @dishno", CommandType.Text,
                _dishRepository.DatabaseHelper.CreateParameter("@dishno", (dishno ?? "").Trim()));
            var dish = dishes.FirstOrDefault();
            return dish == null ? null : Mapper.Map<DishModel>(dish);
        }

        public void Dispose()
        {
            if (ClientConfig.Current.ClientType != "0")
            {
                (_dishRepository.DatabaseHelper as PGSqlHelper).Dispose();
            }
        }
    }
}
