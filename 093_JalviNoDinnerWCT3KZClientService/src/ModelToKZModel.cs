/*
 * Converts lists of local table, table-type, item, item-type, business-period and cooking-method
 * records into the matching KZ model lists, one output object per input record and in input order.
 * Each method is static and independent, and none of them keeps state. String fields are mostly
 * trimmed, and prices are turned into whole hundredths. Only Convert2KZBusTime accepts a null
 * list, returning an empty one. In the other methods a null list or a null field that is trimmed
 * throws NullReferenceException.
 */
using Newtonsoft.Json;
using JalviNo.Dinner.KZSocketMiddleware;
using JalviNo.Dinner.KZSocketMiddleware.KZModel;
using JalviNo.Dinner.KZSocketMiddleware.Model;
using JalviNo.Dinner.WCT3.KZClientMiddleWare;
using System;
using System.Collections.Generic;

namespace JalviNo.Dinner.WCT3.KZClientService
{
    /// <summary>
    /// 数据模型转换成KZModel模型
    /// </summary>
    public class ModelToKZModel
    {     

        public static List<KZTableInfo> Convert2KZtableInfo(List<TableInfo> tableInfos)
        {
            List<KZTableInfo> kZTableInfos = new List<KZTableInfo>();
            tableInfos.ForEach(p =>
            {
                KZTableInfo kZTable = new KZTableInfo();
                // Trim is called directly, so a null tableno, tablename or typeno aborts the whole
                // conversion.
                kZTable.fTableCode = p.tableno.Trim();
                kZTable.fTableName = p.tablename.Trim();
                kZTable.fTableType = p.typeno.Trim();
                
                kZTableInfos.Add(kZTable);
            });
            return kZTableInfos;
        }
        public static List<KZTableType> Convert2KZTableType(List<TableType> tableTypes)
        {
            List<KZTableType> list = new List<KZTableType>();
            tableTypes.ForEach(p =>
            {
                KZTableType kZTableType = new KZTableType();
                kZTableType.fTableTypeCode = p.typeno.Trim();
                kZTableType.fTableTypeName = p.typename.Trim();
                list.Add(kZTableType);
            });
            return list;
        }

        /// <summary>
        /// Copies item data field by field, filling defaults only for a missing spec and a missing
        /// fixed flag.
        /// </summary>
        public static List<KZGoodsInfo> Convert2KZGoodsInfo(List<ItemInfo> itemInfos)
        {
            List<KZGoodsInfo> list = new List<KZGoodsInfo>();
            itemInfos.ForEach(p =>
            {
                KZGoodsInfo item = new KZGoodsInfo();
                item.fGoodsNum = p.item_no.Trim();
                item.fGoodsName = p.item_name.Trim();
                item.fGoodsTypeNum = p.typeno.Trim();
                item.fGoodsTypeName = p.typename.Trim();
                item.fUnit = p.item_unit.Trim();
                // item_spec is optional, so null becomes an empty size name instead of throwing
                // like the other trimmed fields.
                item.fSizeName = p.item_spec == null ? "" : p.item_spec.Trim();
                // The price is sent in hundredths and rounded by Convert.ToInt32, so 12.34 becomes
                // 1234.
                item.fSalePrice = Convert.ToInt32(p.item_price * 100);
                // A true istangshi maps to status "1" and false maps to "0".
                item.fStatus = p.istangshi ? "1" : "0";
                item.fWeight = p.isWeight;
                item.fCurrentPrice = p.isCurrentPrice;
                // A null or empty isFixed gives 0, and a non-numeric value throws FormatException.
                item.fFixed = String.IsNullOrEmpty(p.isFixed)==true?0:Convert.ToInt32(p.isFixed);

                list.Add(item);
            });


            return list;
        }

        public static List<KZBusTime> Convert2KZBusTime(List<BusTypeModel> bustypes)
        {
            List<KZBusTime> list = new List<KZBusTime>();
            // This is the only converter that tolerates a null or empty list, returning an empty
            // list for both.
            if (bustypes != null && bustypes.Count > 0)
            {
                bustypes.ForEach(x =>
                {
                    KZBusTime kz = new KZBusTime();
                    // Unlike the other converters, these three values are copied without trimming.
                    kz.fBusStartTime = x.dt_begin;
                    kz.fBusTimeCode = x.ch_bustype;
                    kz.fBusTimeName = x.vch_name;
                    list.Add(kz);
                });
            }
            return list;
        }

        public static List<KZGoodsType> Convert2KZGoodsType(List<ItemType> itemTypes)
        {
            List<KZGoodsType> list = new List<KZGoodsType>();
            itemTypes.ForEach(p =>
            {
                KZGoodsType item = new KZGoodsType();
                item.fGoodsTypeNum = p.type_no.Trim();
                item.fGoodsTypeName = p.type_name.Trim();
                list.Add(item);
            });

            return list;
        }

        public static List<KZCook> Convert2KZCook(List<ItemOperationMethod> itemOperationMethods)
        {
            List<KZCook> list = new List<KZCook>();
            itemOperationMethods.ForEach(p =>
            {
                KZCook item = new KZCook();
                item.fGoodsNum = p.item_no.Trim();
                item.fCookCode = p.ch_memono.Trim();
                item.fCookName = (p.vch_memo ?? "").Trim();
                // The (int) cast truncates toward zero instead of rounding, so a price of 2.505
                // gives 250.5 and then 250.
                item.fPrice = (int)(Convert.ToDecimal(p.num_price) * 100);
                // The match is case-sensitive: "Y" gives 1, "B" gives 2, and any other value,
                // including null, gives 0.
                item.fIfGoodsCount = p.qtyflag == "Y" ? 1 : (p.qtyflag == "B" ? 2 : 0);
                // A null or empty sign or single flag defaults to "1".
                item.fCookSign = String.IsNullOrEmpty(p.fCookSign) ? "1" : p.fCookSign;
                item.fCookSingle = String.IsNullOrEmpty(p.fCookSingle) ? "1" : p.fCookSingle;
                item.fCookType = p.ch_memotypeno;
                item.fCookTypeName = p.ch_memotypename;
                list.Add(item);
            });

            return list;
        }
    }
}
