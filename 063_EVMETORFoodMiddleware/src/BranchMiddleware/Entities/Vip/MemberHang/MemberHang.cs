/*
 * Defines the MemberHang entity and a map that binds each of its 31 properties to a column of
 * T_M_member_hang. The map's constructor first names the table, then chains one registration per
 * property: its column, a required flag for every non-key property and a maximum length for every
 * string. It ends with the base registration. Memberno is the key, stored in vch_memberno with up
 * to 20 characters.
 */
using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip.MemberHang
{
    [Serializable]
    public class MemberHang : BaseEntity
    {
        public virtual string Memberno { get; set; }
        public virtual string Member { get; set; }
        public virtual string Group { get; set; }
        public virtual string Groupaddr { get; set; }
        public virtual string Typeno { get; set; }
        public virtual string No { get; set; }
        public virtual string NoM { get; set; }
        /// <summary>
        /// NoLimit is a non-nullable decimal, so a new instance holds 0 until set. Its column is
        /// the only required numeric column in this map.
        /// </summary>
        public virtual decimal NoLimit { get; set; }
        public virtual string Id { get; set; }
        public virtual DateTime? Birthday { get; set; }
        public virtual string Tel { get; set; }
        public virtual string Handtel { get; set; }
        public virtual string Address { get; set; }
        /// <summary>
        /// dt_Limit keeps a column-style name close to its column dt_limit. Like every DateTime
        /// here, it is nullable, matching a column flagged not required.
        /// </summary>
        public virtual DateTime? dt_Limit { get; set; }
        public virtual string State { get; set; }
        /// <summary>
        /// Limit, unlike NoLimit, is decimal? on a column that is not required, so null stays
        /// distinct from 0.
        /// </summary>
        public virtual decimal? Limit { get; set; }
        public virtual string Cardflag { get; set; }
        public virtual string Cardno { get; set; }
        public virtual string Password { get; set; }
        public virtual string OperID { get; set; }
        public virtual DateTime? Operdate { get; set; }
        /// <summary>
        /// Basedata is int? and, like every numeric column in this map, gets no maximum length.
        /// </summary>
        public virtual int? Basedata { get; set; }
        public virtual DateTime? Sendtime { get; set; }
        public virtual string Sex { get; set; }
        public virtual string BthFlag { get; set; }
        public virtual string Linking { get; set; }
        public virtual string Memo1 { get; set; }
        public virtual string Memo2 { get; set; }
        public virtual string Memo3 { get; set; }
        public virtual string Kind { get; set; }
        /// <summary>
        /// ch_Member is a separate field from Member: it maps to the required one-character column
        /// ch_member, while Member maps to vch_member of up to 40.
        /// </summary>
        public virtual string ch_Member { get; set; }

        public MemberHang()
        {

        }
    }
    public class MemberHangMap : EntityMappingConfiguration<MemberHang>
    {

        public MemberHangMap()
        {
            base.Table("T_M_member_hang");

            // The key line declares a length but no required flag; every other registration below
            // sets one explicitly.
            this.Property(entity => entity.Memberno).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();//Memberno
            // Member and ch_Member are the only string columns flagged required apart from the
            // key.
            this.Property(entity => entity.Member).HasColumnName("vch_member").HasRequired(true).HasMaxLength(40).AddToEntityMapping();//Member
            this.Property(entity => entity.Group).HasColumnName("vch_group").HasRequired(false).HasMaxLength(40).AddToEntityMapping();//Group
            this.Property(entity => entity.Groupaddr).HasColumnName("vch_groupaddr").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Groupaddr
            // Typeno uses the same column name, ch_typeno, and the same two-character limit as the
            // key of MemberHangType.
            this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();//Typeno
            this.Property(entity => entity.No).HasColumnName("vch_no").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//No
            this.Property(entity => entity.NoM).HasColumnName("vch_no_m").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//NoM
            this.Property(entity => entity.NoLimit).HasColumnName("num_no_limit").HasRequired(true).AddToEntityMapping();//NoLimit
            this.Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//Id
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).AddToEntityMapping();//Birthday
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//Tel
            this.Property(entity => entity.Handtel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//Handtel
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Address
            this.Property(entity => entity.dt_Limit).HasColumnName("dt_limit").HasRequired(false).AddToEntityMapping();//dt_Limit
            // State is one of six one-character columns in this map, along with Cardflag, Sex,
            // BthFlag, Kind and ch_Member. Values longer than one character exceed the declared
            // length.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//State
            this.Property(entity => entity.Limit).HasColumnName("num_limit").HasRequired(false).AddToEntityMapping();//Limit
            this.Property(entity => entity.Cardflag).HasColumnName("ch_cardflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//Cardflag
            this.Property(entity => entity.Cardno).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//Cardno
            this.Property(entity => entity.Password).HasColumnName("vch_password").HasRequired(false).HasMaxLength(20).AddToEntityMapping();//Password
            // OperID allows six characters, the same limit that MemberHangAmount and PayHang give
            // their vch_operID columns.
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();//OperID
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();//Operdate
            this.Property(entity => entity.Basedata).HasColumnName("int_basedata").HasRequired(false).AddToEntityMapping();//Basedata
            this.Property(entity => entity.Sendtime).HasColumnName("dt_sendtime").HasRequired(false).AddToEntityMapping();//Sendtime
            this.Property(entity => entity.Sex).HasColumnName("vch_sex").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//Sex
            this.Property(entity => entity.BthFlag).HasColumnName("bth_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//BthFlag
            this.Property(entity => entity.Linking).HasColumnName("vch_linking").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Linking
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Memo1
            this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Memo2
            this.Property(entity => entity.Memo3).HasColumnName("vch_memo3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();//Memo3
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasRequired(false).HasMaxLength(1).AddToEntityMapping();//Kind
            this.Property(entity => entity.ch_Member).HasColumnName("ch_member").HasRequired(true).HasMaxLength(1).AddToEntityMapping();//ch_Member


            // The base registration runs after all 31 property lines, so any property added to the
            // map belongs above it.
            base.AddToEntityMapping();
        }
    }
}
