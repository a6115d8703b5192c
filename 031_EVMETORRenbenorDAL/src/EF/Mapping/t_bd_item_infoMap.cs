/*
 * Configures how Entity Framework 6 maps t_bd_item_info onto the table of the same name, keyed by
 * item_no. Each mapped column is named after its property, string columns carry length limits that
 * SaveChanges validation enforces, and nine columns are marked required. A required many-to-one
 * link ties each item to an ItemCls through item_clsno, with ItemCls.Items as the reverse
 * collection; EF6 turns on cascade delete for required links by convention, so deleting a class
 * through the context also deletes its loaded items. Six properties, IsNew among them, are
 * excluded so EF neither selects nor writes them.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_item_infoMap: EntityTypeConfiguration<t_bd_item_info>
    {
        public t_bd_item_infoMap()
        {
            // These calls take effect only after the configuration is added to a DbModelBuilder;
            // EF builds the model once per context type and caches it, so edits here apply to a
            // new process, not a running one.
            this.ToTable("t_bd_item_info");
            // item_no has no Property call, so its column name comes from convention, and
            // DbSet.Find takes a single item_no value.
            this.HasKey(entity => entity.item_no);

            // Properties            
            this.Property(entity => entity.item_name)
                .HasColumnName("item_name").IsRequired().HasMaxLength(40);

            this.Property(entity => entity.item_subname)
                .HasColumnName("item_subname").HasMaxLength(20);

            // item_clsno also serves as the foreign key of the required ItemCls link further down,
            // so its required flag and that link belong together; the value stored here decides
            // which ItemCls the navigation property loads.
            this.Property(entity => entity.item_clsno)
                .HasColumnName("item_clsno").IsRequired().HasMaxLength(20);

            this.Property(entity => entity.item_brand)
                .HasColumnName("item_brand").IsRequired().HasMaxLength(20);

            this.Property(entity => entity.item_brandname)
                .HasColumnName("item_brandname").IsRequired().HasMaxLength(20);

            this.Property(entity => entity.unit_no)
                .HasColumnName("unit_no").HasMaxLength(4);

            this.Property(entity => entity.item_size)
                .HasColumnName("item_size").HasMaxLength(20);

            this.Property(entity => entity.build_date)
                .HasColumnName("build_date");

            this.Property(entity => entity.modify_date)
                .HasColumnName("modify_date");

            this.Property(entity => entity.stop_date)
                .HasColumnName("stop_date");

            this.Property(entity => entity.item_supcust)
                .HasColumnName("item_supcust").HasMaxLength(20);

            this.Property(entity => entity.pur_unit)
                .HasColumnName("pur_unit").HasMaxLength(4);

            this.Property(entity => entity.item_rem)
                .HasColumnName("item_rem").HasMaxLength(10);

            this.Property(entity => entity.return_rate)
                .HasColumnName("return_rate");

            // HasMaxLength exists only for string and byte[] properties, so update_date is held as
            // text of at most 10 characters rather than as a date value.
            this.Property(entity => entity.update_date)
                .HasColumnName("update_date").HasMaxLength(10);

            // pro_code1 to pro_code6 repeat the same 6-character limit, so widening the codes
            // means changing all six mappings.
            this.Property(entity => entity.pro_code1)
                .HasColumnName("pro_code1").HasMaxLength(6);

            this.Property(entity => entity.pro_code2)
                .HasColumnName("pro_code2").HasMaxLength(6);

            this.Property(entity => entity.pro_code3)
                .HasColumnName("pro_code3").HasMaxLength(6);

            this.Property(entity => entity.pro_code4)
                .HasColumnName("pro_code4").HasMaxLength(6);

            this.Property(entity => entity.pro_code5)
                .HasColumnName("pro_code5").HasMaxLength(6);

            this.Property(entity => entity.pro_code6)
                .HasColumnName("pro_code6").HasMaxLength(6);

            // At 256 characters item_picture has the widest limit in this map; a longer value
            // fails validation on save.
            this.Property(entity => entity.item_picture)
                .HasColumnName("item_picture").HasMaxLength(256);

            this.Property(entity => entity.product_area)
                .HasColumnName("product_area").HasMaxLength(18);

            this.Property(entity => entity.measure_flag)
                .HasColumnName("measure_flag").HasMaxLength(1);

            this.Property(entity => entity.item_sup_flag)
                .HasColumnName("item_sup_flag").HasMaxLength(1);

            this.Property(entity => entity.sup_rate)
                .HasColumnName("sup_rate");

            this.Property(entity => entity.picture_type)
                .HasColumnName("picture_type").HasMaxLength(4);

            // base_price1 to base_price8 set only a column name, so type, precision and
            // nullability follow the property types and EF defaults.
            this.Property(entity => entity.base_price1)
                .HasColumnName("base_price1");

            this.Property(entity => entity.base_price2)
                .HasColumnName("base_price2");

            this.Property(entity => entity.base_price3)
                .HasColumnName("base_price3");

            this.Property(entity => entity.base_price4)
                .HasColumnName("base_price4");

            this.Property(entity => entity.base_price5)
                .HasColumnName("base_price5");

            this.Property(entity => entity.base_price6)
                .HasColumnName("base_price6");

            this.Property(entity => entity.base_price7)
                .HasColumnName("base_price7");

            this.Property(entity => entity.base_price8)
                .HasColumnName("base_price8");

            this.Property(entity => entity.vip_ralvibex_flag)
                .HasColumnName("vip_ralvibex_flag").HasMaxLength(1);

            this.Property(entity => entity.vip_ralvibex_num)
                .HasColumnName("vip_ralvibex_num");

            this.Property(entity => entity.memo)
                .HasColumnName("memo").HasMaxLength(200);

            // item_subno, combine_sta and status are required as well, so an item cannot be saved
            // with any of them null.
            this.Property(entity => entity.item_subno)
                .HasColumnName("item_subno").IsRequired().HasMaxLength(15);

            this.Property(entity => entity.combine_sta)
                .HasColumnName("combine_sta").IsRequired().HasMaxLength(1);

            this.Property(entity => entity.status)
                .HasColumnName("status").IsRequired().HasMaxLength(1);

            this.Property(entity => entity.display_flag)
                .HasColumnName("display_flag").HasMaxLength(1);

            this.Property(entity => entity.po_cycle)
                .HasColumnName("po_cycle");

            this.Property(entity => entity.so_cycle)
                .HasColumnName("so_cycle");

            this.Property(entity => entity.automin_flag)
                .HasColumnName("automin_flag").HasMaxLength(1);

            this.Property(entity => entity.en_dis)
                .HasColumnName("en_dis").HasMaxLength(1);

            this.Property(entity => entity.change_price)
                .HasColumnName("change_price").HasMaxLength(1);

            this.Property(entity => entity.purchase_tax)
                .HasColumnName("purchase_tax");

            this.Property(entity => entity.sale_tax)
                .HasColumnName("sale_tax");

            this.Property(entity => entity.purchase_spec)
                .HasColumnName("purchase_spec");

            this.Property(entity => entity.shipment_spec)
                .HasColumnName("shipment_spec");

            // main_supcust allows 8 characters while item_supcust allows 20, so a value that fits
            // item_supcust can still be too long here.
            this.Property(entity => entity.main_supcust)
                .HasColumnName("main_supcust").HasMaxLength(8);

            this.Property(entity => entity.item_stock)
                .HasColumnName("item_stock").HasMaxLength(1);

            this.Property(entity => entity.abc)
                .HasColumnName("abc").HasMaxLength(1);

            this.Property(entity => entity.branch_price)
                .HasColumnName("branch_price").HasMaxLength(1);

            this.Property(entity => entity.dpfm_type)
                .HasColumnName("dpfm_type").HasMaxLength(1);

            this.Property(entity => entity.sale_flag)
                .HasColumnName("sale_flag").HasMaxLength(1);

            this.Property(entity => entity.valid_days)
                .HasColumnName("valid_days");

            this.Property(entity => entity.item_com)
                .HasColumnName("item_com").HasMaxLength(1);

            this.Property(entity => entity.en_gift)
                .HasColumnName("en_gift").HasMaxLength(1);

            this.Property(entity => entity.com_flag)
                .HasColumnName("com_flag").HasMaxLength(1);

            this.Property(entity => entity.scheme_price)
                .HasColumnName("scheme_price");

            this.Property(entity => entity.vip_price2)
                .HasColumnName("vip_price2");

            this.Property(entity => entity.vip_price3)
                .HasColumnName("vip_price3");

            this.Property(entity => entity.vip_price4)
                .HasColumnName("vip_price4");

            this.Property(entity => entity.vip_price5)
                .HasColumnName("vip_price5");

            this.Property(entity => entity.vip_price)
                .HasColumnName("vip_price");

            this.Property(entity => entity.sale_min_price)
                .HasColumnName("sale_min_price");

            // price and base_price must have a value on save; for a nullable property type this
            // marks the column non-null in the model.
            this.Property(entity => entity.price)
                .HasColumnName("price").IsRequired();

            this.Property(entity => entity.base_price)
                .HasColumnName("base_price").IsRequired();

            this.Property(entity => entity.sale_price)
                .HasColumnName("sale_price");

            // print_1 to print_4 set only a column name, so nothing here limits their length or
            // requires a value.
            this.Property(entity => entity.print_1)
                .HasColumnName("print_1");

            this.Property(entity => entity.print_2)
                .HasColumnName("print_2");

            this.Property(entity => entity.print_3)
                .HasColumnName("print_3");

            this.Property(entity => entity.print_4)
                .HasColumnName("print_4");


            // Relationships
            this.HasRequired(entity => entity.ItemCls)
                .WithMany(itemClass => itemClass.Items)
                .HasForeignKey(entity => entity.item_clsno);

            // Ignored properties
            this.Ignore(entity => entity.promote_flag);
            // An ignored property has no column: values set on it are dropped on save, and after a
            // query it holds only what the object itself sets, which applies to each Ignore call
            // here.
            this.Ignore(entity => entity.modify_oper_id);
            this.Ignore(entity => entity.new_oper_id);
            // 线B商品表的列（生鲜水果），线A的表没有
            this.Ignore(entity => entity.fresh_sque);
            // 线A的表没有 oper_date（基类的操作时间）
            this.Ignore(entity => entity.oper_date);

            // IsNew is unmapped in all three maps, so it lives only on the object and EF never
            // reads or writes it.
            this.Ignore(entity => entity.IsNew);          
            
        }
    }
}
