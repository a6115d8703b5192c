/*
 * Maps the OrderDish_Hq entity onto the table cyhq_u_orderdish. The constructor does all the work:
 * each Property call picks a member with a lambda and chains HasColumnName with optional
 * HasPrimaryKey, HasMaxLength and IsRequired settings. Rows are keyed on the pair ch_branchno and
 * int_flowID, so a flow number can repeat only under a different branch. The single-character
 * string columns hold flag codes, and the columns named num_* and int_* get only a column name.
 * The constructor finishes with AddToEntityMapping, after the table name and every column have
 * been set.
 */
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Holds no fields of its own; all configuration is done in the constructor through the
    /// inherited fluent methods.
    /// </summary>
    public class OrderDish_HqMap : EntityMappingConfiguration<OrderDish_Hq>
    {
        /// <summary>
        /// Place any new Property call above the final AddToEntityMapping call, so that it comes
        /// before that call like every other column here.
        /// </summary>
        public OrderDish_HqMap()
        {
           
                // In the block below, the two key columns carry HasPrimaryKey rather than
                // IsRequired. The only columns marked required are ch_billno (up to 15
                // characters), ch_tableno (up to 4), int_id and, further down, UUID. Several
                // property names differ from their columns: ImBalance maps to num_imbalance,
                // WirlessNo to wirless_no and PosNo to vch_posno. A property can therefore be
                // renamed only if its column string is left as it is. ChSuitno is a plain
                // 7-character column, and this mapping does not tie its contents to ChSuitflag.
                this.Table("cyhq_u_orderdish");

                ///记账单号
                this.Property(entity => entity.BranchNo)
                    .HasColumnName("ch_branchno")
                    .HasPrimaryKey();
                ///流水号
                this.Property(entity => entity.IntFlowID)
                    .HasColumnName("int_flowID")
                    .HasPrimaryKey();
                ///账单号
                this.Property(entity => entity.ChBillno)
                    .HasColumnName("ch_billno")
                    .HasMaxLength(15)
                    .IsRequired();
                     ///桌位号
                this.Property(entity => entity.ChTableno)
                    .HasColumnName("ch_tableno")
                    .HasMaxLength(4)
                    .IsRequired();
                     ///菜序号
                this.Property(entity => entity.IntId)
                    .HasColumnName("int_id")
                    .IsRequired();
                     ///菜品类别
                this.Property(entity => entity.ChDishno)
                    .HasColumnName("ch_dishno")
                    .HasMaxLength(7);
                     ///规格号
                this.Property(entity => entity.VchSpec)
                    .HasColumnName("vch_spec")
                    .HasMaxLength(20);

                    ///点菜份数
                this.Property(entity => entity.NumNum)
                    .HasColumnName("num_num");
                     ///退菜份数
                this.Property(entity => entity.NumBack)
                    .HasColumnName("num_back");
                     ///点菜重量
                this.Property(entity => entity.NumWeight)
                    .HasColumnName("num_weight");
                     ///点菜单价
                this.Property(entity => entity.NumPrice)
                    .HasColumnName("num_price");
                     ///原始价格
                this.Property(entity => entity.NumPriceOrg)
                    .HasColumnName("num_price_org");
                     ///附加价格
                this.Property(entity => entity.NumPriceAdd)
                    .HasColumnName("num_price_add");
                     ///调价金额
                this.Property(entity => entity.ImBalance)
                    .HasColumnName("num_imbalance");
                     ///整单折扣
                this.Property(entity => entity.IntDiscount)
                    .HasColumnName("int_discount");
                     ///会员代号
                this.Property(entity => entity.VchMemberno)
                    .HasColumnName("vch_memberno")
                    .HasMaxLength(20);
                    ///沽清标志
                this.Property(entity => entity.ChConsult)
                    .HasColumnName("ch_consult")
                    .HasMaxLength(1);
                     ///配套菜组标志,=0,主体菜品；=1系统菜品,=2固定换菜,  =3任意换菜,=4配套加
                this.Property(entity => entity.ChSuitflag)
                    .HasColumnName("ch_suitflag")
                    .HasMaxLength(1);
                     ///ch_suitflag=0时,存放规格号,否则存放配套套菜号码ch_dishsuitnO
                this.Property(entity => entity.ChSuitno)
                    .HasColumnName("ch_suitno")
                    .HasMaxLength(7);
                     ///原价菜标志
                this.Property(entity => entity.ChSpecialflag)
                    .HasColumnName("ch_specialflag")
                    .HasMaxLength(1);
                     ///活动菜标志
                this.Property(entity => entity.ChFaviurable)
                    .HasColumnName("ch_faviurable")
                    .HasMaxLength(1);
                     ///赠送菜标志
                this.Property(entity => entity.ChPresentflag)
                    .HasColumnName("ch_presentflag")
                    .HasMaxLength(1);
                     ///催菜标志
                this.Property(entity => entity.ChHungflag)
                    .HasColumnName("ch_hungflag")
                    .HasMaxLength(1);
                     ///经办人
                this.Property(entity => entity.VchOperID)
                    .HasColumnName("vch_operID")
                    .HasMaxLength(6);
                     ///更新时间
                this.Property(entity => entity.DtOperdate)
                    .HasColumnName("dt_operdate");
                     ///计算机名
                this.Property(entity => entity.VchComputer)
                    .HasColumnName("vch_computer")
                    .HasMaxLength(30);
                     ///付款单号
                this.Property(entity => entity.ChPayno)
                    .HasColumnName("ch_payno")
                    .HasMaxLength(15);
                     ///菜品备注
                this.Property(entity => entity.WirlessNo)
                    .HasColumnName("wirless_no")
                    .HasMaxLength(500);
                     ///过均摊属性(A,B,C)
                this.Property(entity => entity.VchOrspe)
                    .HasColumnName("vch_orspe")
                    .HasMaxLength(20);
                     ///点菜号(复合菜对应)
                this.Property(entity => entity.ChOrdishno)
                    .HasColumnName("ch_ordishno")
                    .HasMaxLength(7);
                     ///保存标记
                this.Property(entity => entity.ChSaveflag)
                    .HasColumnName("ch_saveflag")
                    .HasMaxLength(1);
                     ///已结标记
                this.Property(entity => entity.ChAlreadypay)
                    .HasColumnName("ch_alreadypay")
                    .HasMaxLength(1);
                     ///父菜流水号
                this.Property(entity => entity.ParentFlowid)
                    .HasColumnName("parent_flowid");
                     ///上传标记
                this.Property(entity => entity.ChUpflag)
                    .HasColumnName("ch_upflag")
                    .HasMaxLength(1);
                     ///配套菜位数
                this.Property(entity => entity.IntSuititem)
                    .HasColumnName("int_suititem");
                     ///配套给价
                this.Property(entity => entity.NumPriceAddSuit)
                    .HasColumnName("num_price_add_suit");
                     ///套菜价可变标记
                this.Property(entity => entity.ChDishflag)
                    .HasColumnName("ch_dishflag")
                    .HasMaxLength(1);
                     ///是否过台位费
                this.Property(entity => entity.VchTablePrint)
                    .HasColumnName("vch_table_print")
                    .HasMaxLength(1);
                     ///新菜标记
                this.Property(entity => entity.ChHand)
                    .HasColumnName("ch_hand")
                    .HasMaxLength(1);
                     ///点菜状态
                this.Property(entity => entity.ChOrderstate)
                    .HasColumnName("ch_orderstate")
                    .HasMaxLength(1);
                     ///上价1（整个单据单位变动时影响）
                this.Property(entity => entity.NumAmount)
                    .HasColumnName("num_amount");
                     ///退菜的特殊标记
                this.Property(entity => entity.ChSpecialflagM)
                    .HasColumnName("ch_specialflag_m")
                    .HasMaxLength(1);
                     ///点菜计件标记
                this.Property(entity => entity.ChMcountflag)
                    .HasColumnName("ch_mcountflag")
                    .HasMaxLength(1);
                     ///计件份数
                this.Property(entity => entity.NumMcount)
                    .HasColumnName("num_mcount");
                     ///服务费赠送标记
                this.Property(entity => entity.ChAllowanceflag)
                    .HasColumnName("ch_allowanceflag")
                    .HasMaxLength(1);
                     ///赠送卡号
                this.Property(entity => entity.ChAllowanceno)
                    .HasColumnName("ch_allowanceno")
                    .HasMaxLength(10);
                     ///菜品赠送数量
                this.Property(entity => entity.NumAllowance)
                    .HasColumnName("num_allowance");
                     ///记录预结单菜品在点菜明细中的I以的值
                this.Property(entity => entity.IntOldid)
                    .HasColumnName("int_oldid");
                     ///上价2(不变单位估价变动时影响)
                this.Property(entity => entity.NumChangamt)
                    .HasColumnName("num_changamt");
                     ///原始价格1(按明细单位录入价格)
                this.Property(entity => entity.NumPriceOrg1)
                    .HasColumnName("num_price_org1");
                     ///打包菜
                this.Property(entity => entity.ChPageflag)
                    .HasColumnName("ch_pageflag")
                    .HasMaxLength(1);

                    // UUID is required and capped at 40 characters, the same settings the master
                    // mapping gives its own UUID column, so both tables take identifiers of the
                    // same size.
                    this.Property(entity => entity.UUID)
                        .HasColumnName("UUID")
                        .HasMaxLength(40)
                        .IsRequired();

                    // PosNo maps to vch_posno with a 30-character limit, the same width given to
                    // vch_computer and cook_batch_mark_no.
                    this.Property(entity => entity.PosNo)
                        .HasColumnName("vch_posno")
                        .HasMaxLength(30);

                    // NumReceived and NumSuitReceived are mapped by column name only, with no
                    // length or required setting. The blank lines inside these chains do not break
                    // the fluent call.
                    this.Property(entity => entity.NumReceived)

                        .HasColumnName("num_received");

                    // Like NumReceived, this column is optional in this mapping and has no length
                    // limit.
                    this.Property(entity => entity.NumSuitReceived)

                        .HasColumnName("num_suit_received");




                    // 扩展字段
                    this.Property(entity => entity.cook_batch_mark_no)
                        .HasColumnName("cook_batch_mark_no")
                         .HasMaxLength(30);

                    // is_tea_fee is a one-character column. Like cook_batch_mark_no, its property
                    // name is spelled exactly like the column name, unlike the Pascal-case
                    // properties above.
                    this.Property(entity => entity.is_tea_fee)
                        .HasColumnName("is_tea_fee")
                         .HasMaxLength(1);

            
            // This is the last statement of the constructor and runs only after the table name and
            // all columns have been configured.
            AddToEntityMapping();
        }
    }
}
