/*
 * Records gift-voucher extension rows and keeps the gift flag on checkout master records in step,
 * all in the local database named by ClientConfig. SaveGiftExtend builds one batch of SQL keyed by
 * statement text. The batch holds an insert of the mapped GiftExtend entity, an update of the
 * bill's gift flag derived from its current flag and the record type, and, for zero-cost bills,
 * two updates that move num_gift between pay numbers. The batch then goes to a single
 * ExecuteNonQuery call. GetCheckOut lists settled checkouts whose flag still allows a given kind
 * of record, and GetGiftExtend returns every stored row as a model.
 */
using EVMETOR.Core.Data;
using EVMETOR.Middleware;
using EVMETOR.Middleware.Data;
using EVMETOR.Middleware.Entities.Pos;
using EVMETOR.Middleware.Models.Pos;
using EVMETOR.Middleware.Services.Pos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace EVMETOR.Client.Common.Business.Pos
{
    public class GiftExtendService : IGiftExtendService
    {
        private IRepository<GiftExtend> _parameterRepository = null;

        public GiftExtendService()
        {
            _parameterRepository = new LocalRepository<GiftExtend>(ClientConfig.Current.ItemDataFile, ClientConfig.Current.LoalDbPassword);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null input yields
        /// null, which string.Format renders as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }

        public IList<GiftExtendModel> GetGiftExtend()
        {
            IList<GiftExtend> list = null;
            list = _parameterRepository.DatabaseHelper.GetAll<GiftExtend>();
            List<GiftExtendModel> retList = AutoMapper.Mapper.Map<List<GiftExtendModel>>(list);
            return retList;
        }

        public bool SaveGiftExtend(GiftExtendModel flowModel, CheckoutMasterModel checkMasterModel)
        {

            // Keys are SQL text and values their parameters, null for statements built with
            // literals; Dictionary.Add throws if the same statement text is added twice.
            Dictionary<string, DbParameter[]> sqlDictionary = new Dictionary<string, DbParameter[]>();
            GiftExtend entityExtend = AutoMapper.Mapper.Map<GiftExtend>(flowModel);
            EVMETOR.Core.Data.Mapping.EntityMapping mapping = EVMETOR.Core.Data.Mapping.EntityMappingCollection.Mappings[typeof(GiftExtend).FullName];
            string strSql = mapping.InsertSql;
            DbParameter[] parameterItem = _parameterRepository.GetParametersFromEntity(entityExtend, strSql);
            sqlDictionary.Add(strSql.PadLeft(0) + "", parameterItem);


            string sqlTemp = string.Empty;
            // SQLite uses ifnull and other engines COALESCE; both turn a null flag into 'N'.
            if (!ClientConfig.Current.IsSqlite)
            {
                sqlTemp = string.Format(@"SELECT COALESCE(ch_giftflag,'N') FROM selrofen_u_checkout_master WHERE ch_billno = '{0}' AND ch_payno = '{1}'", EscapeSql(checkMasterModel.Billno), EscapeSql(checkMasterModel.Payno));
            }
            else
            {
                sqlTemp = string.Format(@"SELECT ifnull(ch_giftflag,'N') FROM selrofen_u_checkout_master WHERE ch_billno = '{0}' AND ch_payno = '{1}'", EscapeSql(checkMasterModel.Billno), EscapeSql(checkMasterModel.Payno));
            }
            

            object objGiftFlag = _parameterRepository.DatabaseHelper.ExecuteQueryAsSingle(sqlTemp, CommandType.Text);
            // A bill with no matching row is treated like one whose flag is still "N".
            string oldFlag = objGiftFlag == null ? "N" : objGiftFlag.ToString();
            // An unflagged bill gets "2" for a type "I" record and "1" for any other type; a bill
            // already at "1" or "2" (or any non-"N" value) becomes "Y", e.g. "1" plus a type "I"
            // record gives "Y".
            string giftFlag = "N";
            if(oldFlag == "N")
            {
                if(flowModel.Type == "I")
                {
                    giftFlag = "2";
                }
                else
                {
                    giftFlag = "1";
                }
            }
            else
            {
                giftFlag = "Y";
            }

            // 处理当前单的礼券标志
           
            sqlDictionary.Add(string.Format("update selrofen_u_checkout_master set ch_giftflag='{0}',ch_upflag = 'N' where ch_billno='{1}' and trim(ch_tableno) = '{2}'", giftFlag, EscapeSql(checkMasterModel.Billno), EscapeSql(string.IsNullOrEmpty(checkMasterModel.Tableno) ? "" : checkMasterModel.Tableno.Trim())), null);

            // 处理赠送清零
            if (checkMasterModel.Cost == 0)
            {
                // These two updates must run in this order: num_gift is first copied from the
                // checkout's pay number onto the record's pay number and only then zeroed, so
                // reversing them would copy 0.
                sqlDictionary.Add(string.Format(@"update selrofen_u_checkout_master set num_gift = (select num_gift from selrofen_u_checkout_master where ch_payno = '{0}') where ch_payno = '{1}' ", EscapeSql(checkMasterModel.Payno), EscapeSql(flowModel.Payno)), null);
                sqlDictionary.Add(string.Format(@"update selrofen_u_checkout_master set num_gift=0 where ch_payno='{0}' ", EscapeSql(checkMasterModel.Payno)), null);
            }


            bool re = _parameterRepository.DatabaseHelper.ExecuteNonQuery(sqlDictionary);
            return re;
        }

        public List<CheckoutMasterModel> GetCheckOut(string strType)
        {
            // The cutoff is one month before now, formatted with a trailing space and compared as
            // text against dt_operdate, so it only filters correctly if stored dates sort as
            // yyyy-MM-dd strings.
            DateTime time = DateTime.Now;
            time = time.AddMonths(-1);
            string date = time.ToString("yyyy-MM-dd ");
            string strSql = "";
            // "FP" lists bills flagged "N" or "1" with no date limit; any other type lists recent
            // bills flagged "N" or "2", matching the flags SaveGiftExtend sets.
            if(strType == "FP")
            {
                strSql = @"Select * from selrofen_u_checkout_master WHERE   ch_state = 'Y'
                        AND ( ch_giftflag = 'N' or ch_giftflag = '1')
                        ORDER BY ch_payno DESC ";

            }
            else
            {
                strSql = @"Select * from selrofen_u_checkout_master WHERE   ch_state = 'Y'
                        AND dt_operdate > '" + date +
                        @"'
                        AND ( ch_giftflag = 'N'OR ch_giftflag = '2')
                        ORDER BY ch_payno DESC ";

            }
            var query = _parameterRepository.DatabaseHelper.ExecuteQueryAsListWithMapper<CheckoutMaster>(strSql);
            List<CheckoutMasterModel> list = AutoMapper.Mapper.Map<List<CheckoutMasterModel>>(query);
            return list;
        }
    }


   
}
