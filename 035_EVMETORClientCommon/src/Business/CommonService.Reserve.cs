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
    }
}
