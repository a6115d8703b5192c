/*
 * Describes how UCpDetail is stored in the selrofen_u_cp_detail table, using the fluent mapping
 * API of EntityMappingConfiguration from within the constructor. The constructor first names the
 * table, then chains one Property call per member, each giving a column name and, where set, a
 * maximum length and a required rule. Two members, FlowID and Id, are each marked with
 * HasPrimaryKey, while FlowidMaster and Orderid are plain required columns. Every mapped property
 * is required, and Dishno is the only one that also accepts a blank value. Numeric and date
 * members such as Num, Price, Barcode, Suitflag and Orderdate get no maximum length.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Sys
{
    using EVMETOR.Food.Branch.Core.Data.Mapping;

    /// <summary>
    /// Represents an order dish detail mapping configuration.
    /// </summary>
    public class UCpDetailMap : EntityMappingConfiguration<UCpDetail>
    {
        /// <summary>
        /// Initializes a new instance of the UCpDetailMap class.
        /// </summary>
        public UCpDetailMap()
        {
            // The table name and each column name must match the database schema exactly, because
            // the mapping gives them verbatim. Most column names carry a prefix such as int_, ch_,
            // vch_, num_ or dt_, but cp_suit_name, suitname, suitname_english,
            // cp_suit_name_english and suit_unitname have none. Lengths are characters, so a value
            // such as a 16-character Billno would exceed its limit of 15. Single-character flag
            // columns, for example Presentflag, Faviurable and Mcountflag, are limited to length
            // 1. Two key members, FlowID and Id, are mapped with a length of 10 before the other
            // columns.
            this.Table("selrofen_u_cp_detail");
            //訂單ID
            this.Property(entity => entity.FlowID)
                .HasColumnName("int_flowID")
                .HasMaxLength(10)
                .HasPrimaryKey();

            //明細ID
            this.Property(entity => entity.Id)
                .HasColumnName("int_id")
                .HasMaxLength(10)
                .HasPrimaryKey();
            //訂單編號
            this.Property(entity => entity.Orderid)
                .HasColumnName("int_orderid")
                .IsRequired();
            //帳單號
            this.Property(entity => entity.Billno)
                .HasColumnName("ch_billno")
                .HasMaxLength(15)
                .IsRequired();
            //台號
            this.Property(entity => entity.Tableno)
                .HasColumnName("ch_tableno")
                .HasMaxLength(10)
                .IsRequired();

            //菜色編號
            this.Property(entity => entity.Dishno)
                .HasColumnName("ch_dishno")
                .HasMaxLength(7)
                .IsRequired(allowBlank: true);

            // 菜色名稱
            this.Property(entity => entity.Dishname)
                .HasColumnName("vch_dishname")
                .HasMaxLength(30)
                .IsRequired();
            // 菜色簡稱
            this.Property(entity => entity.English)
                .HasColumnName("vch_english")
                .HasMaxLength(40)
                .IsRequired();
            // 菜色規格
            this.Property(entity => entity.Spec)
                .HasColumnName("vch_spec")
                .HasMaxLength(20)
                .IsRequired();
            //  菜色單位
            this.Property(entity => entity.Unit)
                .HasColumnName("vch_unit")
                .HasMaxLength(6)
                .IsRequired();
            // 數量  
            this.Property(entity => entity.Num)
                .HasColumnName("num_num")
                .IsRequired();
            // 單價  
            this.Property(entity => entity.Price)
                .HasColumnName("num_price")
                .IsRequired();
            // 條碼
            this.Property(entity => entity.Barcode)
                .HasColumnName("int_barcode")
                .IsRequired();
            // 加價 
            this.Property(entity => entity.PriceAdd)
                .HasColumnName("num_price_add")
                .IsRequired();
            // 招待碼
            this.Property(entity => entity.Presentflag)
                .HasColumnName("ch_presentflag")
                .HasMaxLength(1)
                .IsRequired();
            // 檯名
            this.Property(entity => entity.CpSuitName)
                .HasColumnName("cp_suit_name")
                .HasMaxLength(60)
                .IsRequired();
            // 服務費
            this.Property(entity => entity.Serice)
                .HasColumnName("vch_serice")
                .HasMaxLength(30)
                .IsRequired();
            // 套餐類別
            this.Property(entity => entity.Type)
                .HasColumnName("vch_type")
                .HasMaxLength(30)
                .IsRequired();
            //  等單ID 
            this.Property(entity => entity.Waitid)
                .HasColumnName("vch_waitid")
                .HasMaxLength(10)
                .IsRequired();
            // 服務員 
            this.Property(entity => entity.Waiter)
                .HasColumnName("vch_waiter")
                .HasMaxLength(20)
                .IsRequired();
            // 訂單ID  
            this.Property(entity => entity.FlowidMaster)
                .HasColumnName("int_flowid_master")
                .IsRequired();
            //套餐編號 
            this.Property(entity => entity.Suitname)
                .HasColumnName("suitname")
                .HasMaxLength(60)
                .IsRequired();
            //  備註  
            this.Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .HasMaxLength(50)
                .IsRequired();
            //  套餐標誌  
            this.Property(entity => entity.Suitflag)
                .HasColumnName("num_suitflag")
                .IsRequired();
            //  套餐單價  
            this.Property(entity => entity.SuitflagPrice)
                .HasColumnName("num_suitflag_price")
                .IsRequired();
            // 套餐金額    
            this.Property(entity => entity.SuitflagAmt)
                .HasColumnName("num_suitflag_amt")
                .IsRequired();
            //  點菜日期  
            this.Property(entity => entity.Orderdate)
                .HasColumnName("dt_orderdate")
                .IsRequired();
            //  備註內容  
            this.Property(entity => entity.Chktext)
                .HasColumnName("vch_chktext")
                .HasMaxLength(200)
                .IsRequired();
            //  套餐內容  
            this.Property(entity => entity.Dinname)
                .HasColumnName("vch_dinname")
                .HasMaxLength(60)
                .IsRequired();
            //  套餐英文名  
            this.Property(entity => entity.CpSuitNameEnglish)
                .HasColumnName("cp_suit_name_english")
                .HasMaxLength(40)
                .IsRequired();
            //  套餐名稱英文  
            this.Property(entity => entity.SuitnameEnglish)
                .HasColumnName("suitname_english")
                .HasMaxLength(40)
                .IsRequired();
            //  菜餚英文名  
            this.Property(entity => entity.DinnameEnglish)
                .HasColumnName("vch_dinname_english")
                .HasMaxLength(40)
                .IsRequired();
            // 計量單位  
            this.Property(entity => entity.SuitUnitname)
                .HasColumnName("suit_unitname")
                .HasMaxLength(6)
                .IsRequired();
            // 優惠標誌  
            this.Property(entity => entity.Faviurable)
                .HasColumnName("ch_faviurable")
                .HasMaxLength(1)
                .IsRequired();
            // 排列單  
            this.Property(entity => entity.Specialflag)
                .HasColumnName("ch_specialflag")
                .HasMaxLength(1)
                .IsRequired();
            // 成本納入統計  
            this.Property(entity => entity.Consult)
                .HasColumnName("ch_consult")
                .HasMaxLength(1)
                .IsRequired();
            // 是否參與服務費計算  
            this.Property(entity => entity.Allowanceflag)
                .HasColumnName("ch_allowanceflag")
                .HasMaxLength(1)
                .IsRequired();
            // 來客統計標誌  
            this.Property(entity => entity.Mcountflag)
                .HasColumnName("ch_mcountflag")
                .HasMaxLength(1)
                .IsRequired();
        }
    }
}
