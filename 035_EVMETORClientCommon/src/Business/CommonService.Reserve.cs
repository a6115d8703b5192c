using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EVMETOR.Client.Common.SetModels;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Models.BaseData;
using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Services.Vip;

namespace EVMETOR.Client.Common.Business
{
    /// <summary>
    /// What the booking services (079's WCT3 bookings, 012's mobile bookings) ask of the till:
    /// the notice to the customer goes through the head office's member service
    /// (IVipMember.PushReserveMessageToCustomer); the business periods are the branch's
    /// selrofen_bt_bustype, read as DetermineBusyType reads them; a booking's pre-order bill is
    /// kept on its wct_reserveOrder row (ch_billno, which the booking's dish queries join on); the
    /// booking settings are the till's local ReserveSetting.
    /// </summary>
    public partial class CommonService
    {
        public static bool PushReserveOrderMessage(WctMessageSendModel model)
        {
            var server = ServiceProxy.Create<IVipMember>(ClientConfig.Current.ServerAddress);
            return server != null && server.PushReserveMessageToCustomer(model);
        }

        public List<BusyTypeModel> QueryBusTypeList()
        {
            return _localDbHelper.ExecuteQueryAsList<BusyTypeModel>(
                "select ch_bustype as Bustype, vch_name as Name, dt_begin as Begin from selrofen_bt_bustype where dt_begin is not null order by dt_begin").ToList();
        }

        /// <summary>
        /// The service periods as rows (Bustype, Name, Begin), earliest first.
        /// </summary>
        public DataTable QueryBusType()
        {
            return _localDbHelper.ExecuteQueryAsDataTable(
                "select ch_bustype as Bustype, vch_name as Name, dt_begin as Begin from selrofen_bt_bustype where dt_begin is not null order by dt_begin", CommandType.Text, null);
        }

        public bool SaveBillNOReserveID(string billno, string reserveId)
        {
            return _localDbHelper.ExecuteNonQuery("update wct_reserveOrder set ch_billno = @billno where ReserveId = @reserveid", CommandType.Text,
                _localDbHelper.CreateParameter("@billno", billno), _localDbHelper.CreateParameter("@reserveid", reserveId)) > 0;
        }

        /// <summary>
        /// After tables are merged, the active bookings of those tables (the booking details, as
        /// DiningTableService reads them) carry the merged bill. tableNos comes quoted for an IN
        /// list ("3','5").
        /// </summary>
        public bool UpdateReservationBillno(string billno, string tableNos)
        {
            var tables = (tableNos ?? "").Split(new[] { "','" }, System.StringSplitOptions.RemoveEmptyEntries);
            if (tables.Length == 0)
                return false;
            var parameters = new List<System.Data.Common.DbParameter> { _localDbHelper.CreateParameter("@billno", billno) };
            var names = new List<string>();
            for (int i = 0; i < tables.Length; i++)
            {
                names.Add("@t" + i);
                parameters.Add(_localDbHelper.CreateParameter("@t" + i, tables[i].Trim()));
            }
            return _localDbHelper.ExecuteNonQuery("update selrofen_bt_table_reservationdetail set ch_billno = @billno where trim(ch_tableno) in (" + string.Join(",", names) + ") and ch_state in ('1','4')",
                CommandType.Text, parameters.ToArray()) > 0;
        }

        /// <summary>
        /// The branch's shop id on the WCT3 platform, as the head office's system service keeps it.
        /// </summary>
        public string GetWct3ShopId()
        {
            string franchiseesNo;
            var server = ServiceProxy.Create<EVMETOR.Middleware.Services.Sys.ISystemInfoService>(ClientConfig.Current.ServerAddress);
            return server == null ? "" : server.GetWCT3ShopID(ClientConfig.Current.BranchNo, out franchiseesNo);
        }

        public ReserveSetting GetReserveSettingFromData()
        {
            return ClientConfig.Current.GetLocalSetting("ReserveSetting") as ReserveSetting;
        }
            // The bookings of the till (012's mobile bookings): a booking is a row of
        // selrofen_bt_table_reservation (ch_state '1' valid, '2' cancelled) with one row per table in
        // selrofen_bt_table_reservationdetail (ch_state '1'/'4' valid, '2' cancelled), the columns
        // DiningTableService reads. A WCT3 booking waits in wct_reserveOrder (State '0' new, '1'
        // taken by the till, '4' cancelled, '5' table opened; int_id is the till's booking), as
        // 079's ReserveClientServiceForWCT keeps it.

        /// <summary>
        /// The WCT3 bookings that wait for the till (State '0'); one booking when reserveId is given.
        /// </summary>
        public DataTable QueryWct3ConfirmReserveOrder(string reserveId)
        {
            return _localDbHelper.ExecuteQueryAsDataTable(
                @"select ReserveId, ReserveName, ReserveNumber, ReservePhone, ReserveDateTime, ReserveTime, ShiBie, TableType, Remarks, wx_operid as wx_openid
                    from wct_reserveOrder where State = '0' and (@reserveid = '' or ReserveId = @reserveid) order by ReserveDateTime, ReserveTime", CommandType.Text,
                _localDbHelper.CreateParameter("@reserveid", reserveId ?? ""));
        }

        /// <summary>
        /// The till refuses a waiting WCT3 booking (State '4').
        /// </summary>
        public bool CancelWct3ConfirmReserveOrder(string reserveId)
        {
            return _localDbHelper.ExecuteNonQuery("update wct_reserveOrder set State = '4' where ReserveId = @reserveid and State = '0'", CommandType.Text,
                _localDbHelper.CreateParameter("@reserveid", reserveId ?? "")) > 0;
        }

        /// <summary>
        /// "add" stores a booking with its tables; "del" cancels the booking data.ID and its tables.
        /// </summary>
        public bool ReservationSave(string type, ReservationModel data)
        {
            return Wct3ReservationSave(type, data, null);
        }

        /// <summary>
        /// As ReservationSave; a WCT3 booking (reserveId) taken as a till booking is marked taken
        /// (State '1') and linked to it, in the same transaction.
        /// </summary>
        public bool Wct3ReservationSave(string type, ReservationModel data, string reserveId)
        {
            var db = _localDbHelper;
            using (var tran = db.BeginTransaction())
            {
                if (type == "del")
                {
                    var id = db.CreateParameter("@id", data.ID);
                    if (db.ExecuteNonQuery("update selrofen_bt_table_reservation set ch_state = '2' where int_id = @id and ch_state = '1'", CommandType.Text, id) == 0)
                        return false;
                    db.ExecuteNonQuery("update selrofen_bt_table_reservationdetail set ch_state = '2', dt_canceltime = now() where ch_reservationid = @id", CommandType.Text,
                        db.CreateParameter("@id", data.ID));
                }
                else
                {
                    data.ID = Convert.ToInt32(db.ExecuteQueryAsSingle(
                        @"insert into selrofen_bt_table_reservation (ch_bookingperson, ch_appointmentphone, ch_bustype, ch_time, ch_state, ch_reservationnum, ch_limit, ch_remark, vch_markerid, vch_waiterid)
                          values (@person, @phone, @bustype, @time, @state, @num, @limit, @remark, @marker, @waiter) returning int_id", CommandType.Text,
                        db.CreateParameter("@person", data.BookingPerson ?? ""), db.CreateParameter("@phone", data.AppointmentPhone ?? ""),
                        db.CreateParameter("@bustype", data.Bustype ?? ""), db.CreateParameter("@time", data.Time),
                        db.CreateParameter("@state", data.State ?? "1"), db.CreateParameter("@num", data.Reservationnum ?? ""),
                        db.CreateParameter("@limit", data.Limit), db.CreateParameter("@remark", data.Remark ?? ""),
                        db.CreateParameter("@marker", data.MarkerID ?? ""), db.CreateParameter("@waiter", data.WaiterID ?? "")));
                    foreach (var detail in data._ReservationDetailModelList ?? new List<ReservationDetailModel>())
                    {
                        db.ExecuteNonQuery("insert into selrofen_bt_table_reservationdetail (ch_reservationid, ch_tableno, ch_state) values (@id, @tableno, @state)", CommandType.Text,
                            db.CreateParameter("@id", data.ID), db.CreateParameter("@tableno", detail.TableNo ?? ""), db.CreateParameter("@state", detail.State ?? "1"));
                    }
                    if (!string.IsNullOrEmpty(reserveId)
                        && db.ExecuteNonQuery("update wct_reserveOrder set State = '1', int_id = @id where ReserveId = @reserveid and State = '0'", CommandType.Text,
                            db.CreateParameter("@id", data.ID), db.CreateParameter("@reserveid", reserveId)) == 0)
                        return false;
                }
                tran.Commit();
                return true;
            }
        }

        /// <summary>
        /// The tables of tableNos (quoted for an IN list, "'3','5'") that hold a valid booking on day
        /// whose kept time (ch_time to ch_time + ch_limit minutes) takes in time; empty when none.
        /// </summary>
        public string CheckReservation(string tableNos, string day, string time)
        {
            var tables = (tableNos ?? "").Trim('\'').Split(new[] { "','" }, StringSplitOptions.RemoveEmptyEntries);
            if (tables.Length == 0)
                return "";
            var at = DateTime.Parse(day + " " + time);
            var parameters = new List<System.Data.Common.DbParameter> { _localDbHelper.CreateParameter("@at", at) };
            var names = new List<string>();
            for (int i = 0; i < tables.Length; i++)
            {
                names.Add("@t" + i);
                parameters.Add(_localDbHelper.CreateParameter("@t" + i, tables[i].Replace("''", "'").Trim()));
            }
            var rows = _localDbHelper.ExecuteQueryAsDataTable(@"select distinct trim(d.ch_tableno) as ch_tableno
                  from selrofen_bt_table_reservation r inner join selrofen_bt_table_reservationdetail d on r.int_id = d.ch_reservationid
                 where r.ch_state = '1' and d.ch_state in ('1','4') and trim(d.ch_tableno) in (" + string.Join(",", names) + @")
                   and r.ch_time <= @at and r.ch_time + (r.ch_limit || ' min')::interval >= @at", CommandType.Text, parameters.ToArray());
            return string.Join(",", rows.Rows.Cast<DataRow>().Select(r => r["ch_tableno"].ToString()));
        }

        private const string ReservationColumns = @"select r.int_id, d.ch_tableno, r.ch_time, r.ch_limit, r.ch_reservationnum, r.ch_bookingperson, r.ch_appointmentphone,
                       r.ch_bustype, r.ch_state, r.ch_remark, r.vch_markerid, r.vch_waiterid
                  from selrofen_bt_table_reservation r inner join selrofen_bt_table_reservationdetail d on r.int_id = d.ch_reservationid
                 where d.ch_state in ('1','4') ";

        /// <summary>
        /// The bookings a pad lists, by time: fromToday "1" those from today on, validOnly "1" the
        /// valid ones; a table number or telephone narrows them when given.
        /// </summary>
        public DataTable GetReservationListForMobilePosShop(string tableNo, string phone, string fromToday, string validOnly)
        {
            return _localDbHelper.ExecuteQueryAsDataTable(ReservationColumns +
                @"and (@tableno = '' or trim(d.ch_tableno) = @tableno) and (@phone = '' or r.ch_appointmentphone = @phone)
                  and (@fromtoday <> '1' or r.ch_time >= @today) and (@validonly <> '1' or r.ch_state = '1') order by r.ch_time", CommandType.Text,
                _localDbHelper.CreateParameter("@tableno", (tableNo ?? "").Trim()), _localDbHelper.CreateParameter("@phone", phone ?? ""),
                _localDbHelper.CreateParameter("@fromtoday", fromToday ?? ""), _localDbHelper.CreateParameter("@validonly", validOnly ?? ""),
                _localDbHelper.CreateParameter("@today", DateTime.Today));
        }

        /// <summary>
        /// The valid bookings of one day (yyyy-MM-dd) in one business period, one row per table.
        /// </summary>
        public DataTable GetReservationListToMobileShop(string day, string busType)
        {
            var from = DateTime.Parse(day).Date;
            return _localDbHelper.ExecuteQueryAsDataTable(ReservationColumns +
                "and r.ch_state = '1' and r.ch_bustype = @bustype and r.ch_time >= @from and r.ch_time < @to order by r.ch_time", CommandType.Text,
                _localDbHelper.CreateParameter("@bustype", busType ?? ""), _localDbHelper.CreateParameter("@from", from),
                _localDbHelper.CreateParameter("@to", from.AddDays(1)));
        }

        /// <summary>
        /// A valid booking by its id, on the table given.
        /// </summary>
        public DataTable GetReservationListToMobileShopById(string reservationId, string tableNo)
        {
            int id;
            int.TryParse(reservationId, out id);
            return _localDbHelper.ExecuteQueryAsDataTable(ReservationColumns +
                "and r.ch_state = '1' and r.int_id = @id and trim(d.ch_tableno) = @tableno", CommandType.Text,
                _localDbHelper.CreateParameter("@id", id), _localDbHelper.CreateParameter("@tableno", (tableNo ?? "").Trim()));
        }

        /// <summary>
        /// The tables in use (not stopped) for the booking screen, with whether a valid booking
        /// keeps them at day and time (ReservationState "1", ReservationId).
        /// </summary>
        public List<ReservationTableModel> GetAllTables(string day, string time)
        {
            var at = DateTime.Parse(day + " " + time);
            return _localDbHelper.ExecuteQueryAsList<ReservationTableModel>(
                @"select trim(t.ch_tableno) as Tableno, t.vch_tablename as Tablename, t.ch_typeno as Typeno, t.ch_areano as Areano, t.int_person as Person,
                         coalesce((select max(r.int_id) from selrofen_bt_table_reservation r inner join selrofen_bt_table_reservationdetail d on r.int_id = d.ch_reservationid
                            where trim(d.ch_tableno) = trim(t.ch_tableno) and r.ch_state = '1' and d.ch_state in ('1','4')
                              and r.ch_time <= @at and r.ch_time + (r.ch_limit || ' min')::interval >= @at), 0) as ReservationId
                    from selrofen_bt_table t where coalesce(t.ch_stopflag, '') <> 'Y' order by t.ch_tableno", CommandType.Text,
                _localDbHelper.CreateParameter("@at", at))
                .Select(t => { t.ReservationState = t.ReservationId > 0 ? "1" : "0"; return t; }).ToList();
        }
    }
}
