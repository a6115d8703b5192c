/*
 * Lays out OrderDish rows in table selrofen_u_orderdish, with one Property call per column. Each
 * call names the column as a literal string and sets whether it is required and, for most text
 * columns, a maximum length. The whole configuration is built in the constructor, and
 * AddToEntityMapping is its final call. No column whose name starts with num_, int_ or dt_ gets a
 * length. Most ch_ columns are one character wide. Several columns also appear in the OrderDishLog
 * mapping, and two of them have different widths there, which matters when values move between the
 * two tables.
 */
using EVMETOR.Core.Data.Mapping;
 
namespace EVMETOR.Middleware.Entities.Pos
{
	/// <summary>
	///点菜菜单 映射类
	/// </summary>
	public class OrderdishMap : EntityMappingConfiguration<OrderDish>
	{
		/// <summary>
		/// Maps OrderDish onto table selrofen_u_orderdish. Bill number, table number, line id and UUID
		/// are the only required columns besides the identity key, so a row can be written with
		/// every other field left null.
		/// </summary>
		public OrderdishMap()
		{
            //表名
			this.Table("selrofen_u_orderdish");

            //Key

            this.Property(entity => entity.IntFlowID)
                .HasColumnName("int_flowID")
                .HasPrimaryKey()
                .HasIdentity();
 
            //Property配置
  			
  			this.Property(entity => entity.ChBillno)
                .HasColumnName("ch_billno")
                .IsRequired() 
                .HasMaxLength(15);
 
  			
  			// A table number longer than four characters, such as 10001, exceeds this column's
  			// limit.
  			this.Property(entity => entity.ChTableno)
                .HasColumnName("ch_tableno")
                .IsRequired() 
                .HasMaxLength(4);
 
  			
  			this.Property(entity => entity.IntId)
                .HasColumnName("int_id")
                .IsRequired() ;
 
  			
  			// ch_dishno, ch_suitno and ch_ordishno all share a limit of 7, so a dish code taken
  			// from one of them fits the other two.
  			this.Property(entity => entity.ChDishno)
                .HasColumnName("ch_dishno")
                .IsRequired(false) 
                .HasMaxLength(7);
 
  			
  			this.Property(entity => entity.VchSpec)
                .HasColumnName("vch_spec")
                .IsRequired(false) 
                .HasMaxLength(20);
 
  			
  			// From here on the num_ and int_ columns set only the required flag and no length;
  			// widths are given only for the character columns.
  			this.Property(entity => entity.NumNum)
                .HasColumnName("num_num")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumBack)
                .HasColumnName("num_back")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumWeight)
                .HasColumnName("num_weight")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumPrice)
                .HasColumnName("num_price")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumPriceOrg)
                .HasColumnName("num_price_org")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumPriceAdd)
                .HasColumnName("num_price_add")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.ImBalance)
                .HasColumnName("num_imbalance")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.IntDiscount)
                .HasColumnName("int_discount")
                .IsRequired(false) ;
 
  			
  			// vch_memberno is limited to 20 here but 30 in the OrderDishLog mapping, so a
  			// 25-character member number fits a log row but not this one.
  			this.Property(entity => entity.VchMemberno)
                .HasColumnName("vch_memberno")
                .IsRequired(false) 
                .HasMaxLength(20);
 
  			
  			this.Property(entity => entity.ChConsult)
                .HasColumnName("ch_consult")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			// ch_suitflag is a single character, while ch_suitno below takes up to 7, the same as
  			// ch_dishno.
  			this.Property(entity => entity.ChSuitflag)
                .HasColumnName("ch_suitflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChSuitno)
                .HasColumnName("ch_suitno")
                .IsRequired(false) 
                .HasMaxLength(7);
 
  			
  			// ch_specialflag, ch_faviurable, ch_presentflag and ch_hungflag are all one character
  			// wide.
  			this.Property(entity => entity.ChSpecialflag)
                .HasColumnName("ch_specialflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChFaviurable)
                .HasColumnName("ch_faviurable")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChPresentflag)
                .HasColumnName("ch_presentflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChHungflag)
                .HasColumnName("ch_hungflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			// vch_operID uses the same column name and width of 6 as in the OrderDishLog mapping,
  			// and dt_operdate also appears there under the same name.
  			this.Property(entity => entity.VchOperID)
                .HasColumnName("vch_operID")
                .IsRequired(false) 
                .HasMaxLength(6);
 
  			
  			this.Property(entity => entity.DtOperdate)
                .HasColumnName("dt_operdate")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.VchComputer)
                .HasColumnName("vch_computer")
                .IsRequired(false) 
                .HasMaxLength(30);
 
  			
  			// ch_payno shares ch_billno's limit of 15 characters.
  			this.Property(entity => entity.ChPayno)
                .HasColumnName("ch_payno")
                .IsRequired(false) 
                .HasMaxLength(15);
 
  			
  			// wirless_no is the widest column here at 500 characters, and the property name
  			// WirlessNo keeps the column's spelling.
  			this.Property(entity => entity.WirlessNo)
                .HasColumnName("wirless_no")
                .IsRequired(false) 
                .HasMaxLength(500);
 
  			
  			this.Property(entity => entity.VchOrspe)
                .HasColumnName("vch_orspe")
                .IsRequired(false) 
                .HasMaxLength(20);
 
  			
  			this.Property(entity => entity.ChOrdishno)
                .HasColumnName("ch_ordishno")
                .IsRequired(false) 
                .HasMaxLength(7);
 
  			
  			this.Property(entity => entity.ChSaveflag)
                .HasColumnName("ch_saveflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChAlreadypay)
                .HasColumnName("ch_alreadypay")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ParentFlowid)
                .HasColumnName("parent_flowid")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.ChUpflag)
                .HasColumnName("ch_upflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.IntSuititem)
                .HasColumnName("int_suititem")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumPriceAddSuit)
                .HasColumnName("num_price_add_suit")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.ChDishflag)
                .HasColumnName("ch_dishflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.VchTablePrint)
                .HasColumnName("vch_table_print")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChHand)
                .HasColumnName("ch_hand")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChOrderstate)
                .HasColumnName("ch_orderstate")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.DtOrderdate)
                .HasColumnName("dt_orderdate")
                .IsRequired(false) ;
 
  			
  			// vch_chktext allows 200 characters, second only to wirless_no.
  			this.Property(entity => entity.VchChktext)
                .HasColumnName("vch_chktext")
                .IsRequired(false) 
                .HasMaxLength(200);
 
  			
  			this.Property(entity => entity.NumAmount)
                .HasColumnName("num_amount")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.ChSpecialflagM)
                .HasColumnName("ch_specialflag_m")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChMcountflag)
                .HasColumnName("ch_mcountflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.NumMcount)
                .HasColumnName("num_mcount")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.ChAllowanceflag)
                .HasColumnName("ch_allowanceflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.ChAllowanceno)
                .HasColumnName("ch_allowanceno")
                .IsRequired(false) 
                .HasMaxLength(20);
 
  			
  			this.Property(entity => entity.NumAllowance)
                .HasColumnName("num_allowance")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.IntOldid)
                .HasColumnName("int_oldid")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumChangamt)
                .HasColumnName("num_changamt")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumPriceOrg1)
                .HasColumnName("num_price_org1")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.ChPageflag)
                .HasColumnName("ch_pageflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			// UUID is required with a limit of 40, the same as in the OrderDishLog mapping.
  			this.Property(entity => entity.UUID)
                .HasColumnName("UUID")
                .IsRequired() 
                .HasMaxLength(40);
 
  			
  			// Property PosNo maps to column vch_posno, so renaming the property leaves the column
  			// unchanged, while the string must still match the table.
  			this.Property(entity => entity.PosNo)
                .HasColumnName("vch_posno")
                .IsRequired(false) 
                .HasMaxLength(30);
 
  			
  			// This property carries its column's own name; its limit of 30 is half the 60 allowed
  			// for vch_reason in the OrderDishLog mapping.
  			this.Property(entity => entity.vch_reason)
                .HasColumnName("vch_reason")
                .IsRequired(false) 
                .HasMaxLength(30);
 
  			
  			this.Property(entity => entity.ChKitchenPrintFlag)
                .HasColumnName("ch_kitchenPrintFlag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			// vch_LscSeriesNo holds at most two characters, and its mixed-case column name is
  			// passed exactly as written.
  			this.Property(entity => entity.LscSeriesNo)
                .HasColumnName("vch_LscSeriesNo")
                .IsRequired(false) 
                .HasMaxLength(2);

            // kz_flowid has a length of 50 and, like the lowercase properties further down,
            // carries the same name as its column.
            this.Property(entity => entity.kz_flowid)
                .HasColumnName("kz_flowid")
                .IsRequired(false)
                .HasMaxLength(50);
 
  			
  			this.Property(entity => entity.PriceSuit)
                .HasColumnName("num_price_suit")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.IntBarCode)
                .HasColumnName("int_barcode")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumReceived)
                .HasColumnName("num_received")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.NumSuitReceived)
                .HasColumnName("num_suit_received")
                .IsRequired(false) ;
 
  			
  			// is_replenish and is_tea_fee are single-character columns, like the ch_ flags above.
  			this.Property(entity => entity.is_replenish)
                .HasColumnName("is_replenish")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.cook_batch_mark_no)
                .HasColumnName("cook_batch_mark_no")
                .IsRequired(false) 
                .HasMaxLength(30);
 
  			
  			this.Property(entity => entity.is_tea_fee)
                .HasColumnName("is_tea_fee")
                .IsRequired(false) 
                .HasMaxLength(1);

   

            // Called last, after all the columns above are configured; new mappings belong before
            // it.
            AddToEntityMapping();
        }
	}
}
