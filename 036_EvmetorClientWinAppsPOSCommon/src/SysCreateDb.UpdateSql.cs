/*
 * Brings an existing local database up to the column layout the client expects by adding missing
 * columns one at a time. Each step calls HasField with the column name first and the table name
 * second. Only when HasField reports the column absent does the step run an ALTER TABLE through
 * ComEntityBase.Execute against the shared _connectstring, so a run on a database that is already
 * upgraded changes nothing. Two steps also rewrite data straight after adding their column, and
 * that rewrite happens only in the run that adds it. All steps share one try block, so the first
 * exception is logged and every later step is skipped for that call.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Microsoft.Common;
using System;
using System.Linq;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        /// <summary>
        /// Takes no input and returns nothing, so the result shows only in the schema itself and in
        /// the error log. Steps run strictly from top to bottom. Because each step is guarded by
        /// its own HasField check, a later call starts doing work at the first column that is still
        /// missing and passes over the ones already added.
        /// </summary>
        public static void UpdateSql()
        {
            // One try covers every step rather than one per step. An ALTER that throws, for
            // example on a table that does not exist, aborts the remainder of the list for this
            // call. The method opens no transaction of its own around the statements.
            try
            {
                // No default is given, so every row already in OffSaleFlows reads NULL in
                // SpellItemId until something writes it.
                if (!HasField("SpellItemId", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows add column  SpellItemId bigint", _connectstring);
                }
                // A one-character text column with no default. Operators that already exist read
                // NULL here rather than any flag letter.
                if (!HasField("IsUseDiscountScheme", "operators"))
                {
                    ComEntityBase.Execute("alter table operators add column IsUseDiscountScheme varchar(1)", _connectstring);
                }
                // Holds up to 128 characters. Nothing in this method fills it, so existing
                // operator rows start with NULL.
                if (!HasField("WinPcPassword", "operators"))
                {
                    ComEntityBase.Execute("alter table operators add column WinPcPassword varchar(128)", _connectstring);
                }
                // TemporaryOrderNo is added to OffSaleFlows here and to OffPayFlows further down.
                // Each table is checked separately, so either one can already have the column
                // without the other.
                if (!HasField("TemporaryOrderNo", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows add COLUMN  TemporaryOrderNo  varchar(64)", _connectstring);
                }
                // AttachPositionJson gets the same varchar(10240) width on OffSaleFlows and on
                // SaleFlows. A value that fits one table therefore fits the other.
                if (!HasField("AttachPositionJson", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows add COLUMN  AttachPositionJson  varchar(10240)", _connectstring);
                }
                if (!HasField("AttachPositionJson", "SaleFlows"))
                {
                    ComEntityBase.Execute("alter table SaleFlows add COLUMN  AttachPositionJson  varchar(10240)", _connectstring);
                }
                // guid is a nullable varchar(100) with no default. Existing SaleFlows rows read
                // NULL in it.
                if (!HasField("guid", "SaleFlows"))
                {
                    ComEntityBase.Execute("alter table SaleFlows add COLUMN  guid  varchar(100)", _connectstring);
                }

                // decimal(15, 2) keeps two digits after the point and thirteen before it, so the
                // largest value is 9999999999999.99. Existing BillInfo rows get NULL.
                if (!HasField("mlje", "BillInfo"))
                {
                    ComEntityBase.Execute("alter table BillInfo add column  mlje decimal(15, 2) NULL", _connectstring);
                }
                // Because of the default, every existing bill reads BillType 0 after this runs.
                // OffBillInfo receives the same column with the same default further down.
                if (!HasField("BillType", "BillInfo"))
                {
                    ComEntityBase.Execute("alter table BillInfo add column BillType integer NULL default 0", _connectstring);
                }
                // Added to BillInfo and to OffBillInfo with the same int type and default 0, so
                // every bill already present in either table counts as 0.
                if (!HasField("IsTemporary", "BillInfo")) //是否临时单
                {
                    ComEntityBase.Execute("alter table BillInfo add column  IsTemporary  int  null default 0 ", _connectstring);
                }
                if (!HasField("IsTemporary", "OffBillInfo")) //是否临时单
                {
                    ComEntityBase.Execute("alter table OffBillInfo add column  IsTemporary  int  null default 0 ", _connectstring);
                }
                // A single character that allows NULL and has no default. Old BillInfo rows read
                // NULL.
                if (!HasField("hands", "BillInfo"))
                {
                    ComEntityBase.Execute("alter table BillInfo add column  hands char(1) NULL", _connectstring);
                }
                // ComputeScore has no default, so existing OffBillInfo rows read NULL, not 0,
                // until written.
                if (!HasField("ComputeScore", "OffBillInfo"))//是否计算积分
                {
                    ComEntityBase.Execute("alter table OffBillInfo add column ComputeScore integer", _connectstring);
                }
                // BookUpAmount uses the same decimal(15, 2) size as the member book-up amounts
                // added to PayFlows and OffPayFlows below.
                if (!HasField("BookUpAmount", "OffBillInfo"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo add column BookUpAmount decimal(15, 2)", _connectstring);
                }
                if (!HasField("BillType", "OffBillInfo"))
                {
                    ComEntityBase.Execute("alter table OffBillInfo add column BillType integer NULL default 0", _connectstring);
                }
                if (!HasField("BusinessModel", "PremiumItems"))
                {

                    // Because the column is NOT NULL, the default is what lets the ALTER succeed
                    // on a table that already holds rows. Each existing premium item is given
                    // BusinessModel 1.
                    ComEntityBase.Execute("alter table PremiumItems add column BusinessModel int not null default 1", _connectstring);
                }
                if (!HasField("SpecId", "PremiumItems"))
                {
                    // Existing premium items get SpecId 0 through the NOT NULL default.
                    ComEntityBase.Execute("alter table PremiumItems add column SpecId bigint not null default 0", _connectstring);
                }

                if (!HasField("IsFullAuto", "PremiumItems"))
                {
                    // IsFullAuto and the IsChronographyOne column that follows both start at 0 for
                    // every existing premium item.
                    ComEntityBase.Execute("alter table PremiumItems add column IsFullAuto int not null default 0 ", _connectstring);
                }
                if (!HasField("IsChronographyOne", "PremiumItems"))
                {
                    ComEntityBase.Execute("alter table PremiumItems add column IsChronographyOne int not null default 0 ", _connectstring);
                }
                if (!HasField("MemberId", "PayFlows"))
                {
                    // Of the five member columns added to PayFlows, only MemberId is NOT NULL with
                    // a default. Existing payments read MemberId 0, and the remaining-amount,
                    // remaining-score, book-up and score columns read NULL.
                    ComEntityBase.Execute("alter table PayFlows add column MemberId bigint not null default 0", _connectstring);
                }
                if (!HasField("MemberRemainAmount", "PayFlows"))
                {
                    ComEntityBase.Execute("alter table PayFlows add column MemberRemainAmount decimal(15, 2) ", _connectstring);
                }
                if (!HasField("MemberRemainScore", "PayFlows"))
                {
                    ComEntityBase.Execute("alter table PayFlows add column MemberRemainScore int", _connectstring);
                }
                if (!HasField("MemberBookUpAmount", "PayFlows"))
                {
                    ComEntityBase.Execute("alter table PayFlows add column MemberBookUpAmount decimal(15, 2)", _connectstring);
                }
                if (!HasField("PayScore", "PayFlows"))
                {
                    ComEntityBase.Execute("alter table PayFlows add column PayScore int", _connectstring);
                }
                if (!HasField("MemberId", "OffPayFlows"))
                {
                    // The same five member columns are mirrored onto OffPayFlows with identical
                    // types and nullability. After both groups have run, the two payment tables
                    // agree on these columns.
                    ComEntityBase.Execute("alter table OffPayFlows add column MemberId bigint not null default 0", _connectstring);
                }
                if (!HasField("MemberRemainAmount", "OffPayFlows"))
                {
                    ComEntityBase.Execute("alter table OffPayFlows add column MemberRemainAmount decimal(15, 2) ", _connectstring);
                }
                if (!HasField("MemberRemainScore", "OffPayFlows"))
                {
                    ComEntityBase.Execute("alter table OffPayFlows add column MemberRemainScore int", _connectstring);
                }
                if (!HasField("MemberBookUpAmount", "OffPayFlows"))
                {
                    ComEntityBase.Execute("alter table OffPayFlows add column MemberBookUpAmount decimal(15, 2)", _connectstring);
                }
                if (!HasField("PayScore", "OffPayFlows"))
                {
                    ComEntityBase.Execute("alter table OffPayFlows add column PayScore int", _connectstring);
                }
                if (!HasField("PayDiffAmt", "OffPayFlows"))
                {
                    // PayDiffAmt is NOT NULL with default 0, while the Qty column added next is
                    // nullable with default 0. Both read 0 on existing rows, but only Qty can
                    // later be set to NULL.
                    ComEntityBase.Execute("alter table OffPayFlows add COLUMN   PayDiffAmt decimal(15, 2) NOT NULL default 0", _connectstring);
                }
                if (!HasField("Qty", "OffPayFlows"))
                {
                    ComEntityBase.Execute("alter table OffPayFlows add COLUMN   Qty decimal(15, 2)  NULL default 0", _connectstring);
                }
                if (!HasField("PayDiffAmt", "PayFlows"))
                {
                    // The same PayDiffAmt and Qty pair, with the same nullability, is added to
                    // PayFlows.
                    ComEntityBase.Execute("alter table PayFlows add COLUMN   PayDiffAmt decimal(15, 2) NOT NULL default 0", _connectstring);
                }
                if (!HasField("Qty", "PayFlows"))
                {
                    ComEntityBase.Execute("alter table PayFlows add COLUMN   Qty decimal(15, 2)  NULL default 0", _connectstring);
                }
                if (!HasField("TemporaryOrderNo", "OffPayFlows"))
                {
                    // Completes TemporaryOrderNo on OffPayFlows with the same varchar(64) width
                    // used on OffSaleFlows.
                    ComEntityBase.Execute("alter table OffPayFlows add COLUMN  TemporaryOrderNo  varchar(64)", _connectstring);
                }
                if (!HasField("KitWakeUpPrintBillType", "KitchenPrintSchemes"))
                {
                    // KitWakeUpPrintBillType is NOT NULL with default 0, so every existing kitchen
                    // print scheme reads 0 after the upgrade.
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column KitWakeUpPrintBillType int not null default 0", _connectstring);
                }
                if (!HasField("KitPrintFont", "KitchenPrintSchemes"))
                {
                    // The Kit and Manuf groups each get a font, a width and an error-message
                    // column. Widths default to 0 but stay nullable. Fonts and messages have no
                    // default and read NULL.
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column KitPrintFont  varchar(64)", _connectstring);
                }
                if (!HasField("KitPrintWidth", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column KitPrintWidth int  default 0", _connectstring);
                }
                if (!HasField("KitPrinterErrMsg", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column KitPrinterErrMsg varchar(64)", _connectstring);
                }
                if (!HasField("ManufPrintFont", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufPrintFont varchar(64)", _connectstring);
                }
                if (!HasField("ManufPrintWidth", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufPrintWidth int  default 0", _connectstring);
                }
                if (!HasField("ManufPrinterErrMsg", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufPrinterErrMsg varchar(64)", _connectstring);
                }
                if (!HasField("KitPrintBackupSchemeNo", "KitchenPrintSchemes"))
                {
                    // KitPrintBackupSchemeNo and ManufPrintBackupSchemeNo are both varchar(64)
                    // with no default. Existing schemes read NULL in both.
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column KitPrintBackupSchemeNo  varchar(64)", _connectstring);
                }
                if (!HasField("ManufPrintBackupSchemeNo", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufPrintBackupSchemeNo  varchar(64)", _connectstring);
                }
                if (!HasField("IsPrintManufactureCode", "KitchenPrintSchemes"))
                {
                    // The flag below and the bill-type and print-type columns that follow are NOT
                    // NULL with default 0, so existing schemes get 0 in each.
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column IsPrintManufactureCode int not null default 0", _connectstring);
                }
                if (!HasField("ManufWakeUpBillType", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufWakeUpBillType int not null default 0", _connectstring);
                }
                if (!HasField("OpenNoWeighPrintType", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column OpenNoWeighPrintType int  not null default 0", _connectstring);
                }
                if (!HasField("ManufBeepNum", "KitchenPrintSchemes"))
                {
                    // Both beep counts default to 1, not 0. An existing scheme therefore reads 1
                    // for ManufBeepNum and for KitPrintBeepNum.
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufBeepNum int  not null default 1", _connectstring);
                }
                if (!HasField("KitPrintBeepNum", "KitchenPrintSchemes"))
                {
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column KitPrintBeepNum int  not null default 1", _connectstring);
                }

                if (!HasField("ManufPrintTemplate", "KitchenPrintSchemes"))
                {
                    // The default is 99, unlike the 0 or 1 used by the other integer columns here.
                    // Every existing scheme receives 99 as its ManufPrintTemplate.
                    ComEntityBase.Execute("alter table KitchenPrintSchemes add column ManufPrintTemplate int  not null default 99", _connectstring);
                }

                if (!HasField("OnlineId", "SavingFlows"))
                {
                    // OnlineId and DepositPaymentId are nullable bigints with no default. Existing
                    // saving records read NULL in both.
                    ComEntityBase.Execute("alter table SavingFlows add column OnlineId bigint", _connectstring);
                }
                if (!HasField("DepositPaymentId", "SavingFlows"))
                {
                    ComEntityBase.Execute("alter table SavingFlows add column DepositPaymentId bigint", _connectstring);
                }
                if (!HasField("DepositPaymentName", "SavingFlows"))
                {
                    // DepositPaymentName holds at most 20 characters.
                    ComEntityBase.Execute("alter table SavingFlows add column DepositPaymentName varchar (20)", _connectstring);
                }


                if (!HasField("DepositAmount", "SavingFlows"))
                {
                    // DECIMAL(9, 2) keeps seven digits before the point, so the largest amount is
                    // 9999999.99. The Price column added to SavingFlows later uses the same size.
                    ComEntityBase.Execute("alter table SavingFlows add column DepositAmount DECIMAL (9, 2)", _connectstring);
                }

                //预约排单
                if (!HasField("MemberId", "selrofen_u_out"))
                {
                    // MemberId is added as a nullable bigint to selrofen_u_out and, just below, to
                    // selrofen_u_out_log.
                    ComEntityBase.Execute("alter table selrofen_u_out add column MemberId bigint null", _connectstring);
                }
                if (!HasField("MemberId", "selrofen_u_out_log"))
                {
                    ComEntityBase.Execute("alter table selrofen_u_out_log add column MemberId bigint null", _connectstring);
                }

                if (!HasField("NotItemNumEqual", "Flavors"))
                {
                    // NotItemNumEqual is added to Flavors, itemflavors, ingredients and
                    // itemingredients, each time as int with default 0 and with NULL still
                    // allowed.
                    ComEntityBase.Execute("alter table Flavors  add column NotItemNumEqual int default 0", _connectstring);
                }

                if (!HasField("IsItemPosition", "Subds"))
                {
                    // IsItemPosition and OpenLowConsumer are one-character columns with no
                    // default. Existing Subds rows read NULL in both.
                    ComEntityBase.Execute("alter table Subds add column IsItemPosition varchar(1)", _connectstring);
                }
                if (!HasField("OpenLowConsumer", "Subds"))
                {
                    ComEntityBase.Execute("alter table Subds add column OpenLowConsumer varchar(1)", _connectstring);
                }
                if (!HasField("NotItemNumEqual", "itemflavors"))
                {
                    ComEntityBase.Execute("alter table itemflavors  add column NotItemNumEqual int default 0", _connectstring);
                }
                if (!HasField("NotItemNumEqual", "ingredients"))
                {
                    ComEntityBase.Execute("alter table ingredients  add column NotItemNumEqual int default 0", _connectstring);
                }
                if (!HasField("NotItemNumEqual", "itemingredients"))
                {
                    ComEntityBase.Execute("alter table itemingredients  add column NotItemNumEqual int default 0", _connectstring);
                }
                if (!HasField("IsTemporaryDishes", "Items"))
                {
                    // Of the three Items flags in this stretch, IsPadDishes defaults to 'Y', while
                    // IsTemporaryDishes and IncludePremium default to 'N'. Existing items pick up
                    // those letters.
                    ComEntityBase.Execute("alter table Items  add column IsTemporaryDishes char(1) default 'N'", _connectstring);
                }
                if (!HasField("PackNum", "Items"))
                {
                    // PackNum and PackPrice have no default, so items already present read NULL in
                    // both.
                    ComEntityBase.Execute("alter table Items  add column PackNum int ", _connectstring);
                }
                if (!HasField("PackPrice", "Items"))
                {
                    ComEntityBase.Execute("alter table Items  add column PackPrice decimal(15, 2) ", _connectstring);
                }
                if (!HasField("IsPadDishes", "Items"))
                {
                    ComEntityBase.Execute("alter table Items  add column IsPadDishes char(1) default 'Y'", _connectstring);
                }
                if (!HasField("IncludePremium", "Items"))
                {
                    ComEntityBase.Execute("alter table Items  add column IncludePremium char(1) default 'N'", _connectstring);
                }
                if (!HasField("IsCrossDay", "ChronographyConfigs"))
                {
                    // IsCrossDay starts at 'N' for every existing config. ServiceChargeConfig,
                    // added next, is unbounded text with no default.
                    ComEntityBase.Execute("alter table  ChronographyConfigs   add column IsCrossDay  char(1) default 'N'", _connectstring);
                }
                if (!HasField("ServiceChargeConfig", "ChronographyConfigs"))
                {
                    ComEntityBase.Execute("alter table  ChronographyConfigs   add column ServiceChargeConfig  text", _connectstring);
                }
                if (!HasField("BookUpAmount", "Members"))
                {
                    // BookUpAmount uses the money type with default 0. MarketerId, added next,
                    // also defaults to 0.
                    ComEntityBase.Execute("alter table Members add column BookUpAmount money default 0", _connectstring);
                }
                if (!HasField("MarketerId", "Members"))
                {
                    ComEntityBase.Execute("alter table Members add column MarketerId bigint default 0", _connectstring);
                }
                if (!HasField("CreateTime", "Members"))
                {
                    // This CreateTime is stored as varchar(256). The CreateTime added to
                    // TableSubscribe below is a timestamp instead.
                    ComEntityBase.Execute("alter table Members add column CreateTime varchar(256) null", _connectstring);
                }
                if (!HasField("IsBookOpen", "MemberCategories"))
                {
                    // IsBookOpen is a nullable smallint with no default.
                    ComEntityBase.Execute("alter table MemberCategories add column IsBookOpen smallint null", _connectstring);
                }
                if (!HasField("Code", "tables"))
                {
                    // Code holds at most four characters and allows NULL.
                    ComEntityBase.Execute("alter table  tables   add column Code  varchar(4) null", _connectstring);
                }

                if (!HasField("SortNo", "tables"))
                {
                    // SortNo on tables and on TableAreas has no default, so rows already present
                    // read NULL until a sort number is written.
                    ComEntityBase.Execute("alter table tables add column SortNo int", _connectstring);
                }
                if (!HasField("SortNo", "TableAreas"))
                {
                    ComEntityBase.Execute("alter table TableAreas add column SortNo int", _connectstring);
                }
                if (!HasField("LowConsumerConfigStr", "TableAreas"))
                {
                    // LowConsumerConfigStr is unbounded text with no default.
                    ComEntityBase.Execute("alter table TableAreas add column LowConsumerConfigStr text", _connectstring);
                }

                if (!HasField("IsLowConsumer", "OffBillInfo"))
                {
                    // IsLowConsumer is a boolean with no default. Existing OffBillInfo rows read
                    // NULL, not false.
                    ComEntityBase.Execute("alter table OffBillInfo add column IsLowConsumer boolean", _connectstring);
                }
                if (!HasField("IsWeightCountUnit", "Items"))
                {
                    // IsWeightCountUnit defaults to 'N'. The WeightCountUnit column that follows
                    // is varchar(30) with no default.
                    ComEntityBase.Execute("alter table Items  add column IsWeightCountUnit char(1) default 'N'", _connectstring);
                }
                if (!HasField("WeightCountUnit", "Items"))
                {
                    ComEntityBase.Execute("alter table Items  add column WeightCountUnit varchar(30)", _connectstring);
                }

                if (!HasField("WeightCount", "SaleFlows"))
                {
                    // No precision or scale is given, so the database's own default for decimal
                    // applies. The same WeightCount, WeightCountUnit and FlowId set is repeated on
                    // OffSaleFlows further down.
                    ComEntityBase.Execute("alter table SaleFlows  add column WeightCount decimal", _connectstring);
                }
                if (!HasField("WeightCountUnit", "SaleFlows"))
                {
                    ComEntityBase.Execute("alter table SaleFlows  add column WeightCountUnit varchar(30)", _connectstring);
                }
                if (!HasField("FlowId", "SaleFlows"))
                {
                    ComEntityBase.Execute("alter table SaleFlows  add column FlowId bigint", _connectstring);
                }

                if (!HasField("TimeStampId", "SaleFlows"))
                {
                    // TimeStampId here and SaleFlowTimeStampId on ChronographyItems are both
                    // varchar(30), so a value that fits one fits the other.
                    ComEntityBase.Execute("alter table SaleFlows  add column TimeStampId varchar(30)  null", _connectstring);
                }
                if (!HasField("TooferChoiceNo", "SaleFlows"))
                {
                    // TooferChoiceNo is a nullable varchar(30).
                    ComEntityBase.Execute("alter table SaleFlows  add column TooferChoiceNo varchar(30)  null", _connectstring);
                }
                if (!HasField("SaleFlowTimeStampId", "ChronographyItems"))
                {
                    ComEntityBase.Execute("alter table ChronographyItems  add column SaleFlowTimeStampId varchar(30)  null", _connectstring);
                }


                if (!HasField("WeightCount", "OffSaleFlows"))
                {
                    // OffSaleFlows receives the same three columns with the same types as
                    // SaleFlows above.
                    ComEntityBase.Execute("alter table OffSaleFlows  add column WeightCount decimal", _connectstring);
                }
                if (!HasField("WeightCountUnit", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows  add column WeightCountUnit varchar(30)", _connectstring);
                }
                if (!HasField("FlowId", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows  add column FlowId bigint", _connectstring);
                }

                if (!HasField("MarketerId", "SaleFlows"))
                {
                    // MarketerId defaults to 0 on SaleFlows and on OffSaleFlows, so existing flows
                    // of both kinds read 0.
                    ComEntityBase.Execute("alter table SaleFlows  add column MarketerId bigint default 0", _connectstring);
                }
                if (!HasField("MarketerId", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows  add column MarketerId bigint default 0", _connectstring);
                }



                if (!HasField("IsProduct", "SaleFlows"))
                {
                    // IsProduct starts at 'N' for every existing sale flow.
                    ComEntityBase.Execute("alter table SaleFlows  add column IsProduct char(1) default 'N'", _connectstring);
                }


                #region 主机叫号增加刷新字段
                if (!HasField("IsRefreshUI", "CallNumDatas"))//是否刷新界面
                {
                    // Because this column is NOT NULL with default 1, every row already in
                    // CallNumDatas reads 1.
                    ComEntityBase.Execute("alter table CallNumDatas  add column IsRefreshUI int not null default 1", _connectstring);
                }
                #endregion
                #region 添加预定表的字段
                if (!HasField("AdvanceTime", "TableSubscribe"))//提前时间
                {
                    // AdvanceTime is a plain int with no default, and this code records no unit
                    // for it.
                    ComEntityBase.Execute("alter table TableSubscribe  add column AdvanceTime int ", _connectstring);
                }
                if (!HasField("ShowTime", "TableSubscribe"))//开台时间
                {
                    // ShowTime and CreateTime are timestamps with no default. Existing
                    // reservations read NULL in both.
                    ComEntityBase.Execute("alter table TableSubscribe  add column ShowTime timestamp ", _connectstring);
                }
                if (!HasField("CreateTime", "TableSubscribe"))//创建时间
                {
                    ComEntityBase.Execute("alter table TableSubscribe  add column CreateTime timestamp ", _connectstring);
                }
                if (!HasField("MarketerId", "TableSubscribe"))//员工ID
                {
                    // Existing reservations get MarketerId 0 through the default.
                    ComEntityBase.Execute("alter table TableSubscribe  add column MarketerId bigint default 0 ", _connectstring);
                }
                #endregion
                #region 退菜单增加退菜行号标识
                if (!HasField("ReturnRowNo", "SaleFlows"))//退菜行号
                {
                    // Existing SaleFlows rows read ReturnRowNo 0, and NULL is still allowed later.
                    ComEntityBase.Execute("alter table SaleFlows add column  ReturnRowNo  int  null default 0 ", _connectstring);
                }
                #endregion
                #region 支付流水增加支付来源
                if (!HasField("PayFromType", "PayFlows"))
                {
                    // PayFromType has no default. OffPayFlows gets the same column further down.
                    ComEntityBase.Execute("alter table PayFlows  add column PayFromType int", _connectstring);
                }
                #endregion
                #region 退菜明细增加单位字段
                if (!HasField("UnitName", "ReturnItemLogs"))
                {
                    // UnitName holds at most 40 characters and has no default.
                    ComEntityBase.Execute("alter table ReturnItemLogs add column UnitName varchar(40)", _connectstring);
                }
                #endregion
                #region 退菜明细增加datastatus字段
                if (!HasField("DataStatus", "ReturnItemLogs"))
                {
                    // DataStatus allows NULL and has no default, so existing return logs read
                    // NULL.
                    ComEntityBase.Execute("alter table ReturnItemLogs add column DataStatus int null", _connectstring);
                }
                #endregion
                #region 退菜明细增加cardno字段
                if (!HasField("CardNo", "ReturnItemLogs"))
                {
                    // CardNo uses varchar(256), the same width as the CardNo columns added to
                    // SaleFlows and OffSaleFlows later.
                    ComEntityBase.Execute("alter table ReturnItemLogs add column CardNo varchar(256) null", _connectstring);
                }
                #endregion
                #region 退菜明细增加type字段 0 退菜操作 1 退型操作
                if (!HasField("Type", "ReturnItemLogs"))
                {
                    // Because of the NOT NULL default, every return log already present is
                    // recorded as Type 0.
                    ComEntityBase.Execute("alter table ReturnItemLogs add column Type int not null default 0", _connectstring);
                }
                #endregion
                #region 退菜明细增加操作员id字段
                if (!HasField("OperId", "ReturnItemLogs"))
                {
                    // Existing return logs get OperId 0.
                    ComEntityBase.Execute("alter table ReturnItemLogs add column OperId bigint not null default 0", _connectstring);
                }
                #endregion
                #region 退菜明细增加flowid字段
                if (!HasField("FlowId", "ReturnItemLogs"))
                {
                    // FlowId is nullable with no default.
                    ComEntityBase.Execute("alter table ReturnItemLogs  add column FlowId bigint ", _connectstring);
                }
                #endregion
                if (!HasField("PItemId", "ReturnItemLogs"))
                {
                    // PItemId allows NULL and defaults to 0.
                    ComEntityBase.Execute("alter table ReturnItemLogs  add column PItemId bigint NULL default 0 ", _connectstring);
                }



                if (!HasField("ReturnQtyType", "ReturnItemLogs"))
                {
                    // ReturnQtyType, the two add-amount columns, OriginalPrice and ItemSaleType
                    // all default to 0 and still allow NULL. Existing logs therefore read 0 in
                    // each.
                    ComEntityBase.Execute("alter table ReturnItemLogs add COLUMN ReturnQtyType int  NULL default 0", _connectstring);
                }
                if (!HasField("FlavorAddAmount", "ReturnItemLogs"))
                {
                    ComEntityBase.Execute("alter table ReturnItemLogs add COLUMN FlavorAddAmount decimal(15, 2)  NULL default 0", _connectstring);
                }
                if (!HasField("IngredientAddAmount", "ReturnItemLogs"))
                {
                    ComEntityBase.Execute("alter table ReturnItemLogs add COLUMN IngredientAddAmount decimal(15, 2)  NULL default 0", _connectstring);
                }
                if (!HasField("OriginalPrice", "ReturnItemLogs"))
                {
                    ComEntityBase.Execute("alter table ReturnItemLogs add COLUMN OriginalPrice decimal(15, 2)  NULL default 0", _connectstring);
                }
                if (!HasField("ItemSaleType", "ReturnItemLogs"))
                {
                    ComEntityBase.Execute("alter table ReturnItemLogs add COLUMN ItemSaleType int  NULL default 0", _connectstring);
                }
                #region 离线支付流水增加支付来源
                if (!HasField("PayFromType", "OffPayFlows"))
                {
                    // OffPayFlows gets PayFromType with the same int type and no default, matching
                    // PayFlows.
                    ComEntityBase.Execute("alter table OffPayFlows  add column PayFromType int", _connectstring);
                }
                #endregion
                #region 添加买赠标识 memo也是这个意思
                if (!HasField("IsPresented", "SubcribleItemFlows"))
                {
                    // IsPresented is one character with no default. Existing SubcribleItemFlows
                    // rows read NULL.
                    ComEntityBase.Execute("alter table SubcribleItemFlows  add column IsPresented char(1) ", _connectstring);
                }
                #endregion
                #region 添加BillInfo表PayOperId
                if (!HasField("PayOperId", "BillInfo"))//Id
                {
                    // On BillInfo, PayOperId has no default and no backfill, so existing bills
                    // keep NULL here.
                    ComEntityBase.Execute("alter table BillInfo add column  PayOperId  bigint  ", _connectstring);
                }

                #endregion
                #region 添加OffBillInfo表PayOperId
                // In OffBillInfo the column gets default 0. The backfill below runs only inside
                // this branch, so it happens once, in the same call that adds the column.
                if (!HasField("PayOperId", "OffBillInfo"))//Id
                {
                    // The default 0 is what the backfill's condition PayOperId = 0 selects on.
                    // Without it, existing rows would hold NULL and match nothing.
                    ComEntityBase.Execute("alter table OffBillInfo add column  PayOperId  bigint default 0 ", _connectstring);
                    //查询操作员Id
                    string strUpdate = "update OffBillInfo set PayOperId=(select id from operators where code =OperCode) where PayOperId =0 and createtime>'";
                    // The cutoff is based on the local clock, not UTC.
                    DateTime dtNow = DateTime.Now;
                    // Thirty days are subtracted and the time of day is kept. For example,
                    // 10:15:00 today becomes 10:15:00 thirty days earlier.
                    dtNow = dtNow.AddDays(-30);
                    // Appends the cutoff in yyyy-MM-dd HH:mm:ss form and then the closing quote.
                    // Only rows with createtime strictly later than the cutoff are updated, and
                    // older rows keep 0. Each updated row gets the operators id looked up by
                    // comparing operators.code with OperCode. When no operator matches, the scalar
                    // subquery yields NULL and PayOperId becomes NULL.
                    ComEntityBase.Execute($@"{strUpdate}{dtNow.ToString("yyyy-MM-dd HH:mm:ss")}' ", _connectstring);
                }
                //temporarybillinfo
                if (!HasField("PayOperId", "temporarybillinfo"))//Id
                {
                    // temporarybillinfo gets PayOperId with no default and no backfill.
                    ComEntityBase.Execute("alter table temporarybillinfo add column  PayOperId  bigint  ", _connectstring);
                }
                #endregion
                #region 云端预约排单表添加字段
                //Id
                if (!HasField("vch_operid", "selrofen_u_out"))//Id
                {
                    // vch_operid holds at most six characters.
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN vch_operid varchar(6) null", _connectstring);
                }
                //OrderTime  
                if (!HasField("dt_ordertime", "selrofen_u_out"))//OrderTime
                {
                    // dt_ordertime is a nullable timestamp.
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN dt_ordertime timestamp null", _connectstring);
                }
                //MemberId  
                if (!HasField("MemberId", "selrofen_u_out"))//MemberId
                {
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN MemberId bigint null", _connectstring);
                }
                //mainOrderNo  
                if (!HasField("mainOrderNo", "selrofen_u_out"))//mainOrderNo
                {
                    // mainOrderNo is varchar(30) here and in selrofen_u_out_log, so values carry
                    // across at the same length.
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN mainOrderNo Varchar(30) null", _connectstring);
                }
                //SubdId
                if (!HasField("SubdId", "selrofen_u_out"))//SubdId
                {
                    // SubdId, PositionMemo, CategoryId and RemindStatus all have no default, so
                    // existing rows read NULL in each.
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN SubdId bigint", _connectstring);
                }
                if (!HasField("PositionMemo", "selrofen_u_out"))//PositionMemo
                {
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN PositionMemo text", _connectstring);
                }
                if (!HasField("CategoryId", "selrofen_u_out"))//CategoryId
                {
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN CategoryId bigint", _connectstring);
                }
                if (!HasField("RemindStatus", "selrofen_u_out"))//RemindStatus
                {
                    ComEntityBase.Execute("alter table selrofen_u_out add COLUMN RemindStatus int", _connectstring);
                }

                #endregion
                #region 云端预定日志表添加云端预约排单表添加字段
                //vch_operid
                if (!HasField("vch_operid", "selrofen_u_out_log"))
                {
                    // The log table receives only vch_operid, dt_ordertime, MemberId and
                    // mainOrderNo. It does not get the SubdId, PositionMemo, CategoryId or
                    // RemindStatus columns added to selrofen_u_out.
                    ComEntityBase.Execute("alter table selrofen_u_out_log add COLUMN vch_operid varchar(6) null", _connectstring);
                }
                //dt_ordertime
                if (!HasField("dt_ordertime", "selrofen_u_out_log"))
                {
                    ComEntityBase.Execute("alter table selrofen_u_out_log add COLUMN dt_ordertime timestamp null", _connectstring);
                }
                //MemberId
                if (!HasField("MemberId", "selrofen_u_out_log"))
                {
                    ComEntityBase.Execute("alter table selrofen_u_out_log add COLUMN MemberId bigint null", _connectstring);
                }
                //mainOrderNo
                if (!HasField("mainOrderNo", "selrofen_u_out_log"))
                {
                    ComEntityBase.Execute("alter table selrofen_u_out_log add COLUMN mainOrderNo Varchar(30) null", _connectstring);
                }
                #endregion
                #region 云端预约队列资料表添加字段
                //tenantid
                if (!HasField("tenantid", "selrofen_bt_queuetype"))
                {
                    // All four selrofen_bt_queuetype columns, Id included, are NOT NULL bigints
                    // with default 0. Every existing row starts with 0 in each of them.
                    ComEntityBase.Execute("alter table selrofen_bt_queuetype add COLUMN tenantid bigint not null default 0", _connectstring);
                }
                //branchid
                if (!HasField("branchid", "selrofen_bt_queuetype"))
                {
                    ComEntityBase.Execute("alter table selrofen_bt_queuetype add COLUMN branchid bigint not null default 0", _connectstring);
                }
                //Id
                if (!HasField("Id", "selrofen_bt_queuetype"))
                {
                    ComEntityBase.Execute("alter table selrofen_bt_queuetype add COLUMN Id bigint not null default 0", _connectstring);
                }
                //Revision
                if (!HasField("Revision", "selrofen_bt_queuetype"))
                {
                    ComEntityBase.Execute("alter table selrofen_bt_queuetype add COLUMN Revision bigint not null default 0", _connectstring);
                }
                #endregion
                #region 云端顾客取号排队表添加字段
                //tenantid
                if (!HasField("tenantid", "t_qu_queue"))
                {
                    // tenantid, branchid and queueid on t_qu_queue default to 0. MemberId stays
                    // nullable with no default.
                    ComEntityBase.Execute("alter table t_qu_queue add COLUMN tenantid bigint not null default 0", _connectstring);
                }
                //branchid
                if (!HasField("branchid", "t_qu_queue"))
                {
                    ComEntityBase.Execute("alter table t_qu_queue add COLUMN branchid bigint not null default 0", _connectstring);
                }
                //MemberId
                if (!HasField("MemberId", "t_qu_queue"))
                {
                    ComEntityBase.Execute("alter table t_qu_queue add COLUMN MemberId bigint null", _connectstring);
                }
                //queueid
                if (!HasField("queueid", "t_qu_queue"))
                {
                    ComEntityBase.Execute("alter table t_qu_queue add COLUMN queueid bigint not null default 0", _connectstring);
                }
                #endregion
                #region 添加卡号
                if (!HasField("CardNo", "SaleFlows"))
                {
                    // CardNo is added to both sale flow tables with the same nullable
                    // varchar(256).
                    ComEntityBase.Execute("alter table SaleFlows  add column CardNo varchar(256) null", _connectstring);
                }
                if (!HasField("CardNo", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows  add column CardNo varchar(256) null", _connectstring);
                }
                #endregion
                #region 添加挂起字段
                if (!HasField("PendingInfo", "TableBill"))
                {
                    // pendinginfo is unbounded text with no default.
                    ComEntityBase.Execute("alter table TableBill add COLUMN  pendinginfo  text", _connectstring);
                }
                #endregion
                #region 添加在线标识字段
                if (!HasField("IsOnline", "SysParms"))
                {
                    // IsOnline defaults to 0 and allows NULL.
                    ComEntityBase.Execute("alter table SysParms add COLUMN IsOnline int default 0", _connectstring);
                }
                #endregion
                #region 添加配置类型
                // This branch adds the column and then sorts known parameter keys into numbered
                // groups. Because the sorting sits inside the column check, it runs only in the
                // call that adds the column and never again after that, even if one of its updates
                // threw.
                if (!HasField("Category", "SysParms"))
                {

                    // Every existing parameter row starts at category 0. Only the keys listed
                    // below are moved, and any other key stays at 0.
                    ComEntityBase.Execute("alter table SysParms add COLUMN  category int default 0", _connectstring);

                    // keyid values are matched exactly against the list. A key that is not in the
                    // table simply matches no row. This first list moves 15 keys into category 2.
                    string sql = @"update sysparms set Category=2
      where  keyid in('IsPrintTotalDishBill','IsMergeSameItemKit','IsChangeTableNotPrintItems','IsPrintWaitItems','IsSameItemKit','KitListClassPrint','KitListClassOrderPrint',
'KitListPaperWidth','IsPrintAmount','KitListPrinterName','KitListPort','KitListPrintQty','KitListPrintItemUnit','isKitchenPrint','KitListIP')";
                    // Each group is a separate Execute. The lists share no key, so the order of
                    // these statements does not change the final categories.
                    ComEntityBase.Execute(sql, _connectstring);

                    // Three shortcut-key entries go to category 4.
                    sql = @"update sysparms set Category=4
      where  keyid in('ShortcutKeyDataDesk','ShortcutKeyDataOrder','ShortcutKeyDataCommon')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // The nine sp_ keys go to category 6.
                    sql = @"update sysparms set Category=6
                                  where  keyid in('sp_enable','sp_model','sp_remarks','sp_medioPath','sp_notOperateTime','sp_medioenable','sp_imgPath','sp_playTimeSpan','sp_mediaType')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // Twelve Pricingscale keys go to category 8.
                    sql = @"update sysparms set Category=8
                                  where  keyid in('PricingscaleGetWgt','PricingscaleName','PricingscaleContinuousWeighing','PricingscaleByteSize','PricingscaleStopBits','PricingscaleCparity','PricingscaleBaudRate','PricingscaleBuff','PricingscaleResponseTime','PricingscaleAutoConfirm','PricingscalePort','PricingscaleContisGetWgt')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // The four pos_plu keys go to category 9.
                    sql = @"update sysparms set Category=9
                                  where  keyid in('pos_plu_Barcode','pos_plu_freshno','pos_plu_freshamt','pos_plu_id_format')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // The four Display keys go to category 14.
                    sql = @"update sysparms set Category=14
                                  where  keyid in('DisplayType','DisplayFactory','DisplayName','DisplayPort')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // Five keys go to category 15.
                    sql = @"update sysparms set Category=15
                                  where  keyid in('rw_type','rw_baudrate','rw_card_source','rw_com','sav_ictype')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // The seven TJLX keys go to category 10, even though this statement runs after
                    // the one for 15.
                    sql = @"update sysparms set Category=10
                                  where  keyid in('TJLXSemiAuto','TJLXBaudRate','TJLXLinkType','TJLXFullyAuto','TJLXBindTerminal','TJLXEquipmentType','TJLXSmartTable')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // This is the largest list: 37 keys go to category 12.
                    sql = @"update sysparms set Category=12
                                  where  keyid in('AutoCurrentCardNo','ClosePayTime','AutoCardNo','AutoMaxCardNo','AutoMinCardNo','IsOpen','MinNum','MaxNum','CardNoTip','AutoClearDesk','SubdVisible','KitWeightConfrim','SelfRegu','ShowScan','IsFullScreen','WaiterInType','ItemIsSaleter','ItemSignShow','ShowScanTime','CodePayOpen','ItemIsCurOper','IsCheckTaxrate','GetTaxrate','AutoClosePay','AutoCardResetTime','startMainMenuItem','Lockable','QuickPay','dishWidth','dishHeight','dishFont','rbSelect','dishQuick','dishTable','tableWidth','tableColumns','AutoCardLastDate')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // Five keys go to category 13.
                    sql = @"update sysparms set Category=13
                                  where  keyid in('ReceiptFont','IsTemporaryPay','IsNewKitchenDesignScheme','CurrencySymbol','MoreSettingEnabled')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // Six keys go to category 16.
                    sql = @"update sysparms set Category=16
                                  where  keyid in('ckIItemTypePrintOpen','cklHandoverPrintOpen','ckICateSalePrintOpen','ckISubdPrintOpen','ckICategoryPrintOpen','ckIOnlineChargePrint')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // Two Wct3 keys go to category 17.
                    sql = @"update sysparms set Category=17
                                  where  keyid in('Wct3PrintPremium','Wct3AutoAccount')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // Two takeaway keys go to category 18.
                    sql = @"update sysparms set Category=18
                                  where  keyid in('WctTakeAwayAutoDelivery','WctTakeAwayAuto')";
                    ComEntityBase.Execute(sql, _connectstring);

                    // The last statement moves three TakeNo keys to category 11.
                    sql = @"update sysparms set Category=11
                                  where  keyid in('TakeNoFrom','TakeNoTo','TakeNoResetTime')";
                    ComEntityBase.Execute(sql, _connectstring);

                }
                #endregion
                #region 添加线上支付增加时间
                // Only CreateTime is checked, but both timestamps are added inside the branch, so
                // the pair is handled as one step.
                if (!HasField("CreateTime", "OffPayFlows"))
                {
                    ComEntityBase.Execute("alter table OffPayFlows add COLUMN  CreateTime  timestamp", _connectstring);
                    // Updatetime has no check of its own.
                    ComEntityBase.Execute("alter table OffPayFlows add COLUMN  Updatetime  timestamp", _connectstring);

                }
                #endregion
                #region 添加线上退款增加时间
                if (!HasField("CreateTime", "PayFlows"))
                {
                    // PayFlows gets the same CreateTime and Updatetime pair, again keyed on
                    // CreateTime alone.
                    ComEntityBase.Execute("alter table PayFlows add COLUMN  CreateTime  timestamp", _connectstring);
                    ComEntityBase.Execute("alter table PayFlows add COLUMN  Updatetime  timestamp", _connectstring);

                }
                #endregion
                #region  订单明细增加订单处理状态和订单处理失败次数
                if (!HasField("HandleStatus", "WctTablePendingOrder"))
                {
                    // HandleStatus and HandleCount are smallint with default 0, so existing
                    // pending orders read 0. A smallint cannot go above 32767.
                    ComEntityBase.Execute("alter table WctTablePendingOrder add COLUMN HandleStatus smallint NULL default 0", _connectstring);

                }
                if (!HasField("HandleCount", "WctTablePendingOrder"))
                {
                    ComEntityBase.Execute("alter table WctTablePendingOrder add COLUMN HandleCount smallint NULL default 0", _connectstring);

                }
                #endregion
                #region  交班增加是否交班标识字段
                if (!HasField("IsHandoverTime", "TransferShifts"))
                {
                    // Existing shift records read false, because the column is NOT NULL with
                    // default false.
                    ComEntityBase.Execute("alter table TransferShifts add COLUMN IsHandoverTime boolean not NULL default false", _connectstring);

                }
                #endregion
                #region  InvoiceSets  添加是否提交发票明细
                if (!HasField("IsSubmitInvoiceDetail", "InvoiceSets"))
                {
                    // InvoiceSets columns are added without the COLUMN keyword.
                    // IsSubmitInvoiceDetail starts at 'Y' for existing settings.
                    ComEntityBase.Execute("alter table InvoiceSets add IsSubmitInvoiceDetail char(1)  NULL default 'Y'  ", _connectstring);

                }
                #endregion
                #region  InvoiceSets  添加开票人
                if (!HasField("IsFillClerk", "InvoiceSets"))
                {
                    // IsFillClerk starts at 'N' for existing invoice settings.
                    ComEntityBase.Execute("alter table InvoiceSets add IsFillClerk char(1)  NULL default 'N'  ", _connectstring);

                }
                #endregion
                #region  InvoiceSets  添加打印外卖小票
                if (!HasField("IsPrintTakeaway ", "InvoiceSets"))
                {
                    // IsPrintTakeaway starts at 'Y' for existing settings.
                    ComEntityBase.Execute("alter table InvoiceSets add IsPrintTakeaway  char(1)  NULL default 'Y'  ", _connectstring);

                }
                #endregion
                #region  InvoiceSets  添加发票类型
                if (!HasField("InvoiceType ", "InvoiceSets"))
                {
                    // InvoiceType defaults to 0.
                    ComEntityBase.Execute("alter table InvoiceSets add InvoiceType  int    NULL default 0  ", _connectstring);
                }
                #endregion
                #region  InvoiceSets  添加扫码信息有效期
                if (!HasField("Validity ", "InvoiceSets"))
                {
                    // Validity defaults to 30 for existing invoice settings. No unit is stated
                    // here.
                    ComEntityBase.Execute("alter table InvoiceSets add Validity  int  NULL default 30  ", _connectstring);
                }
                #endregion
                #region  交班增加是否交班标识

                if (!HasField("IsHandoverTime", "TransferShifts"))
                {
                    ComEntityBase.Execute("alter table TransferShifts add COLUMN IsHandoverTime boolean not NULL default false", _connectstring);

                }
                #endregion

                #region  出品任务表增加备用通道初始化参数


                if (!HasField("backupchannelinitparamjson", "KitchenPrintTask"))
                {
                    // backupchannelinitparamjson is unbounded text with no default.
                    ComEntityBase.Execute("alter table KitchenPrintTask add column backupchannelinitparamjson text", _connectstring);

                }
                #endregion

                #region  储值小票增加会员级别

                if (!HasField("MemberCategoryName", "MemberStoredTicketSheets"))
                {
                    // MemberCategoryName holds up to 256 characters and starts as NULL on existing
                    // tickets.
                    ComEntityBase.Execute("alter table MemberStoredTicketSheets add COLUMN MemberCategoryName  varchar(256) ", _connectstring);

                }
                #endregion

                #region  外卖未取增加 顾客手机号后四位
                if (!HasField("HiddenPhone", "TakeawayOrders"))
                {
                    // HiddenPhone is varchar(60) with no default.
                    ComEntityBase.Execute("alter table TakeawayOrders add column HiddenPhone varchar(60)", _connectstring);
                }
                #endregion
                #region  蛋糕预定增加订单原价
                if (!HasField("OriginalAmount", "CakeScheduledDatas"))
                {
                    // OriginalAmount uses money with no default, so existing cake orders read
                    // NULL.
                    ComEntityBase.Execute("alter table CakeScheduledDatas add column OriginalAmount money", _connectstring);
                }
                #endregion

                #region 菜品增加保质期
                if (!HasField("ShelfLife", "Items"))
                {
                    // ShelfLife is a plain int with no default, and no unit is set here.
                    ComEntityBase.Execute("alter table Items add column ShelfLife int", _connectstring);
                }
                #endregion

                #region 交接班业务字段
                if (!HasField("BusinessReportData_MemberCashAmt", "TransferShifts"))
                {
                    // DECIMAL(22, 4) keeps four places after the point and eighteen before it.
                    // 12.3456 is stored whole, but a fifth decimal place is not kept. The four
                    // BusinessReportData columns default to 0.
                    ComEntityBase.Execute("alter table TransferShifts add column BusinessReportData_MemberCashAmt DECIMAL (22, 4) NULL default 0", _connectstring);
                }
                if (!HasField("BusinessReportData_DepositAmount", "TransferShifts"))
                {
                    ComEntityBase.Execute("alter table TransferShifts add column BusinessReportData_DepositAmount DECIMAL (22, 4) NULL default 0", _connectstring);
                }
                if (!HasField("BusinessReportData_RealIncomeAmt", "TransferShifts"))
                {
                    ComEntityBase.Execute("alter table TransferShifts add column BusinessReportData_RealIncomeAmt DECIMAL (22, 4) NULL default 0", _connectstring);
                }
                if (!HasField("BusinessReportData_NoIncomeAmt", "TransferShifts"))
                {
                    ComEntityBase.Execute("alter table TransferShifts add column BusinessReportData_NoIncomeAmt DECIMAL (22, 4) NULL default 0", _connectstring);
                }

                if (!HasField("DinnerCashAmt", "TransferShiftPaySums"))
                {
                    // DinnerCashAmt and MemberCashAmt use the same DECIMAL(22, 4) size but have no
                    // default. Existing TransferShiftPaySums rows therefore read NULL, whereas
                    // TransferShifts rows above read 0.
                    ComEntityBase.Execute("alter table TransferShiftPaySums add column DinnerCashAmt DECIMAL (22, 4)", _connectstring);
                }
                if (!HasField("MemberCashAmt", "TransferShiftPaySums"))
                {
                    ComEntityBase.Execute("alter table TransferShiftPaySums add column MemberCashAmt DECIMAL (22, 4)", _connectstring);
                }
                #endregion


                #region 储值统计报表增加金额 类型
                if (!HasField("Price", "SavingFlows"))
                {
                    // Price shares the DECIMAL(9, 2) size of DepositAmount. SavingType is a plain
                    // int with no default.
                    ComEntityBase.Execute("alter table SavingFlows add column Price DECIMAL (9, 2)", _connectstring);
                }
                if (!HasField("SavingType", "SavingFlows"))
                {
                    ComEntityBase.Execute("alter table SavingFlows add column SavingType int", _connectstring);
                }
                #endregion


                #region 支付方式表添加是否计入开票字段
                if (!HasField("IsJoinInvoiceValue", "Payments"))
                {
                    // IsJoinInvoiceValue and the IsCalculateIncome flag below are one character
                    // with no default, so existing payment methods read NULL.
                    ComEntityBase.Execute(@"alter table Payments add column IsJoinInvoiceValue char(1)", _connectstring);
                }
                #endregion

                #region 支付方式表添加 是否计入/优惠券面额/优惠券收入字段
                if (!HasField("IsCalculateIncome", "Payments"))
                {
                    ComEntityBase.Execute(@"alter table Payments add column IsCalculateIncome char(1)", _connectstring);
                }
                if (!HasField("CouponDenomination", "Payments"))
                {
                    // The two coupon amounts use DECIMAL(18, 2) with default 0, so existing
                    // payment methods read 0.
                    ComEntityBase.Execute("alter table Payments add column CouponDenomination DECIMAL (18, 2) null default 0", _connectstring);
                }
                if (!HasField("CouponIncome", "Payments"))
                {
                    ComEntityBase.Execute("alter table Payments add column CouponIncome DECIMAL (18, 2) null default 0 ", _connectstring);
                }
                #endregion

                #region  离线销售流水增加实付金额与加价值

                if (!HasField("RealPayAmt", "OffSaleFlows"))
                {
                    // RealPayAmt is NOT NULL with default 0. PackageItemFlowAmt also defaults to 0
                    // but stays nullable.
                    ComEntityBase.Execute("alter table OffSaleFlows  add column RealPayAmt decimal(15, 2) NOT NULL default 0", _connectstring);
                }
                if (!HasField("PackageItemFlowAmt", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows  add column PackageItemFlowAmt decimal(15, 2)  NULL default 0", _connectstring);
                }
                #endregion

                #region  客户端库表添加字段
                if (!HasField("BusinessType", "PosClients"))
                {
                    // BusinessType and MasterPos are NOT NULL with default 0, so every existing
                    // client reads 0 in both. The system-description columns between them are
                    // nullable text.
                    ComEntityBase.Execute("alter table PosClients add column BusinessType int not null default 0", _connectstring);
                }
                if (!HasField("OperatingSystem", "PosClients"))
                {
                    ComEntityBase.Execute("alter table PosClients add column OperatingSystem varchar(128) null", _connectstring);
                }
                if (!HasField("CPU", "PosClients"))
                {
                    ComEntityBase.Execute("alter table PosClients add column CPU varchar(128) null", _connectstring);
                }
                if (!HasField("MemoryCapacity", "PosClients"))
                {
                    ComEntityBase.Execute("alter table PosClients add column MemoryCapacity varchar(32) null", _connectstring);
                }
                if (!HasField("ScreenResolution", "PosClients"))
                {
                    ComEntityBase.Execute("alter table PosClients add column ScreenResolution varchar(32) null", _connectstring);
                }
                if (!HasField("MasterPos", "PosClients"))
                {
                    ComEntityBase.Execute("alter table PosClients add column MasterPos int not null default 0", _connectstring);
                }
                #endregion
                #region  销售流水增加改单标记 与改单前价格
                if (!HasField("IsPriceChange", "SaleFlows"))
                {
                    // IsPriceChange and BeforePrice are added to SaleFlows and OffSaleFlows with
                    // the same types and no defaults. Existing rows in both tables read NULL.
                    ComEntityBase.Execute("alter table SaleFlows add column IsPriceChange varchar(1)", _connectstring);
                }
                if (!HasField("BeforePrice", "SaleFlows"))
                {
                    ComEntityBase.Execute("alter table SaleFlows add column BeforePrice decimal(15, 2) ", _connectstring);
                }
                if (!HasField("IsPriceChange", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows add column IsPriceChange varchar(1)", _connectstring);
                }
                if (!HasField("BeforePrice", "OffSaleFlows"))
                {
                    ComEntityBase.Execute("alter table OffSaleFlows add column BeforePrice decimal(15, 2) ", _connectstring);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, appended with no separator. A message "X" becomes
                // "error from SysCreateDb.UpdateSql()X". The exception is not rethrown, so the
                // caller cannot tell a partial upgrade from a full one.
                GLog.Instance.WriteLog("error from SysCreateDb.UpdateSql()" + ex.Message, GLogEnum.Error);
            }

        }
    }
}
