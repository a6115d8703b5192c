using AutoMapper;
using EVMETOR.Core.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.MobileShop.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.MobileShop.Service
{
    /// <summary>
    /// 外卖单查询: the takeaway bills (selrofen_u_togo), the paid dishes of their bills
    /// (selrofen_u_tmp_orderdish) and the cancelled online orders (selrofen_u_tmp_orderdish_qu)
    /// that TakeOutService lists and pushes, read from the database the mobile services are given.
    /// An empty filter is no condition; text filters match a part, as the takeaway list's filter does.
    /// </summary>
    public class TakeOutDataService
    {
        /// <summary>
        /// 查询外卖单: contact and phone of any bill; the pick-up person and phone only of pick-up
        /// bills (ws_flag Y, no address); the operating day; doneList is a comma list of ch_payflag
        /// values (N unpaid, Y paid, P returned).
        /// </summary>
        public List<UTogoModel> UTogoQuery(string billNo, string contactName, string mobile, string takeFoodPeople, string takeFoodMobile, DateTime? operDate, string doneList)
        {
            IDatabaseHelper db = DataProviderFactory.CreateDataProvider();
            var paras = new List<DbParameter>();
            string sql = "SELECT * FROM selrofen_u_togo WHERE 1 = 1"
                + Like(db, paras, "ch_billno", billNo)
                + Like(db, paras, "vch_person", contactName)
                + Like(db, paras, "vch_tel", mobile);
            if (!string.IsNullOrWhiteSpace(takeFoodPeople) || !string.IsNullOrWhiteSpace(takeFoodMobile))
            {
                sql += " AND coalesce(ws_flag, '') = 'Y' AND coalesce(vch_address, '') = ''"
                    + Like(db, paras, "vch_person", takeFoodPeople)
                    + Like(db, paras, "vch_tel", takeFoodMobile);
            }
            sql += OnDay(db, paras, "dt_operdate", operDate);
            var states = (doneList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
            if (states.Count > 0)
            {
                sql += " AND ch_payflag IN (" + string.Join(", ", states.Select((s, i) => Add(db, paras, "@state" + i, s))) + ")";
            }
            var rows = db.ExecuteQueryAsListWithMapper<UTogo>(sql + " ORDER BY dt_operdate DESC", CommandType.Text, paras.ToArray());
            return Mapper.Map<IList<UTogoModel>>(rows).ToList();
        }

        /// <summary>
        /// 取消订单退菜查询: the online orders taken into a bill (ch_billno_old) and then cancelled
        /// (ch_state 4 or 5, as the takeaway host marks them), by original bill, order number
        /// (ch_billno), order type (isTakeout) and operating day.
        /// </summary>
        public List<UTmpOrderdishQuModel> CancelOrderbackQuery(string billnoOld, string noChangeOrder, string orderType, DateTime? operDate)
        {
            IDatabaseHelper db = DataProviderFactory.CreateDataProvider();
            var paras = new List<DbParameter>();
            string sql = "SELECT * FROM selrofen_u_tmp_orderdish_qu WHERE ch_state IN ('4', '5') AND coalesce(ch_billno_old, '') <> ''"
                + Equal(db, paras, "ch_billno_old", billnoOld)
                + Equal(db, paras, "ch_billno", noChangeOrder)
                + Equal(db, paras, "isTakeout", orderType)
                + OnDay(db, paras, "dt_operdate", operDate);
            var rows = db.ExecuteQueryAsListWithMapper<UTmpOrderdishQu>(sql + " ORDER BY dt_operdate DESC", CommandType.Text, paras.ToArray());
            return Mapper.Map<IList<UTmpOrderdishQuModel>>(rows).ToList();
        }

        /// <summary>
        /// 查询在线点餐已付款订单: the paid dishes (ch_alreadypay Y) of the takeaway bills, by bill,
        /// contact and phone.
        /// </summary>
        public List<OrderTempDishModel> utmp_orderdishQuery(string sbillno, string chperson, string chtel)
        {
            IDatabaseHelper db = DataProviderFactory.CreateDataProvider();
            var paras = new List<DbParameter>();
            string sql = @"SELECT a.* FROM selrofen_u_tmp_orderdish a INNER JOIN selrofen_u_togo b ON a.ch_billno = b.ch_billno
                WHERE coalesce(a.ch_alreadypay, 'N') = 'Y'"
                + Equal(db, paras, "a.ch_billno", sbillno)
                + Like(db, paras, "b.vch_person", chperson)
                + Like(db, paras, "b.vch_tel", chtel);
            var rows = db.ExecuteQueryAsListWithMapper<OrderTempDish>(sql + " ORDER BY a.ch_billno, a.int_id", CommandType.Text, paras.ToArray());
            return Mapper.Map<IList<OrderTempDishModel>>(rows).ToList();
        }

        private static string Add(IDatabaseHelper db, List<DbParameter> paras, string name, object value)
        {
            paras.Add(db.CreateParameter(name, value, ParameterDirection.Input));
            return name;
        }

        private static string Like(IDatabaseHelper db, List<DbParameter> paras, string column, string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "" : string.Format(" AND {0} LIKE {1}", column, Add(db, paras, "@p" + paras.Count, "%" + value.Trim() + "%"));
        }

        private static string Equal(IDatabaseHelper db, List<DbParameter> paras, string column, string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "" : string.Format(" AND {0} = {1}", column, Add(db, paras, "@p" + paras.Count, value.Trim()));
        }

        private static string OnDay(IDatabaseHelper db, List<DbParameter> paras, string column, DateTime? day)
        {
            return day.HasValue ? string.Format(" AND {0} >= {1} AND {0} < {2}", column, Add(db, paras, "@dayFrom", day.Value.Date), Add(db, paras, "@dayTo", day.Value.Date.AddDays(1))) : "";
        }
    }
}
