/*
 * Creates the local database schema on demand. CreateTables goes through a fixed list of tables.
 * For each one that HasTable reports as missing, it sends that table's CREATE text through
 * ComEntityBase.Execute with the shared _connectstring, together with any index or constraint
 * written in the same text. Tables that already exist are never touched. The SQL uses PostgreSQL's
 * dialect (serial, money, bpchar, ALTER TABLE ... ADD CONSTRAINT) and declares no foreign keys, so
 * links between tables rest only on matching values that the calling code writes.
 */
using System;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.Common;
using NpgsqlTypes;
using System.Data.SQLite;
using Evmetor.Client.WinApps.POS.SmartLog;

namespace Evmetor.Client.WinApps.POS.Common
{
    public partial class SysCreateDb
    {
        /// <summary>
        /// Only missing tables are added, and nothing here alters a table that already exists. A
        /// column added later to one of these CREATE texts therefore reaches only databases that do
        /// not yet have that table. No statement refers to another table, so the blocks do not
        /// depend on each other's order.
        /// </summary>
        public static void CreateTables()
        {
            // A single try covers every block. If any Execute throws, all blocks after it are
            // skipped for this call. Because each block tests HasTable again, the next call
            // resumes at the first table that is still missing.
            try
            {
                  // The key is Id alone, so an Id cannot repeat even across tenants. TenantId is
                  // required but takes no part in uniqueness.
                  if (!HasTable("Branchs"))
                {
                    // Columns declared with neither null nor not null, such as Contacts, Name and
                    // Type, accept null by default. In PostgreSQL a Code longer than 10 characters
                    // is rejected by varchar(10) rather than cut short, unless the extra
                    // characters are only spaces.
                    ComEntityBase.Execute(@"  create table Branchs (
				        TenantId bigint not null,
	                Id bigint not null,
	                Address varchar(256) null,
	                Code varchar(10) null,
	                Contacts varchar(256) ,
	 			    Name varchar(256) ,
	 			    Phone  varchar(64) ,
	                Type varchar(10) ,
                    constraint PK_Branchs primary key (Id) 
                    );", _connectstring);
                }

                // The key (Id, TenantId, BranchId) lets the same operator Id exist once per tenant
                // and branch. The unique index in the same text adds that Code may appear only
                // once within a tenant and branch, so a second operator with code 001 in branch 5
                // of one tenant is refused.
                if (!HasTable("Operators"))
                {
                    // Rows inserted without ExemptLimit or Revision receive 9999 and 0.
                    // DiscountAmount and OddLimit are decimal(15,2), which allows 13 digits before
                    // the point. BindAccount may hold up to 2000 characters, and Password is
                    // capped at 32.
                    ComEntityBase.Execute(@"
                create table Operators (
	                Id bigint not null,
	                TenantId bigint not null,
                    TenantCode varchar(10) null,
	                BranchId bigint not null,
	                BranchCode varchar(3) null,
	                Code varchar(30) not null,
	                Name varchar(32) not null,
                    Password varchar(32) null,
	                EmployeeId bigint not null,
	                Status varchar(1) not null,
	                IsCashier varchar(1) not null,
	                PosGrant integer not null,
	                DiscountLimit integer not null,
	                DiscountAmount decimal(15,2) not null, 
                    BindAccount varchar(2000) null,
                    OddLimit decimal(15, 2) null,
                    IsWaiter varchar(1)  null,
                    IsMarketer varchar(1)  null,
                    IsSaleter varchar(1)  null,
                    ExemptLimit  decimal(15, 2) not null default 9999,
                    Revision  bigint not null default 0,
	                constraint PK_Operators primary key (Id,TenantId,BranchId) 
                );
                create unique index Index_Operators on Operators (TenantId ASC,BranchId ASC,Code ASC);
            ", _connectstring);
                }

                // The key (TenantId, KeyId, ClientIP) stores one value per key for each client
                // address, so the same KeyId can hold different values on different clients.
                // ClientIP is NOT NULL and part of the key, so every insert must fill it.
                if (!HasTable("SysParms"))
                {
                    // KeyValue is the only optional column and holds up to 4000 characters.
                    // Reading a key for one client has to match all three key columns to reach
                    // exactly one row.
                    ComEntityBase.Execute(@"
                create table SysParms (
	                TenantId bigint not null,
	                KeyId varchar(256) not null,
	                KeyValue varchar(4000),
                    ClientIP varchar(2000) not null,
	                primary key (TenantId, KeyId,ClientIP)
                );
            ", _connectstring);
                }

                // Id and TenantId together form the key, so one member Id may recur under
                // different tenants. Besides these, only Code, CategoryId and Status are required.
                // Code allows 256 characters and CardNo only 18.
                if (!HasTable("Members"))
                {
                    // The unique index repeats both key columns and adds Code. MEMBERS written in
                    // capitals names the same table, because PostgreSQL folds unquoted identifiers
                    // to lower case. BookUpAmount defaults to 0, while ConsumeAmt and
                    // SavingRemainAmt have no default and stay null until set.
                    ComEntityBase.Execute(@"
                     CREATE TABLE Members(
	                    Id bigint  NOT NULL,
	                    TenantId bigint NOT NULL,
	                    Code varchar(256) NOT NULL,
	                    Name varchar(20) NULL,
	                    CategoryId bigint NOT NULL,
	                    Sex char(1) NULL,
	                    Birthday timestamp NULL,
	                    Phone varchar(16) NULL,
	                    Email varchar(80) NULL,
	                    ConsumeCount int NULL,
	                    ConsumeAmt money NULL,
	                    AccountScore int NULL,
	                    RemainScore int NULL,
	                    Status smallint NOT NULL,
	                    OperId bigint NULL,
	                    OperDate timestamp NULL,
	                    Password varchar(32) NULL,
	                    SavingRemainAmt money NULL,
	                    CardNo varchar(18) NULL,
	                    Description varchar(256) NULL,
	                    BranchId bigint NULL,   
	                    Memo varchar(50) NULL,
                        BookUpAmount money default 0 NULL,
                        CONSTRAINT PK_Members PRIMARY KEY (Id,TenantId)
                    );
                    CREATE UNIQUE INDEX Index_Members on MEMBERS (TenantId ASC,Id ASC,Code ASC);
            ", _connectstring);
                }
                // The key is Id alone. The unique index on (TenantId, Id) is created in the same
                // text, so the two are only ever built together with the table.
                if (!HasTable("Categories"))
                {
                    // Type is the only required column besides the identifiers. Revision falls
                    // back to 0 when an insert leaves it out. IsVisiable and IsCashCoupon are
                    // single-character flags with no default, so a new row holds null in both
                    // until set.
                    ComEntityBase.Execute(@"
                create table Categories (
					Id bigint not null,
					TenantId bigint not null,
					Name varchar(32) null,
					Type int	not null,
                    SortNo int   null,
                    IsVisiable varchar(1) null,
                    IsCashCoupon varchar(1) null,
                    Revision bigint not null default 0,
					constraint PK_Categories primary key (Id) 
				);
				create unique index Index_Categories on Categories (TenantId ASC,Id ASC); 
            ", _connectstring);
                }

                // Item codes are unique per tenant, not per branch. Index_ItemCode covers only
                // (TenantId, Code), so two branches of one tenant cannot each hold an item coded
                // A01, even though every row carries a BranchId. In PostgreSQL, index names share
                // one namespace per schema with tables, so generic names like Index_Category and
                // Index_Name cannot be reused on another table.
                if (!HasTable("Items"))
                {
                    // The line starting with two dashes inside the text is an SQL comment, so no
                    // LimitQty column is created. SalePrice decimal(15,2) allows 13 integer
                    // digits, and UnitConversion decimal(18,4) keeps four decimals. IsPresented
                    // defaults to 'N', and WarnOne and WarnTwo default to 0. The other optional
                    // columns start out null.
                    ComEntityBase.Execute(@"
                   CREATE TABLE Items(
                                Id bigint PRIMARY KEY NOT NULL, 
                                TenantId bigint NOT NULL, 
                                BranchId bigint NOT NULL, 
                                CategoryId bigint NOT NULL, 
                                SortNo int, 
                                Code varchar(24) NOT NULL, 
                                Name varchar(64), 
                                Mnemonic varchar(12), 
                                SalePrice decimal(15, 2) NOT NULL, 
                                ImagePath varchar(128), 
                                Description varchar(256), 
                                --LimitQty decimal(19, 2), 
                                LimitEndDate timestamp, 
                                StockQty decimal(19, 2), 
                                SaleStatus char(1),
                                DefaultOption_IsManageSpec char(1), 
                                DefaultOption_IsLimitQuantity char(1), 
                                DefaultOption_IsAllowDiscount char(1), 
                                DefaultOption_IsWeight char(1), 
                                DefaultOption_IsAllowModifyStock char(1), 
                                PrintOption_PrinterNo varchar(32), 
                                PrintOption_LabelPrintOpened char(1), 
                                IsDisabled char(1),
                                IsCurrentPrice char(1), 
                                Updatetime varchar(50),
                                UnitName varchar(40),
                                VipPrice decimal(15, 2) null,
                                DefaultOption_IsLimitSaleTime char(1),
                                IsPresented char(1)  DEFAULT ('N'), 
                                WarnOne float  default 0,
                                WarnTwo float  default 0,
                                SubdId bigint,
                                WeightConfrim char(1),
                                dishDeduct char(1),
                                dishAmt decimal(15, 2),
                                ServiceDeduct char(1),
                                ServiceAmt decimal(15, 2),
                                SaleDeduct char(1),
                                SaleAmt decimal(15, 2),
                                MinNum decimal(18, 2),
                                AssistUnit varchar(40),
                                UnitConversion decimal(18, 4),
                                AuxiliaryCode varchar(64),
                                Revision bigint not null default 0,
                                DefaultSpecName varchar(120) null,
                                Spelling char(1),
                                IsPadDishes char(1),
                                IsTemporaryDishes  char(1),
                                IsWeightCountUnit char(1),
                                WeightCountUnit varchar(30),
                                PackNum  int null,
                                PackPrice  decimal(15, 2) null,
							    ShelfLife int
                                );

                            CREATE INDEX Index_Category
                            ON Items(
                                TenantId ASC, 
                                CategoryId ASC);

                            CREATE INDEX Index_Name
                            ON Items(
                                TenantId ASC, 
                                Name ASC);

                            CREATE UNIQUE INDEX Index_ItemCode
                            ON Items(
                                TenantId ASC, 
                                Code ASC);
            ", _connectstring);
                }
                // The four-column key (Id, TenantId, BranchId, ItemId) lets one sale-time Id
                // repeat for different items or branches. BeginDate and EndDate are timestamps,
                // but BeginTime and EndTime are text of up to 20 characters. In SQL they compare
                // as strings, so '9:00' sorts after '10:00'.
                if (!HasTable("ItemSaleTimes"))
                {
                    // Apart from the key columns and Revision, which defaults to 0, every column
                    // may be null. That includes Week, a smallint limited to the range -32768 to
                    // 32767.
                    ComEntityBase.Execute(@"
                create table ItemSaleTimes (
					 Id bigint not null,
					 TenantId bigint not null,
                     BranchId bigint not null, 
					 ItemId bigint not null,
                     BeginDate timestamp null,
                     EndDate timestamp null,
                     BeginTime varchar(20) null,
					 EndTime varchar(20) null,
                     Week smallint null,
                     Revision bigint not null default 0,
					 constraint PK_ItemSaleTime primary key (Id,TenantId,BranchId,ItemId)
				);
            ", _connectstring);
                }
                // BranchId is required but is not in the key (Id, TenantId, ItemId). The same
                // group Id and item therefore cannot be stored for two branches of one tenant.
                if (!HasTable("ItemPackageGroups"))
                {
                    // IsMustSelect, IsMultiSelect and SelectQty have no default and must be given
                    // on insert. SelectQty decimal(18,2) keeps two decimals, so PostgreSQL stores
                    // 1.005 as 1.01 after rounding.
                    ComEntityBase.Execute(@"
                create table ItemPackageGroups (
					 Id bigint not null,
					 TenantId bigint not null,
                     BranchId bigint not null,
					 ItemId bigint not null,
                     Name varchar(128),
                     IsMustSelect char(1) not null,
                     IsMultiSelect char(1) not null,
                     SelectQty decimal(18,2) not null,
                     Revision bigint not null default 0,
					 constraint PK_ItemPackageGroup primary key (Id,TenantId,ItemId)
				);
            ", _connectstring);
                }
                // Rows are keyed by (Id, TenantId). ItemId, DetailItemId and Qty are required,
                // while the spec ids, ItemPackageGroupId and AddPrice may be null, so a detail row
                // need not name a package group.
                if (!HasTable("ItemDetail"))
                {
                    // Qty keeps two decimals but AddPrice decimal(15,4) keeps four. An added price
                    // of 1.2345 is stored unchanged, while a quantity of 0.125 becomes 0.13.
                    // IsDefault is a smallint rather than a Y/N character like the Items flags.
                    ComEntityBase.Execute(@"
                create table ItemDetail (
					 Id           bigint      not null,
					 TenantId     bigint      not null,
					 ItemId       bigint      not null,
                     DetailItemId	bigint    not null,
                     Qty	decimal(15,2)	not null,
                     DetailItemSpecId	bigint    null,
                     DetailSpecId	bigint    null,
                     ItemPackageGroupId	bigint    null,
                     AddPrice	decimal(15,4)     null,
                     IsDefault	smallint     null,
                     Revision bigint not null default 0,
					 constraint PK_ITEMDETAIL primary key (Id,TenantId)
				);
				create index Index_ItemDetail on ItemDetail (TenantId ASC,Id ASC) ;
            ", _connectstring);
                }
                if (!HasTable("Flavors"))
                {
                    // Id alone is the key, and Index_Flavors on TenantId is not unique, so flavor
                    // names may repeat within a tenant. Price and CategoryId may be null, and
                    // IsEditPrice is a smallint flag. NotItemNumEqual and Revision fall back to 0
                    // when an insert omits them.
                    ComEntityBase.Execute(@"create table Flavors (
					 Id           bigint      not null,
					 TenantId     bigint      not null,
					 Name         varchar(32)  not null,
					 Price	      decimal(15,2)	null,
                     CategoryId  bigint     null,
                     IsEditPrice smallint null,
                     SortNo int,
                     NotItemNumEqual int default 0,
                     Revision bigint not null default 0,
					 constraint PK_FLAVORS primary key (Id)
				    );
				    create index Index_Flavors on Flavors (TenantId ASC) ;", _connectstring);
                }

                if (!HasTable("FlavorTypes"))
                {
                    // Each flavor type must name one ItemId. Id is the key across all tenants, and
                    // Index_FlavorTypes on TenantId is not unique. SortNo may be null, and
                    // PostgreSQL places null values last when ordering ascending.
                    ComEntityBase.Execute(@"create table FlavorTypes (
					 Id           bigint      not null,
                     TenantId     bigint      not null,
					 Name         varchar(32)  not null,
					 ItemId	      bigint	not null,
                     SortNo     int      null,
                     Revision bigint not null default 0,
                     constraint PK_FLAVORTypes primary key (Id)
				    );
				    create index Index_FlavorTypes on FlavorTypes (TenantId ASC) ; ", _connectstring);
                }

                if (!HasTable("Payments"))
                {
                    // Index_Payments on (TenantId, Code) is not unique, so two payments of one
                    // tenant may share a code, and Id alone decides identity. CurrencyRate
                    // decimal(8,4) allows at most four integer digits, so the largest rate is
                    // 9999.9999. IsEnable starts true, and CouponDenomination, CouponIncome and
                    // Revision start at 0.
                    ComEntityBase.Execute(@"create table Payments (
					        Id bigint NOT NULL, 
                            TenantId bigint NOT NULL, 
                            Code varchar(24) NOT NULL, 
                            Name varchar(20) NOT NULL, 
                            CurrencyId bigint NOT NULL, 
                            CurrencyCode varchar(3) NOT NULL, 
                            CurrencyName varchar(15) NOT NULL, 
                            CurrencyRate decimal(8, 4) NOT NULL, 
                            PaymentType integer, 
                            IsEnable boolean DEFAULT true, 
                            SortNo int, 
                            IsRechargeUsed char(1),
                            IsDepositUsed char(1),
                            IsJoinInvoiceValue char(1),
                            IsCalculateIncome char(1),
                            CouponDenomination  decimal(18, 2) default 0,
                            CouponIncome decimal(18, 2) default 0,
                            Revision bigint not null default 0,
                            CONSTRAINT PK_Payments PRIMARY KEY (Id));
                            CREATE INDEX Index_Payments
                            ON Payments(
                                TenantId ASC, 
                                Code ASC);", _connectstring);
                }

                if (!HasTable("MemberCategories"))
                {
                    // Id is the key. DiscountRate, IsCountScore, IsSaving, IsBookOpen and
                    // DiscountWay are all nullable smallints without defaults. Since index names
                    // share a schema-wide namespace in PostgreSQL, the generic name Index_TenantId
                    // cannot be given to an index on any other table.
                    ComEntityBase.Execute(@"create table MemberCategories (
					 Id         bigint  not null,
					 TenantId   bigint  not null,
					 Name       varchar(20) not null,
					 DiscountRate smallint null,
					 IsCountScore smallint null,
					 IsSaving smallint null,
					 IsBookOpen smallint null,
                        DiscountWay smallint null,
					 constraint PK_MemberCategories primary key (Id)
				     ) ;
				    create index Index_TenantId on MemberCategories (TenantId ASC) ;", _connectstring);
                }

                if (!HasTable("BillInfo"))
                {
                    // Unlike most tables here, the key Id is text of up to 128 characters rather
                    // than a number. SaleMoney and mlje are NOT NULL with no default, so every
                    // insert must supply both, and BillType defaults to 0. BillNo carries no
                    // uniqueness rule, so two rows may share a bill number.
                    ComEntityBase.Execute(@"CREATE TABLE BillInfo(
                    Id varchar(128) PRIMARY KEY, 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    SaleType integer NOT NULL, 
                    BillNo varchar(24), 
                    BillType integer NULL default 0, 
                    FlowNo varchar(20), 
                    ThirdFlowNo varchar(20), 
                    BillDate timestamp, 
                    TimeSegment varchar(2), 
                    FromType int, 
                    SaleMoney decimal(15, 2) NOT NULL, 
                    DiscountScheme varchar(100), 
                    DiscountType int, 
                    DiscountRate smallint, 
                    MemberId bigint, 
                    CardNo varchar(256), 
                    TakeNo varchar(20), 
                    ConsumerCount int, 
                    IsPackage int, 
                    Customer_CustomerName varchar(32), 
                    Customer_Telephone varchar(32), 
                    Customer_ArriveAddress varchar(100), 
                    Customer_ArriveNote varchar(100), 
                    Memo varchar(100), 
                    State int, 
                    PayState int, 
                    OperId bigint, 
                    CreateTime timestamp, 
                    Updatetime timestamp,
                    AreaName varchar(10),
                    Locked_State smallint,
                    Locked_LockedTime timestamp, 
                    Locked_OperCode varchar(30),
                    OrderDeliverType int,
                    Memberstatus int,
                    sxid varchar(127),
                    ItemSaleQty decimal(15, 4) NULL,
                    WaiterId bigint,
                    MarketerId bigint,
                    DeskMode int,
                    SeatNum int,
                    mlje decimal(15, 2) NOT NULL
                    );", _connectstring);
                }

                // WeightCount is declared as decimal without precision, which PostgreSQL stores
                // with whatever digits it receives. AttachPositionJson allows 10240 characters and
                // AttachPropertyJson 8000.
                if (!HasTable("SaleFlows"))
                {
                    // Id serial makes the database generate each row's integer key, so callers do
                    // not supply it. Besides tenant and branch, BillNo, RowNo, CategoryId, ItemId,
                    // ItemCode, SalePrice, SaleQty and SaleMoney are required. Nothing makes
                    // (BillNo, RowNo) unique, so one bill can hold the same line number twice.
                    // Amounts keep four decimals, while SalesmanAmt keeps two.
                    ComEntityBase.Execute(@"CREATE TABLE SaleFlows(
                    Id serial PRIMARY KEY , 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    BillNo varchar(24) NOT NULL, 
                    RowNo integer NOT NULL, 
                    ParentNo integer, 
                    CategoryId bigint NOT NULL, 
                    ItemId bigint NOT NULL, 
                    ItemCode varchar(24) NOT NULL, 
                    ItemName varchar(64), 
                    OriginalPrice decimal(15, 4), 
                    SalePrice decimal(15, 4) NOT NULL, 
                    SaleQty decimal(15, 4) NOT NULL, 
                    SaleMoney decimal(15, 4) NOT NULL, 
                    DiscountReason int, 
                    DiscountType int, 
                    Memo varchar(2400), 
                    ProgressState int, 
                    ProgressTime varchar(20),
                    SalesmanId bigint, 
                    SalesmanAmt decimal(15, 2), 
                    AttachPropertyJson varchar(8000),
                    ServerRowNo bigint,
                    PrinterNo varchar(10),
                    UnitName varchar(40),
                    DiscountRate decimal(15, 4),
                    LabelPrint varchar(10),
                    WeightState int,
                    ItemDetailId bigint,
                    PackageAddPrice decimal(15,4),
                    IsDiscount varchar(10),
                    IsWeight varchar(10),
                    ReturnSaleQty decimal(15, 4) NULL,
                    PromotionID bigint  NULL,
                    PromotionName varchar(60) NULL,
                    sxid varchar(127),
                    CouponNo varchar(256) NULL,
                    OperCode varchar(20),
                    CreateTime timestamp,
                    Updatetime timestamp,
                    FromType int,
                    IsWeightConfrim integer,
                    WaiterId bigint,
                    SaleterId bigint,
                    ItemOperId bigint,
                    SpellItemId bigint,
                    WeightCount decimal,
                    FlowId bigint,
                    WeightCountUnit varchar(30), 
                    CardNo varchar(256) null,
                    TimeStampId varchar(30) null,
                    guid varchar(100) null,
                    TooferChoiceNo varchar(30),
                    AttachPositionJson  varchar(10240)
                     ); ", _connectstring);
                }

                if (!HasTable("PayFlows"))
                {
                    // Each payment line needs RowNo, PayFlag, PaymentId and CurrencyId. PayDiffAmt
                    // and MemberId are NOT NULL but default to 0, so an insert naming neither
                    // stores 0 for both, and IsDeposit defaults to false. BillNo allows 50
                    // characters here, while BillInfo.BillNo allows 24.
                    ComEntityBase.Execute(@"CREATE TABLE PayFlows(
                    Id serial PRIMARY KEY, 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    RowNo integer NOT NULL, 
                    PayFlag int NOT NULL, 
                    PaymentId bigint NOT NULL, 
                    PaymentCode varchar(20), 
                    PaymentName varchar(20), 
                    CurrencyId bigint NOT NULL, 
                    CurrencyCode varchar(3), 
                    CurrencyName varchar(15), 
                    CurrencyRate decimal(8, 4), 
                    PayAmt decimal(15, 2), 
                    PayDiffAmt decimal(15,2) NOT NULL default 0,
                    PayScore int,
                    PayCardNo varchar(50), 
                    ChgAmount decimal(15, 2), 
                    BillNo varchar(50), 
                    DataFlag int,
                    Memo varchar(1024),
                    PayQrCode varchar(64) null,
                    ReferenceNo varchar(30) null,
                    TerminalNo varchar(30) null,
                    IsDeposit boolean default false,
                    PayChannel int,
                    MemberId bigint NOT NULL default 0,
                    MemberRemainAmount decimal(15, 2), 
                    MemberRemainScore int,
                    MemberBookUpAmount decimal(15, 2)
                    );", _connectstring);
                }

                if (!HasTable("PayFlowRecords"))
                {
                    // Holds a subset of the PayFlows columns plus OperCode and CreateTime. It has
                    // no PayDiffAmt, IsDeposit, PayChannel or member columns, so a row copied from
                    // PayFlows loses those values. No column has a default, and the key is again a
                    // generated serial.
                    ComEntityBase.Execute(@"CREATE TABLE PayFlowRecords(
                    Id serial PRIMARY KEY, 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    RowNo integer NOT NULL, 
                    PayFlag int NOT NULL, 
                    PaymentId bigint NOT NULL, 
                    PaymentCode varchar(20), 
                    PaymentName varchar(20), 
                    CurrencyId bigint NOT NULL, 
                    CurrencyCode varchar(3), 
                    CurrencyName varchar(15), 
                    CurrencyRate decimal(8, 4), 
                    PayAmt decimal(15, 2), 
                    PayCardNo varchar(50), 
                    ChgAmount decimal(15, 2), 
                    BillNo varchar(50), 
                    DataFlag int,
                    PayScore int,
                    Memo varchar(1024),
                    OperCode varchar(30),
                    CreateTime timestamp,
                    PayQrCode varchar(64) null,
                    ReferenceNo varchar(30) null,
                    TerminalNo varchar(30) null
                    );", _connectstring);
                }

                if (!HasTable("PosDisplaies"))
                {
                    // There is no tenant or branch column, so rows cannot be told apart by tenant.
                    // Factory, Name, Model, Language, Lines and Length are required. The
                    // serial-port settings and the command and line strings, each up to 64
                    // characters, are optional.
                    ComEntityBase.Execute(@"create table PosDisplaies (
                            Id  serial  primary key ,
                            Factory              varchar(64)         not null,
                            Name                 varchar(64)         not null,
                            Model                varchar(64)         not null,
                            Language             smallint             not null,
                            Lines                smallint             not null,
                            Length               smallint             not null,
                            Charset              varchar(12)          null,
                            Baudrate             integer              null,
                            Parity               char(1)              null,
                            Databit              smallint			  null,
                            Stopbit              smallint             null,
                            FlagDTR              smallint             null,
                            FlagRTS              smallint             null,                
                            InitCmd              varchar(64)          null,
                            Line1Before          varchar(64)          null,
                            Line1Display         varchar(64)          null,
                            Line1After           varchar(64)          null,
                            Line2Before          varchar(64)          null,
                            Line2Display         varchar(64)          null,
                            Line2After           varchar(64)          null,
                            Line3Before          varchar(64)          null,
                            Line3Display         varchar(64)          null,
                            Line3After           varchar(64)          null,
                            LightDisplay         smallint             null,
                            LightBlack           varchar(64)          null,
                            LightPrice           varchar(64)          null,
                            LightTotal           varchar(64)          null,
                            LightPaid            varchar(64)          null,
                            LightChange          varchar(64)          null,
                            SoundFunc            smallint             null,
                            SoundCmd1            varchar(64)          null,
                            SoundCmd2            varchar(64)          null,
                            SoundCmd3            varchar(64)          null
                            )", _connectstring);
                }

                if (!HasTable("OperatorLog"))
                {
                    // Another table without tenant or branch columns. Every column other than the
                    // generated Id is optional. BillNo is limited to 20 characters, four fewer
                    // than BillInfo allows, so a 24-character bill number does not fit here.
                    ComEntityBase.Execute(@"Create table OperatorLog(
                        Id serial  primary key
                        ,BillNo varchar(20)
                        ,ItemCode varchar(24)
                        ,CashierNo varchar(30)
                        ,PosID Varchar(30)
                        ,OperType varchar(30)
                        ,Money decimal(15,2)
                        ,MemberCode varchar(30)
                        ,Price decimal(15,2)
                        ,Memo varchar(100)
                        ,AwardGranter varchar(30)
                        ,OperDate timestamp                
                        );", _connectstring);
                }

                if (!HasTable("OffBillInfo"))
                {
                    // Compared with BillInfo, Id is a generated serial instead of text, and
                    // Updatetime is varchar(50) text rather than a timestamp. FlowNo and
                    // ThirdFlowNo allow 30 characters instead of 20. SaleMoney is the only
                    // required amount and BillType defaults to 0. UploadStatus and Frequency have
                    // no default, so a new row holds null in both until set.
                    ComEntityBase.Execute(@"
                    CREATE TABLE OffBillInfo(
                        Id serial PRIMARY KEY , 
                        TenantId bigint NOT NULL, 
                        BranchId bigint NOT NULL, 
                        SaleType integer NOT NULL, 
                        BillNo varchar(24), 
                        BillType integer default 0, 
                        FlowNo varchar(30), 
                        ThirdFlowNo varchar(30), 
                        BillDate timestamp, 
                        TimeSegment varchar(2), 
                        FromType integer, 
                        SaleMoney decimal(15, 2) NOT NULL, 
                        DiscountType integer, 
                        DiscountRate smallint, 
                        OperCode varchar(10), 
                        MemberCode varchar(50),
                        MemberId bigint, 
                        CardNo varchar(256), 
                        TakeNo varchar(20), 
                        ClientCode varchar(12), 
                        ConsumerCount int, 
                        ReturnReason varchar(100), 
                        IsPackage INTEGER, 
                        Memo varchar(100), 
                        UploadStatus integer, 
                        Frequency integer, 
                        SourceBillNo varchar(24), 
                        CreateTime timestamp, 
                        Updatetime varchar(50),
                        AreaName varchar(10),
                        OrderDeliverType int,
                        Memberstatus int,
                        sxid varchar(127),
                        Customer_CustomerName varchar(32), 
                        Customer_Telephone varchar(32), 
                        Customer_ArriveAddress varchar(100), 
                        Customer_ArriveNote varchar(100),
                        RemainSavingAmount decimal(15, 2),
                        RemainScore integer,
                        BookUpAmount decimal(15, 2),
                        ComputeScore integer,
                       
                        MarketerId bigint,
                        IsLowConsumer  boolean
                         );", _connectstring);
                }

                // The deduction flags dishDeduct, ServiceDeduct and SaleDeduct are int here, while
                // the same names in Items are char(1). Values moved between the two tables must
                // therefore be converted, because PostgreSQL will not place a character such as
                // 'Y' into an int column.
                if (!HasTable("OffSaleFlows"))
                {
                    // Unlike SaleFlows, OriginalPrice, SalePrice and SaleMoney keep only two
                    // decimals, OriginalPrice and DiscountType are required, and ItemCode may be
                    // null. A price of 12.3456 from SaleFlows is stored here as 12.35. A SaleFlows
                    // row with a null OriginalPrice or DiscountType cannot be inserted without a
                    // value being filled in.
                    ComEntityBase.Execute(@"CREATE TABLE OffSaleFlows(
                    Id serial PRIMARY KEY , 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    BillNo varchar(24) NOT NULL, 
                    RowNo integer NOT NULL, 
                    ParentNo INTEGER, 
                    ItemId bigint NOT NULL, 
                    ItemCode varchar(24), 
                    ItemName varchar(64), 
                    OriginalPrice decimal(15, 2) NOT NULL, 
                    SalePrice decimal(15, 2) NOT NULL, 
                    SaleQty decimal(15, 4) NOT NULL, 
                    SaleMoney decimal(15, 2) NOT NULL, 
                    DiscountReason int,
                    DiscountType integer NOT NULL, 
                    Memo varchar(100), 
                    Amount decimal(19, 2), 
                    ReturnQty decimal(15, 2), 
                    AttachPropertyJson VARCHAR(8000),
                    UnitName varchar(40),
                    PrinterNo varchar(10),
                    LabelPrint varchar(10),
                    ReturnSaleQty decimal(15, 4) NULL,
                    PromotionID bigint  NULL,
                    PromotionName varchar(60) NULL,
                    PromotionIsUpload smallint NULL,
                    sxid varchar(127),
                    OperCode varchar(20),
                    CreateTime timestamp,
                    Updatetime timestamp,
                    FromType int,
                    WaiterId bigint,
                    SaleterId bigint,
                    ItemOperId bigint,
                    WaiterDeductAmt decimal(15, 2), 
                    SalterDeductAmt decimal(15, 2),
                    DishDeductAmt decimal(15, 2),
                    dishDeduct int,
                    dishAmt decimal(15, 2),
                    ServiceDeduct int,
                    ServiceAmt decimal(15, 2),
                    SaleDeduct int,
                    SaleAmt decimal(15, 2),
                    SaleFlag varchar(1) null,
                    AttachAmount decimal(15, 2) null,
                    PackageItemOrginalAmount decimal(15, 2), 
                    PackageItemDiscountAmount decimal(15, 2),
                    PackageItemAddPrice decimal(15, 2),
                    SpellItemId bigint,
                    WeightCount decimal,
                    FlowId bigint,
                    WeightCountUnit varchar(30), 
                    CardNo varchar(256) null,
                    AttachPositionJson  varchar(10240)
                    );", _connectstring);
                }

                if (!HasTable("OffPayFlows"))
                {
                    // Mirrors PayFlows but has no ChgAmount or DataFlag column. It keeps the same
                    // zero defaults for PayDiffAmt and MemberId and the false default for
                    // IsDeposit, so the same insert text with those two columns removed fits both
                    // tables.
                    ComEntityBase.Execute(@"CREATE TABLE OffPayFlows(
                        Id serial PRIMARY KEY , 
                        TenantId bigint NOT NULL, 
                        BranchId bigint NOT NULL, 
                        RowNo integer NOT NULL, 
                        PayFlag int NOT NULL, 
                        PaymentId bigint NOT NULL, 
                        PaymentCode varchar(20), 
                        PaymentName varchar(20), 
                        CurrencyId bigint NOT NULL, 
                        CurrencyCode varchar(3), 
                        CurrencyName varchar(15), 
                        CurrencyRate decimal(8, 4), 
                        PayAmt decimal(15, 2), 
                        PayDiffAmt decimal(15,2) NOT NULL default 0,
                        PayCardNo varchar(50), 
                        BillNo varchar(50),
                        PayScore int,
                        Memo varchar(1024),
                        PayQrCode varchar(64) null,
                        ReferenceNo varchar(30) null,
                        TerminalNo varchar(30) null,
                        IsDeposit boolean default false,
                        PayChannel int,
                        MemberId bigint NOT NULL default 0,
                        MemberRemainAmount decimal(15, 2), 
                        MemberRemainScore int,
                        MemberBookUpAmount decimal(15, 2)
                        );", _connectstring);
                }

                if (!HasTable("PosFlows"))
                {
                    // Every row needs MasterId, CardNum, PayMoney, TradingDate and ReferenceNum,
                    // while SerialNum, MerchantNum and TerminalNum are optional. SerialNum is
                    // capped at 6 characters and ReferenceNum at 12, and PayMoney keeps two
                    // decimals.
                    ComEntityBase.Execute(@"create table PosFlows (
					Id  serial  primary key ,
					TenantId bigint not null,
 					BranchId bigint  not null,
                    MasterId bigint not null,
                    SerialNum varchar(6) null,
                    CardNum varchar(20) not null,
                    PayMoney decimal(15,2) not null,
                    TradingDate timestamp not null,
                    MerchantNum varchar(20) null,
                    TerminalNum varchar(10) null,
                    ReferenceNum varchar(12) not null);", _connectstring);
                }

                if (!HasTable("PromotionItems"))
                {
                    // Id is the key. ProId, ModeType, ItemId and SpecId are required with no
                    // default, so every row must name a SpecId. The amount columns use the money
                    // type and Discount is a smallint. As in ItemSaleTimes, BeginTime and EndTime
                    // are text, not time values.
                    ComEntityBase.Execute(@"create table PromotionItems (
					    Id bigint NOT NULL,
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        ProId bigint NOT NULL,
                        Name varchar(60) NULL,
	                    SheetNo varchar(16) NULL,
	                    ModeType smallint NOT NULL,
	                    MemberCategoryId bigint NULL,
	                    BeginDate timestamp NULL,
	                    EndDate timestamp NULL,
	                    BeginTime varchar(20) NULL,
	                    EndTime varchar(20) NULL,
	                    Week smallint NULL,
	                    ItemId bigint NOT NULL,
	                    OrignalPrice money NULL,
	                    SpecialPrice money NULL,
	                    Discount smallint NULL,
	                    CategoryId bigint NULL,
	                    ScopeType smallint NULL,
                        FullReductionType smallint NULL,
                        FullAmount money NULL,
                        ReduceAmount money NULL,
                        IsMultiple smallint NULL,
                        ApplyType smallint NULL,
                        SpecId bigint NOT NULL,
                        AddPrice money NULL,
                        ItemApplyMode smallint NULL,
                        Revision bigint not null default 0,
					    constraint PK_PROMOTIONITEMS primary key (Id))", _connectstring);
                }

                if (!HasTable("TableAreas"))
                {
                    // Areas are keyed by Id alone. LowConsumerConfigStr is an unbounded TEXT
                    // column, so no length limit applies. Name may be null and Revision defaults
                    // to 0.
                    ComEntityBase.Execute(@"create table TableAreas (
					    Id bigint NOT NULL,
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        Name varchar(50) null,
                        SortNo int,
                        LowConsumerConfigStr TEXT,
                        Revision bigint not null default 0,
					    constraint PK_TableAreas primary key (Id))", _connectstring);
                }

                if (!HasTable("Tables"))
                {
                    // The key is (Id, TenantId), so a table Id may repeat under different tenants.
                    // Code holds at most four characters. The Locked_State, Locked_LockedTime and
                    // Locked_OperCode columns have the same names and types as in BillInfo, and
                    // UseState and WctState are nullable smallints.
                    ComEntityBase.Execute(@" create table Tables(
					    Id bigint NOT NULL, 
						Code varchar(4) null,                        
                        TenantId bigint NOT NULL, 
                        BranchId bigint NOT NULL, 
                        Name varchar(60), 
                        AreaId bigint, 
                        Seats int, 
                        SortNo int,
                        UseDate timestamp, 
                        UseState SMALLINT,
                        WctState SMALLINT,
                        Locked_State smallint,
                        Locked_LockedTime timestamp, 
                        Locked_OperCode varchar(30),
                        Revision bigint not null default 0,
                        PRIMARY KEY(Id, TenantId));", _connectstring);
                }

                if (!HasTable("selrofen_bt_queuetype"))
                {
                    // ch_typeno is char(2) and is blank-padded, so '1' is stored as '1 ';
                    // PostgreSQL ignores that padding when comparing char values. tenantid and
                    // branchid default to 0 when omitted, and Id alone is the key.
                    ComEntityBase.Execute(@"CREATE TABLE selrofen_bt_queuetype(
                          Id bigint NOT NULL,
                          tenantid bigint not null default 0,  
                          branchid bigint not null default 0,  
                          ch_typeno char(2) NOT NULL,
                          vch_name varchar(30) NULL,
                          int_person1 int NULL,
                          int_person2 int NULL,
                          int_waitmin int NULL,
                          Revision bigint not null default 0,
                         CONSTRAINT PK_SELROFEN_BT_queuetype PRIMARY KEY(Id))", _connectstring);
                }

                if (!HasTable("t_qu_queue"))
                {
                    // The text uses if not exists on the table and on each of its three indexes,
                    // so any statement whose object already exists is skipped instead of failing.
                    // int_flowid is the generated key and ch_type and ch_queue are required.
                    // int_person defaults to 1, ch_pushmsg_flag, ch_memberflag and ch_hqflag
                    // default to 'N', and queueid defaults to 0.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists t_qu_queue
                    (
                        int_flowid serial PRIMARY KEY,
	                    tenantid bigint NOT NULL, 
	                    branchid bigint NOT NULL, 
	                    ch_type char(1) NOT NULL,
	                    ch_queue char(2) NOT NULL,
	                    vch_queuename varchar(12) NULL,
	                    int_number varchar(5) NULL,
	                    dt_send timestamp NULL,
	                    vch_operid varchar(6) NULL,
	                    dt_operdate timestamp NULL,
	                    ch_state char(1) NULL,
	                    vch_tel varchar(30) NULL,
	                    int_person int NULL DEFAULT (1),
	                    ch_change char(1) NULL,
	                    dt_call timestamp NULL,
	                    ch_pushmsg_flag char(1) NULL DEFAULT ('N'),
	                    ch_bookno varchar(20) NULL ,
	                    ch_memberflag char(1) NULL DEFAULT ('N'),
	                    ch_hqflag char(1) NULL DEFAULT ('N'),
                        MemberId bigint NULL, 
	                    vch_memberno varchar(20) NULL,
	                    vch_membernname varchar(40) NULL,
	                    vch_cardno varchar(20) NULL,
	                    vch_openid varchar(50) NULL,
	                    int_call integer NULL,	
                        queueid bigint not null default 0,
	                    vch_line_openid varchar(50) NULL  
                    );
                    create index if not exists Index1_t_qu_queue on t_qu_queue (tenantid ASC) ;
                    create index if not exists Index2_t_qu_queue on t_qu_queue (int_number ASC)  ;
                    create index if not exists Index3_t_qu_queue on t_qu_queue (vch_tel ASC)  ;", _connectstring);
                }
                if (!HasTable("t_sys_mobile_shop_config"))
                {
                    // No primary key or unique index is declared, so nothing stops several rows
                    // with the same TenantId and sys_var_name. Every column may be null, and
                    // sys_var_value allows 8000 characters.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists t_sys_mobile_shop_config
                    (
                       TenantId      BIGINT,
                       sys_var_name varchar(100),
                       sys_var_value varchar(8000),
                       sys_var_desc varchar(100),
                       dt_date timestamp
                    );", _connectstring);
                }
                if (!HasTable("t_ipad_register_info"))
                {
                    // Keyed by (TenantId, iPadUid), so registering the same device twice for one
                    // tenant fails. Key columns are implicitly NOT NULL in PostgreSQL, so TenantId
                    // must be given although it is declared without that constraint. timestamp(0)
                    // rounds lastDate to whole seconds, and hasRight defaults to 'N'.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists t_ipad_register_info
                    (
                        TenantId            BIGINT,
                        iPadUid              varchar(64)          not null,
                        iPadName             varchar(64)          null,
                        devType              varchar(64)          null,
                        operId               varchar(6)           null,
                        lastDate             timestamp(0)             null,
                        hasRight			 varchar(1)			  not null default('N'),
                        Remark                varchar(200)      null,
                        constraint PK_T_IPAD_REGISTER_INFO primary key  (TenantId,iPadUid)
                    );", _connectstring);
                }

                if (!HasTable("t_ipad_dish_series"))
                {
                    // One row per series number within a tenant, keyed by (TenantId, ch_seriesno).
                    // Both the number, up to 12 characters, and the name, up to 20, are required.
                    ComEntityBase.Execute(@"create table if not exists t_ipad_dish_series
	                (
                        TenantId            BIGINT,
	                  ch_seriesno varchar(12) not null,
	                  vch_seriesname varchar(20) not null,
	                  constraint PK_T_ipad_dish_series primary key (TenantId,ch_seriesno)
	                );", _connectstring);
                }

                if (!HasTable("t_ipad_down_detail"))
                {
                    // The key (TenantId, iPadUid, ch_seriesno, intType) permits one row per
                    // combination of device, series and type. Every column belongs to the key, so
                    // a row records only that the combination exists.
                    ComEntityBase.Execute(@"create table if not exists t_ipad_down_detail
	                (
                        TenantId            BIGINT,
	                   iPadUid     varchar(64)  not null,
                    ch_seriesno varchar(12)   not null,
	                intType     int          not null,
                    constraint PK_T_IPAD_DOWN_DETAIL primary key  (TenantId,iPadUid, ch_seriesno, intType)
	                );", _connectstring);
                }

                if (!HasTable("selrofen_bt_mobilePos_paymode"))
                {
                    // Keyed by (TenantId, ch_paymodeno). Most single-character flags default to
                    // 'N' and ch_incomeflag defaults to 'Y'. num_maxface numeric(10,2) defaults to
                    // 0 and allows up to 99999999.99. ch_validflag_pos, written on the same line
                    // as ch_receivedflag, has no default.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_bt_mobilePos_paymode (
                             TenantId            BIGINT,
                            ch_paymodeno varchar(12) NOT NULL,
                            vch_paymode varchar(12) NOT NULL,
                            ch_type char(1) NOT NULL,
                            num_rate numeric(18, 4) NULL,
                            ch_shortcut char(1) NULL,
                            num_maxface numeric(10, 2) NOT NULL DEFAULT (0),
                            ch_pointflag char(1) NULL DEFAULT ('N'),
                            ch_check char(1) NOT NULL DEFAULT ('N'),
                            ch_ticketno varchar(4) NULL,
                            ch_validflag char(1) NULL DEFAULT ('N'),
                            ch_hang char(1) NULL DEFAULT ('N'),
                            ch_member char(1) NULL DEFAULT ('N'),
                            ch_bus char(1) NULL DEFAULT ('N'),
                            ch_incomeflag char(1) NULL DEFAULT ('Y'),
                            ch_ctrl char(1) NULL DEFAULT ('N'),
                            ch_free char(1) NULL DEFAULT ('N'),
                            ch_receivedflag char(1) NULL DEFAULT ('N'), ch_validflag_pos varchar(1),
                           constraint PK_SELROFEN_BT_PAYMODE primary key (TenantId,ch_paymodeno)
                        );", _connectstring);
                }

                if (!HasTable("ItemSpecs"))
                {
                    // Id is generated by the database, and the separate RealId column is a
                    // nullable bigint. ItemId, SpecId, Price and VipPrice are all required with no
                    // default, so an insert that leaves out VipPrice fails.
                    ComEntityBase.Execute(@"create table ItemSpecs(
					    Id  serial  primary key ,
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        ItemId bigint not null,
                        SpecId bigint not null,
                        SpecName varchar(64) null,
                        Price decimal(16,2) not null,
                        Revision bigint not null default 0,
                        RealId bigint,
                        VipPrice decimal(16,2) not null);", _connectstring);
                }

                if (!HasTable("PremiumItems"))
                {
                    // PremiumId, TableOrAreaId, RangeType, PremiumType and ItemId are required
                    // without defaults. SpecId falls back to 0, BusinessModel to 1, and IsFullAuto
                    // and IsChronographyOne to 0. PremiumValue decimal(16,2) may be null.
                    ComEntityBase.Execute(@"create table PremiumItems(
                             Id serial primary key ,
                             TenantId bigint not null,
	                         BranchId bigint not null,
                             PremiumId bigint not null,
                             TableOrAreaId bigint not null,
                             RangeType int not null,
                             PremiumType int not null,
                             PremiumValue decimal(16,2) null ,
                             PremiumName varchar(64) null,
                             Revision bigint not null default 0,
                             RealId bigint,
                             ItemId bigint not null,
                             SpecId bigint not null default 0,

                             BusinessModel int not null default 1,
                             IsFullAuto int not null default 0,
                             IsChronographyOne int not null default 0);", _connectstring);
                }

                if (!HasTable("ReturnItemLogs"))
                {
                    // OperDate is required text of up to 20 characters rather than a timestamp, so
                    // sorting by it in SQL compares strings. ItemName, Price, Qty, Reason and
                    // IsPaid must be given. Type, OperId and ReturnQtyType default to 0.
                    ComEntityBase.Execute(@"create table ReturnItemLogs(
                             Id serial primary key ,
                             TenantId bigint not null,
	                         BranchId bigint not null,
                             BillNo varchar(50) not null,
                             CardNo varchar(256) null,
                             ItemId bigint not null,
                             ItemName varchar(64) not null ,
                             Price decimal(16,2) not null,
                             Qty decimal(16,2)  not null,
                             UnitName varchar(40),
                             Type int not null default 0,
                             Reason varchar(64) not null,
                             IsPaid char(1) not null,
                             Flag int null,
                             OperId bigint not null default 0,
                             OperDate varchar(20) not null ,
                             DataStatus int null,
                             FlowId bigint,
                             ReturnQtyType int NULL default 0
                            );", _connectstring);
                }

                if (!HasTable("IngredientCategories"))
                {
                    // Id is a caller-supplied bigint key rather than a generated serial. TenantId
                    // and BranchId are required, Revision defaults to 0, and only Name may be
                    // null.
                    ComEntityBase.Execute(@"create table IngredientCategories(
                            Id bigint not null primary key,
                            TenantId bigint not null,
                            BranchId bigint not null,
                            Revision bigint not null default 0,
                            Name varchar(60) null)", _connectstring);
                }

                if (!HasTable("Ingredients"))
                {
                    // CategoryId is required, so every ingredient must name a category. Price,
                    // IsEditPrice and SortNo may be null, and NotItemNumEqual and Revision default
                    // to 0. Id is supplied by the caller.
                    ComEntityBase.Execute(@"create table Ingredients(
                            Id bigint not null primary key,
                            TenantId bigint not null,
                            BranchId bigint not null,
                            Name varchar(60) null,
                            Price decimal(16,2) null,
                            IsEditPrice  smallint	null,
                            CategoryId bigint not null,
                            NotItemNumEqual int default 0,
                            Revision bigint not null default 0,
                            SortNo int null)", _connectstring);
                }

                if (!HasTable("LoginLogs"))
                {
                    // The key (OperId, ClientGuid) keeps one row per operator and client.
                    // Recording a second login of the same operator on the same client must
                    // therefore update that row, because an insert would fail. Every other column
                    // is required too, including both timestamps and the tenant and branch codes
                    // and names.
                    ComEntityBase.Execute(@"               
                        CREATE TABLE LoginLogs(
                        OperId BIGINT NOT NULL, 
                        LoginType varchar(2) NOT NULL, 
                        Account VARCHAR(30), 
                        LastNetLinkTime timestamp NOT NULL, 
                        LastLoginTime timestamp NOT NULL, 
                        TenantId bigint NOT NULL, 
                        TenantCode varchar(50) NOT NULL, 
                        TenantName varchar(50) NOT NULL, 
                        BranchId bigint NOT NULL, 
                        BranchCode varchar(50) NOT NULL, 
                        BranchName varchar(50) NOT NULL, 
                        ClientIP varchar(256) NOT NULL,
                        ClientGuid varchar(256) NOT NULL,
                        PRIMARY KEY(OperId,ClientGuid));", _connectstring);
                }

                if (!HasTable("SynchDatas"))
                {
                    // There is no tenant or branch column and no uniqueness beyond the generated
                    // Id, so the same Code and OperType can be logged many times. OperDate is text
                    // of up to 32 characters.
                    ComEntityBase.Execute(@"create table SynchDatas(
                    Id serial not null primary key ,
                    SynchType integer null,
                    Code varchar(32) null,
                    OperType integer null,
                    Status integer null,
                    OperDate varchar(32) null,
                    ClientCode varchar(128) null
                   );
                 ", _connectstring);
                }

                if (!HasTable("ItemBranch"))
                {
                    // No primary key is declared, so identical rows may be stored. The identifying
                    // columns are fixed-width char: id and item_no are padded with spaces to 13
                    // characters and partno to 6. PostgreSQL ignores that padding when comparing
                    // char values. tare and packweight keep four decimals.
                    ComEntityBase.Execute(@" CREATE TABLE ItemBranch(
	                flow char(6) NULL,
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
	                branch_no varchar(6) NOT NULL,
	                partno char(6) NOT NULL,
	                id char(13) NOT NULL,
	                item_no char(13) NOT NULL,
	                weighing char(1) NULL,
	                usedate char(3) NULL,
	                bartype char(2) NULL,
	                unit char(1) NULL,
	                tare decimal(14, 4) NULL,
	                packtype char(1) NULL,
	                packweight decimal(14, 4) NULL,
	                packerror char(2) NULL,
	                account varchar(10) NULL,
	                other1 varchar(10) NULL,
	                other2 varchar(10) NULL,
	                other3 varchar(10) NULL,
	                other4 varchar(10) NULL,
	                other5 varchar(10) NULL,
	                other6 varchar(10) NULL,
	                other7 varchar(10) NULL,
	                other8 varchar(10) NULL

                );", _connectstring);
                }

                if (!HasTable("SavingFlows"))
                {
                    // Every column but the generated Id may be null. SavingAmount, RealAmount,
                    // RemainSavingAmount, DepositAmount and Price are DECIMAL(9,2), so the largest
                    // storable value is 9999999.99, and a larger figure makes the write fail.
                    // RewardAmount and RewardScore use money instead. RewardCoupon is unbounded
                    // TEXT while RewardCouponStr is capped at 256.
                    ComEntityBase.Execute(@"CREATE TABLE SavingFlows (
                          Id  serial   NOT NULL  PRIMARY KEY ,
                          TenantId           BIGINT,
                          BranchId           BIGINT,
                          MemberId           BIGINT,
                          TransType          smallint,
                          PaymentId          BIGINT,
                          PaymentName        varchar (20),
                          PayCardNo          VARCHAR (64),
                          RefId              BIGINT,
                          SavingAmount       DECIMAL (9, 2),
                          RealAmount         DECIMAL (9, 2),
                          RemainSavingAmount DECIMAL (9, 2),
                          OperId             BIGINT,
                          OperDate           timestamp,
                          Memo               varchar (256),

                          BillNo             VARCHAR (30),
                          GUID               VARCHAR (128),
                          UploadState        INTEGER,
                          Frequency          INTEGER,
                          RewardAmount       MONEY,
                          RewardScore        MONEY,
                          RefundState        INTEGER,

                          RewardCoupon       TEXT,
                          RewardCouponStr    VARCHAR(256),
                          State              INTEGER,

                          ErrorMsg           VARCHAR(512),
                          OnlineId           BIGINT,
                          DepositPaymentId   BIGINT,
                          DepositPaymentName varchar (20),
                          DepositAmount      DECIMAL (9, 2),
                          Price              DECIMAL (9, 2),
                          SavingType         int


                        );", _connectstring);
                }

                if (!HasTable("SavingExceptionFlows"))
                {
                    // Holds the same columns as SavingFlows, but in a different order, with GUID
                    // and BillNo moved up. A copy that pairs columns by position, such as INSERT
                    // INTO ... SELECT *, would put values into the wrong columns, so copies
                    // between the two need named column lists.
                    ComEntityBase.Execute(@"CREATE TABLE SavingExceptionFlows (
                          Id  serial   NOT NULL  PRIMARY KEY ,
                          TenantId           BIGINT,
                          BranchId           BIGINT,
                          MemberId           BIGINT,
                          TransType          smallint,
                          GUID               VARCHAR (128),
                          BillNo             VARCHAR (30),
                          PaymentId          BIGINT,
                          PaymentName        varchar (20),
                          PayCardNo          VARCHAR (64),
                          RefId              BIGINT,
                          SavingAmount       DECIMAL (9, 2),
                          RealAmount         DECIMAL (9, 2),
                          RemainSavingAmount DECIMAL (9, 2),
                          OperId             BIGINT,
                          OperDate           timestamp,
                          Memo               varchar (256),
                          UploadState        INTEGER,
                          Frequency          INTEGER,
                          RewardAmount       MONEY,
                          RewardScore        MONEY,
                          RefundState        INTEGER,
                          RewardCoupon       TEXT,
                          RewardCouponStr    VARCHAR(256),
                          State              INTEGER,
                          ErrorMsg           VARCHAR(512),
                          OnlineId           BIGINT,
                          DepositPaymentId   BIGINT,
                          DepositPaymentName varchar (20),
                          DepositAmount      DECIMAL (9, 2),
                          Price              DECIMAL (9, 2),
                          SavingType         int

                        );", _connectstring);
                }

                if (!HasTable("ItemFlavors"))
                {
                    // No primary key is declared, so the same Id may be stored more than once.
                    // Price, FlavorCategoryId, NotItemNumEqual and Revision default to 0.
                    // TenantId, BranchId, ItemId and FlavorId may all be null.
                    ComEntityBase.Execute(@"
                create table ItemFlavors(
                    Id bigint not null,
	                TenantId bigint,
	                BranchId bigint,
	                ItemId bigint,
                    Revision bigint not null default 0,
                    FlavorCategoryId bigint not null default 0,
                    FlavorCategoryName varchar(64) null,
                    FlavorName varchar(64) null,
                    Price decimal(16,2) not null default 0,
                    NotItemNumEqual int default 0,
	                FlavorId bigint
                   );
                 ", _connectstring);
                }

                if (!HasTable("BackupSysParms"))
                {
                    // Each backup row needs OperId and BackupType. DataOfSetting holds up to 8000
                    // characters and DeviceNo up to 10. The generated Id is the only key, so
                    // several backups for one device can coexist.
                    ComEntityBase.Execute(@"CREATE TABLE BackupSysParms(
                                Id            serial         PRIMARY KEY, 
                                TenantId      BIGINT,
                                BranchId      BIGINT,
                                Remark        VARCHAR(800),
                                DeviceNo      VARCHAR(10),
                                DataOfSetting VARCHAR(8000),
                                OperId        BIGINT          NOT NULL,
                                BackupType    BIGINT          NOT NULL
                            );
                                        ", _connectstring);
                }

                if (!HasTable("SellOff"))
                {
                    // RemainingQty is required but defaults to 0, so a row inserted without it
                    // stores zero. ItemId and TenantId are required, and nothing prevents two rows
                    // for the same item.
                    ComEntityBase.Execute(@"CREATE TABLE SellOff (
                                Id            serial         PRIMARY KEY ,
                                TenantId      BIGINT          NOT NULL,
                                ItemId        BIGINT          NOT NULL,
                                RemainingQty  DECIMAL (15, 2) NOT NULL
                                                              DEFAULT (0),
                                CreateTime    timestamp,
                                Updatetime    timestamp,
                                Revision bigint not null default 0,
                                RealId bigint,
                                OperationLog  VARCHAR(8000)
                            );", _connectstring);
                }

                if (!HasTable("TableBill"))
                {
                    // The key (TenantId, OrderId, DeskId) lets one OrderId appear once for each
                    // desk. All three columns become NOT NULL through the key, although they are
                    // declared without it. IsMaster and IsAloneOrder are single characters with no
                    // default.
                    ComEntityBase.Execute(@"   CREATE TABLE TableBill(
                                        TenantId bigint, 
                                        BranchId bigint, 
                                        OrderId varchar(128), 
                                        OrderNo varchar(24), 
                                        DeskId bigint, 
                                        IsMaster char(1), 
                                        IsAloneOrder CHAR(1), 
                                        CreateTime timestamp, 
                                        Updatetime timestamp, 
                                        PRIMARY KEY(TenantId, OrderId, DeskId));", _connectstring);
                }

                if (!HasTable("TakeawayItems"))
                {
                    // Id here is a 32-bit integer, not bigint, so values above 2147483647 cannot
                    // be stored. The key is (Id, TenantId). EItemId, EitemName and Type are
                    // required, while ItemId and ItemSpecId may stay null.
                    ComEntityBase.Execute(@"
                    create table TakeawayItems(
                    Id integer not null,
                    TenantId bigint not null,
                    BranchId bigint not null,
                    EItemId bigint not null,
                    EitemName varchar(50) not null,
                    ItemId bigint null,
                    Type integer not null,
                    ECategoryName varchar(30) null,
                    ESpecId varchar(30) null,
                    ESpecName varchar(30) null,
                    ItemSpecId bigint null,
                    ItemSpecName varchar(30) null,
                    Revision bigint not null default 0,
                    PRIMARY KEY (Id, TenantId)
                   );
                 ", _connectstring);
                }

                if (!HasTable("SavingGiftSheets"))
                {
                    // Id is supplied by the caller, and TenantId is the only other required column
                    // besides Revision, which defaults to 0. GiftCoupon and GiftCouponStr allow
                    // 3000 characters each. SavingAmount, GiftMoney and GiftScore use the money
                    // type.
                    ComEntityBase.Execute(@"CREATE TABLE SavingGiftSheets(
                                        Id bigint PRIMARY KEY NOT NULL,
                                        TenantId bigint NOT NULL, 
                                        Name varchar(64),
                                        MemberCategoryId bigint,
                                        BeginDate timestamp, 
                                        EndDate timestamp, 
                                        Week smallint,
                                        Status smallint, 
                                        OperId bigint,
                                        OperDate timestamp,
                                        Memo varchar(256),
                                        GiftType smallint, 
                                        IsMultiple smallint,
                                        RowNo int, 
                                        SavingAmount money, 
                                        GiftMoney money, 
                                        GiftScore money, 
                                        PlanType smallint,
                                        GiftCoupon varchar(3000), 
                                        GiftCouponStr varchar(3000), 
                                        StopManId bigint,
                                        Revision bigint not null default 0,
                                        StopDate timestamp);", _connectstring);
                }

                if (!HasTable("SmallSavingSheets"))
                {
                    // Follows the layout of SavingGiftSheets: a caller-supplied Id, a required
                    // TenantId, and everything else optional except Revision. FloatRate and
                    // GiftRate are smallints, so they hold only whole numbers from -32768 to
                    // 32767. MinimumAmount uses money.
                    ComEntityBase.Execute(@"   CREATE TABLE SmallSavingSheets(
                                        Id bigint PRIMARY KEY NOT NULL,
                                        TenantId bigint  NOT NULL, 
                                        Name varchar(64), 
                                        MemberCategoryId bigint, 
                                        BeginDate timestamp, 
                                        EndDate timestamp, 
                                        Status smallint, 
                                        OperId bigint, 
                                        OperDate timestamp, 
                                        Memo varchar(256), 
                                        IsOnline smallint, 
                                        FloatRate smallint, 
                                        GiftRate smallint,
                                        Revision bigint not null default 0,
                                        MinimumAmount money);", _connectstring);
                }

                if (!HasTable("TableSubscribe"))
                {
                    // TableId and BillNo are required. IsSubItem, CheckDeposit and SubType are NOT
                    // NULL with default 0, so an insert that omits them stores 0. SubPhone is
                    // capped at 11 characters, so a longer phone number is rejected.
                    ComEntityBase.Execute(@"   CREATE TABLE TableSubscribe(
                                        Id    serial  PRIMARY KEY ,
                                        TenantId bigint  NOT NULL, 
                                        BranchId bigint NOT NULL, 
                                        TableId bigint NOT NULL,
                                        BillNo varchar(64) NOT NULL,
                                        SubPhone varchar(11), 
                                        SubName varchar(46), 
                                        SubNum int, 
                                        SubTime timestamp, 
                                        TimeType smallint, 
                                        LateTime int, 
                                        ExprieTime timestamp, 
                                        SubState smallint, 
                                        Memo varchar(256),
                                        IsSubItem smallint NOT NULL default(0),
                                        CheckDeposit smallint NOT NULL default(0),
                                        SubType smallint NOT NULL default(0)
                                        );", _connectstring);
                }

                if (!HasTable("KitchenPrintSchemes"))
                {
                    // Nearly every column is nullable but carries a default: numbers default to 0,
                    // text to an empty string, the beep counts to 1, and each font-size column to
                    // a fixed text label. An insert that names only a few columns therefore gets a
                    // full row of defaults, while an explicit null still overrides them.
                    ComEntityBase.Execute(@"   create table KitchenPrintSchemes (
                                   Id                   SERIAL PRIMARY KEY not null,
                                   TenantId             bigint                 null default 0,
                                   BranchId             bigint                 null default 0,
                                   KitPrintSchemeNo     VARCHAR(64)          null default '',
                                   KitPrintSchemeName   VARCHAR(128)         null default '',
                                   KitPrintTemplate     int                 null default 0,
                                   KitPrinterType       int                 null default 0,
                                   KitPrinter           VARCHAR(128)         null default '',
                                   KitPrintWinPrintModel int                 null default 0,
                                   KitPrinterIP         VARCHAR(128)         null default '',
                                   KitPrinterPort       VARCHAR(64)          null default '',
                                   KitPrintBillType     int                 null default 0,
                                   KitWakeUpPrintBillType  int                 null default 0,
                                   KitPrintPaperWidth   VARCHAR(64)          null default '',
                                   KitPrintCopies       int                 null default 0,
                                   KitPrintCardFontSize   VARCHAR(64)          null default '大',
                                   KitPrintQtyFontSize   VARCHAR(64)          null default '大',
                                   KitPrintAttachFontSize   VARCHAR(64)          null default '大',
                                   KitPrintTailFontSize   VARCHAR(64)          null default '小',
                                   ManufPrinterType     int                 null default 0,
                                   ManufPrinter         VARCHAR(128)         null default '',
                                   ManufWinPrintModel   int                 null default 0,
                                   ManufPrinterIP       VARCHAR(128)         null default '',
                                   ManufPrinterPort     VARCHAR(64)          null default '',
                                   ManufBillType        int                 null default 0,
                                   ManufWakeUpBillType  int                 null default 0,
                                   OpenNoWeighPrintType  int                 null default 0,
                                   ManufPaperWidth      VARCHAR(64)          null default '',
                                   ManufCopies          int                 null default 0,
                                   ManufPrintCardFontSize   VARCHAR(64)          null default '大',
                                   ManufPrintQtyFontSize   VARCHAR(64)          null default '大',
                                   ManufPrintAttachFontSize   VARCHAR(64)          null default '大',
                                   ManufPrintTailFontSize   VARCHAR(64)          null default '小',
                                   IsEnableKitPrint     int                 null default 0,
                                   IsKitPrintItemUnit   int                 null default 0,
                                   IsEnableManuf        int                 null default 0,
                                   IsManufPrintItemUnit int                 null default 0,
                                   IsEnable             int                 null default 0,
                                   OperId               bigint                 null default 0,
                                   OperDate             timestamp                 null ,
                                   LastOperId           bigint                 null default 0,
                                   LastOperDate         timestamp                 null ,
                                   Revision bigint not null default 0,
                                   RealId bigint,
                                   KitDataJson1         varchar(8000)             null,
                                   ManufBeepNum          int                 null default 1,
                                   KitPrintBeepNum          int                 null default 1
                            );", _connectstring);
                }

                if (!HasTable("TableLocks"))
                {
                    // Each lock gets a generated Id, and nothing is unique on DeskId, so several
                    // lock rows may exist for one desk. All lock fields are optional.
                    // Locked_Reason holds up to 1024 characters and Locked_IP up to 512.
                    ComEntityBase.Execute(@"   CREATE TABLE TableLocks(
                                        Id serial PRIMARY KEY , 
                                        TenantId bigint, 
                                        BranchId bigint, 
                                        DeskId bigint, 
                                        DeskName varchar(60), 
                                        Locked_State int,
                                        Locked_Reason varchar(1024),
                                        Locked_LockedTime timestamp, 
                                        Locked_OperCode varchar(60), 
                                        Locked_IP varchar(512)
                                        );", _connectstring);
                }

                if (!HasTable("TransferShifts"))
                {
                    // The BusinessReportData_ columns are flat report figures: amounts are
                    // DECIMAL(22,4), allowing 18 integer digits, and counts are INTEGER. All
                    // columns except the generated Id may be null. TransferShiftPaySums and
                    // TransferShiftItems also have a GUID column, but no foreign key links any of
                    // the three tables.
                    ComEntityBase.Execute(@"CREATE TABLE TransferShifts (
                          Id  serial   NOT NULL  PRIMARY KEY ,
                          TenantId           BIGINT,
                          BranchId           BIGINT,
                          GUID               VARCHAR (128),
                          BeginTime          timestamp,
                          EndTime            timestamp,
                          OperFirstTime      timestamp,
                          OperEndTime        timestamp,

                          BusinessReportData_FreeAmount         DECIMAL (22, 4),
                          BusinessReportData_FreeOrderSum       INTEGER,
                          BusinessReportData_GivingAmount       DECIMAL (22, 4),
                          BusinessReportData_GivingOrderSum     INTEGER,
                          BusinessReportData_DiscountAmount     DECIMAL (22, 4),
                          BusinessReportData_DiscountOrderSum   INTEGER,
                          BusinessReportData_EraseAmount        DECIMAL (22, 4),
                          BusinessReportData_EraseOrderSum      INTEGER,
                          BusinessReportData_ReturnAmount       DECIMAL (22, 4),
                          BusinessReportData_SaveGivingAmount   DECIMAL (22, 4),
                          BusinessReportData_SaveGivingSum      INTEGER,
                          BusinessReportData_SavRealAmount      DECIMAL (22, 4),
                          BusinessReportData_SavRealOederSum    INTEGER,
                          BusinessReportData_SaleRealAmount     DECIMAL (22, 4),
                          BusinessReportData_CasSaleRealAmount  DECIMAL (22, 4),
                          BusinessReportData_IncomeAmount       DECIMAL (22, 4),
                          BusinessReportData_OrderSum           INTEGER,
                          BusinessReportData_SaleAmount         DECIMAL (22, 4),
                          BusinessReportData_ScorePayAmount     DECIMAL (22, 4),
                          BusinessReportData_SavingPayAmount    DECIMAL (22, 4),

                          Memo               VARCHAR (500),
                          Version            VARCHAR (32),
                          OperId             BIGINT,
                          OperDate           timestamp,
                          OperAmountPaid     DECIMAL (22, 4),
                          OperAmountPaidMemo VARCHAR (500),
                          UploadState        INTEGER,
                          Frequency          INTEGER
                        );
                 ", _connectstring);
                }

                if (!HasTable("TransferShiftPaySums"))
                {
                    // Nothing beyond the generated Id is unique, so several rows with the same
                    // GUID and PaymentName can be stored. Counts are INTEGER, limited to
                    // 2147483647, and amounts keep four decimals.
                    ComEntityBase.Execute(@"CREATE TABLE TransferShiftPaySums (
                          Id  serial   NOT NULL  PRIMARY KEY ,
                          TenantId           BIGINT,
                          BranchId           BIGINT,
                          GUID               VARCHAR (128),
                          PaymentName        VARCHAR (32),
                          SaleCount          INTEGER,
                          SaleAmt            DECIMAL (22, 4),
                          ReturnCount        INTEGER,
                          ReturnAmt          DECIMAL (22, 4),
                          SavingCount        INTEGER,
                          SavingAmt          DECIMAL (22, 4),
                          Memo               VARCHAR (500)
                        );
                 ", _connectstring);
                }

                if (!HasTable("TransferShiftItems"))
                {
                    // SaleCount is DECIMAL(22,4) here, unlike the INTEGER counts in
                    // TransferShiftPaySums, so fractional quantities such as 1.5 are kept.
                    // ItemName allows 120 characters, while CategoryName allows 32.
                    ComEntityBase.Execute(@"CREATE TABLE TransferShiftItems (
                          Id  serial   NOT NULL  PRIMARY KEY ,
                          TenantId           BIGINT,
                          BranchId           BIGINT,
                          GUID               VARCHAR (128),
                          CategoryId         BIGINT,
                          CategoryName       VARCHAR (32),
                          ItemId             BIGINT,
                          ItemName           VARCHAR (120),
                          SaleCount          DECIMAL (22, 4),
                          SaleAmt            DECIMAL (22, 4),
                          Memo               VARCHAR (500)
                        );
                 ", _connectstring);
                }

                // ch_billno is varchar(256) here, while the log table below uses varchar(24). A
                // bill number longer than 24 characters fits here but cannot be copied into
                // selrofen_u_out_log.
                if (!HasTable("selrofen_u_out"))
                {
                    // The only key is the generated int_flowid, so several rows may share
                    // ch_billno and int_id. ch_tableno, itemid and int_id are required. The
                    // quantity and price columns are numeric without precision. The double-dash
                    // notes after the columns are SQL comments and create nothing.
                    ComEntityBase.Execute(@"CREATE TABLE selrofen_u_out (
                           int_flowid serial PRIMARY KEY, 
                           tenantid bigint not null,
	                       branchid bigint not null,
                           ch_billno Varchar(256) NOT NULL, --消费单号，对应 billinfo.billno
                           ch_tableno Varchar(256) NOT NULL, --餐桌号，对应 billinfo.cardno
                           vch_tablename Varchar(30), --餐桌名称
                           itemid bigint NOT NULL,   -- 菜品ID
                           ch_dishno Varchar(24), --菜品编码
                           vch_dishname Varchar(64), --菜品名称
                           vch_spec Varchar(20), --菜品规格
                           int_id integer NOT NULL, --点菜序号
                           num_num numeric, --点菜数量
                           num_out numeric, --已出品数量
                           num_price numeric, --售价

                           vch_print_memo text, --做法
                           dt_operdate timestamp, --操作时间
                           dt_warn timestamp, --一级警告时间
                           dt_warn2 timestamp, --二级警告时间
                           int_barcode integer, --对应saleflows.id
                           vch_memo text, --备注
                           ch_printflag Varchar(4), --打印标记
                           ch_hurry bpchar(1), --标记：Y加菜, C催菜
                           ch_dishflag bpchar(1), --标记：T退菜
                           ch_getfoodno Varchar(10), --取餐号
                           dt_lastcall timestamp,	--叫号时间
                           category_name Varchar(32),	--菜类名称

                           vch_print_memoall text null, --整单备注
                           vch_maintablename Varchar(30) null,  --主桌名称
                           unitname Varchar(40) null, --单位
                           areaid bigint null, --餐桌区域， 外卖：-2

                           dinetype Varchar(6) null, --用餐模式：堂食，外卖，外带

                           MemberId bigint null,
                           mainOrderNo Varchar(30) null, -- 消费主桌单号
                           SubdId bigint, --小类id
                           CategoryId bigint,
                           PositionMemo text
                           )
                 ", _connectstring);
                }

                // The table and index both use "if not exists".
                if (!HasTable("selrofen_u_out_log"))
                {
                    // Differs from selrofen_u_out by the extra vch_operid and dt_ordertime columns
                    // and by lacking SubdId, CategoryId and PositionMemo. The index names TenantId
                    // while the column is declared as tenantid; PostgreSQL folds unquoted names to
                    // lower case, so both refer to the same column.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists selrofen_u_out_log (
	                int_flowid serial PRIMARY KEY, 
	                tenantid bigint NOT NULL, 
	                branchid bigint NOT NULL, 
	                ch_billno Varchar(24) NOT NULL, 	-- 消费单号，对应 billinfo.billno
	                ch_tableno Varchar(256) NOT NULL, 	-- 餐桌号，对应 billinfo.cardno
	                vch_tablename Varchar(30), 		-- 餐桌名称
	                 itemid bigint NOT NULL, 
	                ch_dishno Varchar(24) null, 			-- 菜品编码
	                vch_dishname Varchar(64) null, 		-- 菜品名称
	                vch_spec Varchar(20) null, 			-- 菜品规格
	                int_id integer NOT NULL, 			-- 点菜序号
	                num_num numeric null, 					-- 点菜数量
	                num_out numeric null, 					-- 已出品数量
	                num_price numeric null, 				-- 售价

	                vch_print_memo text null, 		-- 做法
	                vch_operid Varchar(6) null, 			 
	                dt_operdate timestamp, 			-- 操作时间
	                dt_warn timestamp, 				-- 一级警告时间
	                dt_warn2 timestamp, 				-- 二级警告时间
	                int_barcode integer, 				-- 对应saleflows.id
	                vch_memo text null, 			-- 备注
	                ch_printflag Varchar(4) null, 			-- 打印标记
	                ch_hurry bpchar(1) null, 				-- 标记：Y加菜, C催菜
	                ch_dishflag bpchar(1) null, 			-- 标记：T退菜
	                ch_getfoodno Varchar(10) null, 		-- 取餐号
	                dt_lastcall timestamp,			-- 叫号时间
	                category_name Varchar(32) null,		-- 菜类名称 

	                vch_print_memoall text null,  	-- 整单备注
	                vch_maintablename Varchar(30) null,  	-- 主桌号
	                unitname Varchar(40) null,  			-- 单位
	                areaid bigint null,  			-- 餐桌区域， 外卖：-2
                    dt_ordertime timestamp null,

	                dinetype Varchar(6) null,  			-- 用餐模式：堂食，外卖，外带 

                    MemberId bigint null,
                    mainOrderNo Varchar(30) null -- 消费主桌单号
                     );
                    create index if not exists Index1_selrofen_u_out_log on selrofen_u_out_log (TenantId ASC, ch_billno asc,ch_tableno asc) ", _connectstring);
                }

                if (!HasTable("ItemIngredients"))
                {
                    // IngredientCategoryId, IngredientId and Price are required with no default.
                    // IngredientCategoryName and IngredientName hold up to 64 characters, more
                    // than the 60 allowed for Name in Ingredients and IngredientCategories.
                    // NotItemNumEqual and Revision default to 0.
                    ComEntityBase.Execute(@"create table ItemIngredients(
					    Id  serial  primary key ,
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        ItemId bigint not null,
                        IngredientCategoryId bigint not null,
                        IngredientId bigint not null,                       
                        IngredientCategoryName varchar(64) null,
                        IngredientName varchar(64) null,
                        Price decimal(16,2) not null,
                        IsEditPrice  smallint	null,
                        NotItemNumEqual int default 0,
                        Revision bigint not null default 0,
                        RealId bigint null);", _connectstring);
                }

                if (!HasTable("Subds"))
                {
                    // Id is the caller-supplied key and CategoryId is required, so every row names
                    // a category. IsCoupon, IsMember, IsItemPosition and OpenLowConsumer are
                    // optional single characters without defaults.
                    ComEntityBase.Execute(@"create table Subds(
					    Id bigint PRIMARY KEY NOT NULL, 
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        CategoryId bigint NOT NULL,                    
                        Name varchar(128),
                        IsCoupon char(1),
                        IsMember char(1),
                        SortNo int,
                        IsItemPosition varchar(1),
                        OpenLowConsumer varchar(1),
                        Revision bigint not null default 0);", _connectstring);
                }

                if (!HasTable("DepositInfo"))
                {
                    // Amount is required, and PaymentId is NOT NULL with default 0. RefundAmount
                    // is NOT NULL with default 0, and IsSourceBill defaults to true. TableNo
                    // allows 512 characters while BillNo is limited to 24.
                    ComEntityBase.Execute(@"CREATE TABLE DepositInfo(
                    Id serial PRIMARY KEY, 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    BillNo varchar(24), 
                    TableNo varchar(512),
                    Amount decimal(15, 2) NOT NULL, 
                    OperCode varchar(10), 
                    CreateTime timestamp, 
                    UpdateTime timestamp,
                    Status int,
                    IsSourceBill boolean default true,
                    PaymentId bigint NOT NULL default 0,
                    PaymentCode varchar(20), 
                    PaymentName varchar(20),
                    PayCardNo varchar(50),
                    RefundAmount decimal(15, 2) NOT NULL default 0,
                    BillType int );", _connectstring);
                }

                if (!HasTable("subtable"))
                {
                    // Every column is required and only the generated Id is unique, so the same
                    // tableid and subid pair can be stored twice.
                    ComEntityBase.Execute(@"CREATE TABLE subtable (
                          Id  serial  PRIMARY KEY, 
                          tenantid bigint NOT NULL, 
                          branchid bigint NOT NULL, 
                          tableid bigint NOT NULL, 
                          subid bigint NOT NULL)", _connectstring);
                }

                if (!HasTable("RegionalDetails"))
                {
                    // Id is caller-supplied and SettingId is required. PrintType is a smallint
                    // here, while FlavorRegionals stores its PrintType as int NOT NULL.
                    ComEntityBase.Execute(@"create table RegionalDetails(
					    Id bigint PRIMARY KEY NOT NULL, 
                        SettingId bigint NOT NULL,
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,          
                        Name varchar(64),
                        PrintType smallint,
                        AreaId bigint,
	                    PrinterId bigint, 
                        PrinterNo varchar(64),
                        Revision bigint not null default 0);", _connectstring);
                }

                if (!HasTable("ItemRegionals"))
                {
                    // All columns other than the identifiers and Revision are nullable. PrintBill
                    // is a boolean here but an int NOT NULL in FlavorRegionals, so code reading
                    // both tables must handle the two types.
                    ComEntityBase.Execute(@"create table ItemRegionals(
					    Id bigint PRIMARY KEY NOT NULL, 
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        PrintType smallint,                    
                        ItemId bigint,
                        Number int,
                        SettingId bigint,
                        PrinterId bigint,
                        PrinterNo varchar(64),
                        KitchenRegionalType smallint,
                        ProductRegionalType smallint,
                        PrintBill boolean,
                        Revision bigint not null default 0);", _connectstring);
                }

                if (!HasTable("SubcribleItemFlows"))
                {
                    // Repeats most SaleFlows columns with the same four-decimal amounts and adds
                    // SubStatus and IsPresented. It lacks DiscountReason, SalesmanId, PromotionID,
                    // CardNo and the other later SaleFlows columns. As in SaleFlows, (BillNo,
                    // RowNo) is not unique, and IsPresented has no default here, unlike in Items.
                    ComEntityBase.Execute(@"CREATE TABLE SubcribleItemFlows(
                    Id serial PRIMARY KEY , 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    BillNo varchar(24) NOT NULL, 
                    RowNo integer NOT NULL, 
                    ParentNo integer, 
                    CategoryId bigint NOT NULL, 
                    ItemId bigint NOT NULL, 
                    ItemCode varchar(24) NOT NULL, 
                    ItemName varchar(64), 
                    OriginalPrice decimal(15, 4), 
                    SalePrice decimal(15, 4) NOT NULL, 
                    SaleQty decimal(15, 4) NOT NULL, 
                    SaleMoney decimal(15, 4) NOT NULL, 
                    DiscountType int, 
                    Memo varchar(2400), 
                    ProgressState int, 
                    ProgressTime varchar(20),                   
                    AttachPropertyJson varchar(8000),
                    ServerRowNo bigint,
                    PrinterNo varchar(10),
                    UnitName varchar(40),
                    DiscountRate decimal(15, 4),
                    LabelPrint varchar(10),
                    WeightState int,
                    ItemDetailId bigint,
                    PackageAddPrice decimal(15,4),
                    IsDiscount varchar(10),
                    IsWeight varchar(10),                                                           
                    OperCode varchar(20),
                    CreateTime timestamp,
                    Updatetime timestamp,           
                    IsWeightConfrim integer,
                    WaiterId bigint,
                    SaleterId bigint,
                    ItemOperId bigint,

                    SubStatus int,
                    IsPresented char(1)
                     ); ", _connectstring);
                }

                if (!HasTable("SubSrcItemOrder"))
                {
                    // Only TenantId and BranchId are required. BillNo, SaleAmount and SubStatus
                    // may be null. SaleAmount keeps two decimals, while the SubcribleItemFlows
                    // amounts keep four.
                    ComEntityBase.Execute(@"CREATE TABLE SubSrcItemOrder(
                    Id serial PRIMARY KEY, 
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    BillNo varchar(24), 
                    SaleAmount decimal(15, 2), 
                    UserId bigint, 
                    UserName varchar(64),
                    CreateTime timestamp,
                    SubStatus int
                    );", _connectstring);
                }

                if (!HasTable("ItemRecommends"))
                {
                    // Only Id, TenantId and Revision are mandatory. CategoryId, SubdId and ItemId
                    // are all optional, so a row may fill any mix of them.
                    ComEntityBase.Execute(@"create table ItemRecommends(
					    Id bigint PRIMARY KEY NOT NULL, 
	                    TenantId bigint NOT NULL,
                        CategoryId bigint,
                        SubdId bigint,
                        ItemId bigint,                       
                        Revision bigint not null default 0);", _connectstring);
                }

                if (!HasTable("WctWaitConfirmOrders"))
                {
                    // Every field apart from the generated Id, TenantId and BranchId is optional.
                    // PhoneNo allows 25 characters, Memo 500 and DeskName 60.
                    ComEntityBase.Execute(@"CREATE TABLE WctWaitConfirmOrders(
                                Id serial PRIMARY KEY, 
                                TenantId bigint NOT NULL, 
                                BranchId bigint NOT NULL, 
                                DeskId bigint,
                                DeskName varchar(60),                                 
                                PersonNum int,
                                PhoneNo varchar(25),    
                                Memo varchar(500), 
                                CreateTime timestamp);", _connectstring);
                }

                if (!HasTable("discountschemedetails"))
                {
                    // Keyed by the caller-supplied Id, with ProId required. Discount is a
                    // smallint, so it can only hold whole numbers, and ApplyType and CategoryId
                    // may be null.
                    ComEntityBase.Execute(@"create table discountschemedetails (
                            Id bigint NOT NULL,
                            TenantId bigint NOT NULL,
                            BranchId bigint NOT NULL,
                            ProId bigint NOT NULL,
                            Name varchar(60) NULL,
                            ApplyType smallint NULL,
                            CategoryId bigint NULL,
                            Discount smallint NULL,
                            Revision bigint not null default 0,
                            constraint PK_DISCOUNTSCHEMEDETAILS primary key (Id));", _connectstring);
                }

                if (!HasTable("ChronographyConfigs"))
                {
                    // Name, ChronographyType, SubdId and OperId are required. Config,
                    // NotEnoughNormalTimeConfig, NotEnoughTimeOutConfig, SpecialDateConfig and
                    // ServiceChargeConfig are unbounded text. Revision defaults to 0 but, unlike
                    // most tables, may be null. IsCrossDay defaults to 'N', and LowestConsume and
                    // HighestConsume keep two decimals.
                    ComEntityBase.Execute(@"CREATE TABLE ChronographyConfigs(
	                        Id bigint PRIMARY KEY NOT NULL, 
                            CategoryId  bigint,
	                        TenantId bigint NOT NULL,
	                        SubdId bigint NOT NULL,
	                        OperId bigint NOT NULL,

	                        Name varchar (20) NOT NULL,
	                        ChronographyType int NOT NULL,
	                        Config  text ,
	                        OpenLowestConsume char(1) ,
	                        LowestConsume decimal(18, 2) ,
	                        OpenHighestConsume char(1) ,
	                        HighestConsume decimal(18, 2) ,
	                        NotEnoughNormalTimeTpye int ,
	                        NotEnoughNormalTimeConfig text ,
	                        NotEnoughTimeOutType int ,
	                        NotEnoughTimeOutConfig text ,
	                        SpecialDateConfig text ,
	                        IsDelete char(1) ,
	                        OperDate timestamp ,
	                        LastOperId bigint ,
	                        LastOperDate timestamp,
                            IsCrossDay char(1) default 'N',
                            ServiceChargeConfig   text , 
                            Revision bigint  default 0);", _connectstring);
                }

                if (!HasTable("ChronographyItems"))
                {
                    // There is no tenant or branch column. BillNo and RowNo are required, and
                    // BillId is optional text of up to 128 characters. DeskId and ChronographyId
                    // are 32-bit int rather than bigint, so ids above 2147483647 do not fit.
                    ComEntityBase.Execute(@"CREATE TABLE ChronographyItems(
	                        Id serial PRIMARY KEY , 
	                        BillId varchar(128) ,

	                        BillNo varchar(64) NOT NULL,
	                        RowNo integer NOT NULL,
	                        ItemId bigint,
	                        DeskId int,
	                        ChronographyId int,
                            ChronographyType int,
	                        ChronographyData  text ,
	                        Status int ,
                            RemindTime timestamp,
                            LeaveTime timestamp,
                            SaleFlowTimeStampId varchar(30) NULL,
	                        Createtime timestamp);", _connectstring);
                }

                if (!HasTable("ChronographyTimeRecords"))
                {
                    // Each record requires BillNo and RowNo, and StartTime and EndTime may both be
                    // null. BillNo allows 64 characters, more than the 24 of BillInfo.BillNo.
                    ComEntityBase.Execute(@"CREATE TABLE ChronographyTimeRecords(
	                        Id serial PRIMARY KEY , 

                            ItemId  bigint ,
                            BillId varchar(128) ,

	                        BillNo varchar(64) NOT NULL,
	                        ChronographtItemId bigint,
                            RowNo integer NOT NULL,
	                        StartTime timestamp,
	                        EndTime timestamp,
	                        CreateTime timestamp);", _connectstring);
                }

                if (!HasTable("TablePrintSchemes"))
                {
                    // Revision is NOT NULL without a default here, so unlike most tables every
                    // insert must give it a value. TableId is required, and the four print ids are
                    // nullable ints.
                    ComEntityBase.Execute(@"CREATE TABLE TablePrintSchemes(
                            Id bigint PRIMARY KEY NOT NULL,
	                        TenantId bigint NOT NULL,
	                        BranchId bigint NOT NULL,
	                        TableId bigint NOT NULL,
	                        SettlementBillPrintId int NULL,
	                        TotalOrderPrintId int NULL,
	                        SelfTakeBillPrintId int NULL,
	                        TakeOutBillPrintId int NULL,
	                        OperId bigint NULL,
	                        OperDate timestamp NULL,
	                        LastOperId bigint NULL,
	                        LastOperDate timestamp NULL,
	                        Revision bigint NOT NULL);", _connectstring);
                }

                if (!HasTable("MarketSettings"))
                {
                    // TimeType defaults to 0, and MealTimeSpan holds up to 15 characters of text.
                    // The generated Id is the key, and RealId is a separate nullable bigint.
                    ComEntityBase.Execute(@"create table MarketSettings(
                             Id serial primary key ,
                             TenantId bigint not null,
	                         BranchId bigint not null,
                             TimeType int not null default 0,
                             MarketName varchar(30) null,
                             MealTimeSpan varchar(15) null,
                             Revision bigint not null default 0,
                             RealId bigint null);", _connectstring);
                }

                if (!HasTable("CallNumDatas"))
                {
                    // There is no tenant or branch column. TakeMealStatus defaults to 0 and
                    // IsRefreshUI to 1, both NOT NULL. IsDelete is a single character without
                    // default.
                    ComEntityBase.Execute(@"create table CallNumDatas(
                            Id serial primary key ,
                            MemberId bigint ,
                            TakeMealStatus int not null default 0 ,
                            BillNo  varchar(24) ,
                            CreateTime timestamp ,
                            MealNum varchar (20),
                            MealType varchar (20),
                            IsRefreshUI int not null default 1,
                            IsDelete char(1),
                            TakeMealTime timestamp)", _connectstring);
                }

                if (!HasTable("temporarybillinfo"))
                {
                    // The key (TenantId, BranchId, BillOrderId) makes those three columns NOT
                    // NULL, although they are declared without it. One BillOrderId can exist only
                    // once per tenant and branch. OrderNo and BillOrderNo allow 128 characters.
                    ComEntityBase.Execute(@" CREATE TABLE temporarybillinfo(
                                        OrderNo varchar(128), 
                                        TenantId bigint, 
                                        BranchId bigint, 
                                        BillOrderId varchar(128), 
                                        BillOrderNo varchar(128), 
                                        DeskId bigint, 
										State int,
                                        CreateTime timestamp, 
                                        Updatetime timestamp, 
                                        PRIMARY KEY(TenantId,BranchId,BillOrderId));", _connectstring);
                }

                if (!HasTable("ItemPositions"))
                {
                    // Code is a required bigint rather than text, so leading zeros are not kept:
                    // 007 is stored as 7. Name and SubdId are required, and Revision defaults to 0
                    // but may be null.
                    ComEntityBase.Execute(@"CREATE TABLE ItemPositions(
	                        Id bigint PRIMARY KEY NOT NULL, 
	                        TenantId bigint NOT NULL,
	                        SubdId bigint NOT NULL,
	                        Name varchar (64) NOT NULL,
	                        Code bigint NOT NULL,
	                        Revision bigint  default 0,
	                        Remark varchar (64)) ;", _connectstring);
                }


                if (!HasTable("FlavorRegionals"))
                {
                    // Almost every column is NOT NULL without a default. PrintType, FlavorId,
                    // Number, KitchenRegionalType, ProductRegionalType and PrintBill must all be
                    // given, and PrintBill is an int here.
                    ComEntityBase.Execute(@" CREATE TABLE FlavorRegionals(
                                Id bigint PRIMARY KEY NOT NULL, 
                                TenantId bigint NOT NULL,
                                BranchId bigint NOT NULL,
                                PrintType int NOT NULL,
                                FlavorId bigint NOT NULL,
                                Number int NOT NULL,
                                SettingId bigint NULL,
                                PrinterId bigint NULL,
                                KitchenRegionalType int NOT NULL,
                                ProductRegionalType int NOT NULL,
                                PrintBill int NOT NULL,
                                Revision bigint  default 0
                                );", _connectstring);
                }

                if (!HasTable("InvoiceSets"))
                {
                    // Only Id and TenantId are required, and the double-dash notes are SQL
                    // comments. SellerAddress is unbounded text and SellerPhone is capped at 20
                    // characters. The two print flags are single characters without default.
                    ComEntityBase.Execute(@"CREATE TABLE InvoiceSets(
	                        Id bigint PRIMARY KEY NOT NULL, 
	                        TenantId bigint NOT NULL,  --商户id
	                        BranchId bigint,           --门店id
	                        BusinessUrl VARCHAR(250), --第三方的url
	                        TaxNumber VARCHAR(250),   --税号
	                        IdentityStr VARCHAR(250), --第三方的Identity
	                        AppSecret VARCHAR(250),   --第三方的AppSecret
	                        SellerAddress text,       --销方地址
	                        SellerPhone VARCHAR(20),   --销方电话
	                        SellerBankCardNumber VARCHAR(30),   --销方银行卡号码
	                        IsPrintTotalBill char(1),  --是否打印总单
	                        IsPrintCheckOut char(1),  --是否打印结账单
	                        Revision bigint not null default 0
                            ) ", _connectstring);
                }

                if (!HasTable("InvoiceRecords"))
                {
                    // OrderNo is the only required column besides the generated Id. QrcodeBase64
                    // is unbounded text, QrcodeUrl is capped at 255 characters, and InvoiceType at
                    // 10.
                    ComEntityBase.Execute(@"CREATE TABLE InvoiceRecords(
	                        Id serial PRIMARY KEY , --id
                            OrderNo varchar(128)  NOT NULL,      --订单id
                            OperId bigint , --操作员id
                            QrcodeUrl VARCHAR(255) ,  --二维码地址
                            InvoiceType VARCHAR(10), --发票类型 
                            QrcodeBase64 text, --二维码base64值先不用
                            CreateTime timestamp        --发票创建时间
                            ) ", _connectstring);
                }

                if (!HasTable("PosFuncClickStatistics"))
                {
                    // LastClickTime is the only NOT NULL column besides Id. FirstClickDate is text
                    // of up to 128 characters and is part of the unique constraint added next.
                    ComEntityBase.Execute(@"CREATE TABLE PosFuncClickStatistics(
	                        Id serial PRIMARY KEY,
                            TenantId bigint,
                            BranchId bigint,
                            FunctionId int,
                            FunctionName varchar(128),
                            ClickCount int,
                            FirstClickDate varchar(128),
                            LastClickTime timestamp not null,
                            Remark varchar(128))", _connectstring);

                    // Makes (TenantId, BranchId, functionid, FirstClickDate) unique, so a second
                    // row for the same function, branch and first-click text fails. Rows where any
                    // of these is null never conflict, because unique constraints treat nulls as
                    // distinct. Both Execute calls sit inside the same HasTable check, so the
                    // constraint is attempted only in the run that creates the table.
                    ComEntityBase.Execute(" alter table PosFuncClickStatistics add constraint unique_PosFuncClickStatistics_tbff unique(TenantId, BranchId, functionid, FirstClickDate);", _connectstring);
                }

                if (!HasTable("OffCardNoFlows"))
                {
                    // OriginalAmount, DiscountAmount and SaleAmount are required and keep two
                    // decimals. DeskName and AreaName are capped at 10 characters, the same width
                    // as BillInfo.AreaName.
                    ComEntityBase.Execute(@"CREATE TABLE OffCardNoFlows(
	                        Id serial PRIMARY KEY , 
	                        TenantId bigint NOT NULL,
                            BranchId bigint NOT NULL, 
                        BillNo varchar(24), 
                        DeskId bigint, 
                        DeskName varchar(10), 
                        AreaId bigint,
                        AreaName varchar(10),
                        ConsumerCount int,
                        OriginalAmount decimal(15, 2) NOT NULL, 
                        DiscountAmount decimal(15, 2) NOT NULL,
                        SaleAmount decimal(15, 2) NOT NULL)", _connectstring);
                }

                if (!HasTable("RefundNotes"))
                {
                    // Type and Sort are required ints. RefundReason allows 128 characters, and
                    // Revision defaults to 0 but may be null.
                    ComEntityBase.Execute(@" CREATE TABLE RefundNotes(
                                Id serial PRIMARY KEY , 
                                TenantId bigint NOT NULL,
                                BranchId bigint NOT NULL,
                                Type int NOT NULL,
                                Sort int NOT NULL,
                                RefundReason VARCHAR(128) , 
                                Revision bigint  default 0
                                );", _connectstring);
                }

                if (!HasTable("posclients"))
                {
                    // status is char(1) with the number 1 as its default, so PostgreSQL stores the
                    // character '1'. MasterPos and BusinessType are NOT NULL with default 0. guid
                    // is required and capped at 32 characters, and code at two. The table and its
                    // index both use if not exists.
                    ComEntityBase.Execute(@"CREATE TABLE if not exists posclients(
                                int_flowid serial PRIMARY KEY,
                                tenantid bigint NOT NULL,
                                branchid bigint NOT NULL,
                                guid varchar(32) NOT NULL,
						        code varchar(2) null,
                                name varchar(50) NULL,
                                status char(1) NULL DEFAULT (1), 
						        ClientIP varchar(255) null,
						        ClientTypeName varchar(30) null,
						        CurrVerSion varchar(30) null,
						        MaxVerSion  varchar(30) null,
                                MasterPos int not null default 0,
                                BusinessType int not null default 0,
                                OperatingSystem varchar(128) null,
                                CPU varchar(128) null,
                                MemoryCapacity varchar(32) null,
                                ScreenResolution varchar(32) null,
                                LoginCount bigint NULL, 
						        LastOperId bigint null,
						        LastOperDate timestamp,
						        FirstLoginTime timestamp-- 第一次时间
                                );
                                create index if not exists Index1_posclients on posclients (tenantid ASC);", _connectstring);
                }

                if (!HasTable("MemberPayFlowAbnormals"))
                {
                    // Unlike PayFlows, PayScore and MemberRemainScore are decimal(15,2) here, so
                    // fractional scores such as 2.50 are kept. PayFlag, MemberId, PaymentId and
                    // CurrencyId are required without defaults.
                    ComEntityBase.Execute(@"CREATE TABLE MemberPayFlowAbnormals(
                    Id serial PRIMARY KEY,
                    PayFlag int NOT NULL,
                    TenantId bigint NOT NULL, 
                    BranchId bigint NOT NULL, 
                    MemberId bigint NOT NULL,  
                    BillNo varchar(64),
                    PaymentId bigint NOT NULL, 
                    PaymentCode varchar(20), 
                    PaymentName varchar(20), 
                    CurrencyId bigint NOT NULL, 
                    CurrencyCode varchar(3), 
                    CurrencyName varchar(15), 
                    CurrencyRate decimal(8, 4), 
                    PayAmt decimal(15, 2), 
                    PayCardNo varchar(64) null,                      
                    PayScore decimal(15,2) null,
                    Memo varchar(1024) ,                   
                    MemberRemainAmount decimal(15, 2) null,
                    MemberRemainScore decimal(15, 2) null,
                    MemberBookupAmount decimal(15, 2) null,
                    OperCode varchar(30),
                    CreateTime timestamp,
                    UpdateTime timestamp,
                    PayFromType int ,
                    State int
                    );", _connectstring);
                }

                if (!HasTable("TakeawayOrders"))
                {
                    // Most amount and status columns are NOT NULL without a default, for example
                    // DeliveryFee, MealFee, Commission and RefundStatus, so an insert must supply
                    // all of them. Longitude, Latitude, Phone, Currency and BusinessType are
                    // fixed-width char and come back blank-padded, so an 11-digit Phone reads as
                    // 40 characters unless trimmed.
                    ComEntityBase.Execute(@"CREATE TABLE TakeawayOrders(
                                Id serial PRIMARY KEY, 
                                TenantId bigint not null, 
                                BranchId bigint not null, 
                                TakeawayType int not null,
	                            OrderId varchar(60) not null,
	                            OrderNo varchar(60) not null,
	                            ExtOrderId varchar(60),
	                            ExtOrderNo varchar(60),
	                            Sn varchar(60),
	                            ThirdSn varchar(60),
	                            StoreId varchar(60),
	                            SubStoreId varchar(60),
	                            StoreName varchar(60),
	                            BrandId int,
	                            BrandName varchar(120),
	                            MenuId varchar(120),
	                            Counts decimal(15, 4),
	                            Longitude char(40),
	                            Latitude char(40),
	                            Name varchar(120),
	                            Phone char(40),
                                HiddenPhone varchar(60),
	                            TakeNo varchar(60),
	                            TableNum varchar(60),
	                            Address varchar(255),
	                            BusinessType char(20),
	                            OrderType int not null,
	                            Book int not null,
	                            SendTime timestamp,
	                            FromType varchar(50),
	                            OrderStatus int not null,
	                            OrderTime timestamp not null,
	                            finishTime timestamp,
	                            OrderDate timestamp,
	                            UserNote varchar(255),
	                            PayType int not null,
	                            IsPayed smallint not null,
	                            Currency char(20) not null,
	                            IsInvoice smallint not null,
	                            InvoiceType int not null,
	                            Invoice varchar(255),
	                            TaxNo varchar(255),
	                            PeopleNum int not null,
	                            Weight decimal(15, 4) not null,
	                            IsThirdDistribute smallint not null,
	                            DistributeTypeCode varchar(60),
	                            Price decimal(15, 2) not null,
	                            OriginPrice decimal(15, 2) not null,
	                            ProductPrice decimal(15, 2) not null,
	                            RealTimeProductPrice decimal(15, 2),
	                            DeliveryFee decimal(15, 2) not null,
	                            MealFee decimal(15, 2) not null,
	                            DiscountPrice decimal(15, 2) not null,
	                            MerchantBearPrice decimal(15, 2) not null,
	                            ThirdPlatformBearPrice decimal(15, 2) not null,
	                            AgentBearPrice decimal(15, 2) not null,
	                            Commission decimal(15, 2) not null,
	                            AllowanceServiceFee decimal(15, 2) not null,
	                            BaseLogisticsServiceFee decimal(15, 2) not null,
	                            DistanceIncreaseFee decimal(15, 2) not null,
	                            TimeIntervalMarkUpFee decimal(15, 2) not null,
	                            MerchantPrice decimal(15, 2) not null,
	                            UserChannel varchar(60),
	                            ThirdUserId varchar(60),
	                            UserId int not null,
	                            RegisterPhone varchar(60),
	                            IsStoreFirstOrder smallint not null,
	                            IsBrandFirstOrder smallint not null,
	                            UserExtInfo text,
	                            Discounts text,
	                            DeliverySysType varchar(120),
	                            DeliverySysName varchar(255),
	                            DriverStatus int not null,
	                            DeliveryOrderNo char(120),
	                            OrderDrivers text,
	                            VirtualMerchantPrice char(20),
	                            VirtualCommission char(20),
	                            Version varchar(60),
	                            Memo varchar(500),
	                            CancelReason text,
	                            RefundStatus int not null,
	                            RefundReason text,
	                            OperDate timestamp,
	                            LastOperDate timestamp);", _connectstring);
                }

                if (!HasTable("TakeawayOrderSaleItems"))
                {
                    // Every price and count column is required, including BoxNum, BoxPrice,
                    // ProductTagUid and AddPrice. Quantities keep four decimals and prices two.
                    // IsDelete is a required smallint, and DeleteDate may be null.
                    ComEntityBase.Execute(@"CREATE TABLE TakeawayOrderSaleItems(
                                Id serial PRIMARY KEY, 
                                TenantId bigint not null, 
                                BranchId bigint not null, 
	                            RowNo int not null,
	                            PRowNo int not null,
	                            OrderId varchar(60) not null,
	                            OrderNo varchar(60) not null,
	                            ExtOrderId varchar(60),
	                            ExtOrderNo varchar(60),
	                            Pid varchar(60),
	                            SubPid varchar(60),
	                            Upc varchar(60),
	                            IsDiscount smallint not null,
	                            Name varchar(255) not null,
	                            Price decimal(15, 2) not null,
	                            TotalPrice decimal(15, 2) not null,
	                            RealTimePrice decimal(15, 2) not null,
	                            RealTimeTotalPrice decimal(15, 2) not null,
	                            Num decimal(15, 4) not null,
	                            BoxNum decimal(15, 4) not null,
	                            BoxPrice decimal(15, 2) not null,
	                            ProductTagUid int not null,
	                            ProductTagName varchar(255),
	                            BagNo varchar(60),
	                            TaxRate varchar(30),
	                            TaxCategoryCode varchar(30),
	                            Type varchar(30),
	                            ExtTag varchar(255),
	                            Skus text,
	                            Propertys text,
	                            FromType varchar(30),
	                            Memo varchar(500),
	                            OperDate timestamp,
	                            AddPrice decimal(15, 2) not null,
	                            IsDelete smallint not null,
	                            DeleteDate timestamp);", _connectstring);
                }

                if (!HasTable("TakeawayOrderPayDetails"))
                {
                    // RowNo, PaymentId, Type, Money and IsDelete are required. Num is char(20) and
                    // so is padded with spaces. TradeNo and OutTradeNo allow 255 characters.
                    ComEntityBase.Execute(@"CREATE TABLE TakeawayOrderPayDetails(
                                Id serial PRIMARY KEY, 
                                TenantId bigint not null, 
                                BranchId bigint not null,         
	                            RowNo int not null,
	                            PaymentId bigint not null,
	                            OrderId varchar(60) not null,
	                            OrderNo varchar(60) not null,
	                            ExtOrderId varchar(60),
	                            ExtOrderNo varchar(60),
	                            Type int not null,
	                            Money decimal(15, 2) not null,
	                            TypeName varchar(120),
	                            TradeNo varchar(255),
	                            Code varchar(30),
	                            Num char(20),
	                            OutTradeNo varchar(255),
	                            FromType varchar(50),
	                            Memo varchar(500),
	                            OperDate timestamp,
	                            IsDelete smallint not null,
	                            DeleteDate timestamp);", _connectstring);
                }

                if (!HasTable("WctTablePendingOrder"))
                {
                    // HandleStatus and HandleCount default to 0 and IsFinished to false, all three
                    // nullable. HandleCount is a smallint, so it stops at 32767. DishDetailJson,
                    // MemosJson, MemberJson and mlist are unbounded text.
                    ComEntityBase.Execute(@"CREATE TABLE WctTablePendingOrder(
                                Id serial PRIMARY KEY, 
                                TenantId bigint NOT NULL, 
                                BranchId bigint NOT NULL, 
                                DeskId bigint,
                                DeskName varchar(256),        
                                BillNo varchar(128),     
                                Guid varchar(128),           
                                evmetor_uuid varchar(128),     
                                DishDetailJson text,    
                                MemosJson text,    
                                MemberJson text,    
                                mlist text,                      
                                PersonNum int,
                                PhoneNo varchar(32),    
                                uid varchar(256), 
                                openid varchar(256), 
                                empno varchar(32),    
                                PushTime timestamp, 
                                HandleStatus smallint NULL default 0,
                                HandleCount smallint NULL default 0,
                                IsFinished boolean NULL DEFAULT FALSE,
                                Memo varchar(512), 
                                UpdateTime timestamp, 
                                CreateTime timestamp);", _connectstring);
                }

                if (!HasTable("AllowanceSheets"))
                {
                    // Besides the caller-supplied Id, SheetId and TenantId are required.
                    // IsSavingLimit, IsMarketLimit and IsOverdraw are nullable smallints, and
                    // UseValue and CreditLine use money.
                    ComEntityBase.Execute(@"   CREATE TABLE AllowanceSheets(
                                        Id bigint PRIMARY KEY NOT NULL,
                                        TenantId bigint NOT NULL, 
                                        SheetId bigint NOT NULL, 
                                        Code varchar(24),
                                        Name varchar(64),
                                        AgreementUnitId bigint,
                                        MemberCategoryId bigint,
                                        UseType smallint, 
                                        UseValue money,
                                        IsSavingLimit smallint,
                                        IsMarketLimit smallint,
                                        MarketLimitCount int,
                                        IsOverdraw smallint,
                                        CreditLine money, 
                                        Revision bigint not null default 0);", _connectstring);
                }

                if (!HasTable("KitchenPrintTask"))
                {
                    // billno, printcategory, printtype, billtype, templateid, state and retrycount
                    // are all required and have no default, so even a new task must state a
                    // retrycount such as 0. channelinitparamjson, saleorderdatajson and errmsg are
                    // unbounded text, and SourceDeskName allows 1024 characters.
                    ComEntityBase.Execute(@"create table KitchenPrintTask (
					id  serial  primary key ,
					tenantId bigint not null,
 					branchid bigint  not null,
                    billno varchar(128) not null,
                    SourceDeskName varchar(1024)  null,                
                    itemnamestr text null,
                    printcategory int not null,
                    printtype int not null,
                    channelinitparamjson text null,
                    saleorderdatajson  text null,
                    billtype int not null,
                    templateid int not null,
                    state int not null,
                    retrycount int not null,
                    errmsg text null,
                    operdate timestamp,
                    lastoperdate timestamp
                    ); ", _connectstring);
                }

                if (!HasTable("MemberStoredTicketSheets"))
                {
                    // Similar to SavingGiftSheets but with a required BranchId. SaleLimit,
                    // MemberBuyLimit and QuotaCount are nullable bigints, and Price, GiftMoney and
                    // GiftScore use money.
                    ComEntityBase.Execute(@"CREATE TABLE MemberStoredTicketSheets(
                                        Id bigint PRIMARY KEY NOT NULL,
                                        TenantId bigint NOT NULL, 
                                        BranchId bigint NOT NULL,
                                        Name varchar(64),
                                        MemberCategoryId bigint,
                                        BeginDate timestamp, 
                                        EndDate timestamp, 
                                        Week smallint,
                                        Status smallint, 
                                        OperId bigint,
                                        OperDate timestamp,
                                        SaleLimit bigint,
                                        MemberBuyLimit bigint,
                                        QuotaType smallint,
                                        QuotaCount bigint,
                                        Memo varchar(256),
                                        RowNo int, 
                                        Price money, 
                                        GiftMoney money, 
                                        GiftScore money, 
                                        GiftCoupon varchar(3000), 
                                        GiftCouponStr varchar(3000), 
                                        StopManId bigint,
                                        Revision bigint not null default 0,
                                        StopDate timestamp);", _connectstring);
                }

                if (!HasTable("CustomPrints"))
                {
                    // BaudRate, Parity, ByteSize and StopBits are stored as text of up to 64
                    // characters rather than numbers, so numeric checks on them happen outside the
                    // database. PrinterOpened is a nullable boolean.
                    ComEntityBase.Execute(@"create table CustomPrints(
					    Id serial PRIMARY KEY, 
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        Type smallint, 
                        Name varchar(64), 
                        PrinterOpened boolean,
                        PrinterType smallint,
                        PrinterSize varchar(64),
                        PrinterWidth int,
                        WinPrintType smallint,
                        PrintName varchar(64),
                        BaudRate varchar(64),
                        Parity varchar(64),
                        ByteSize varchar(64),
                        StopBits varchar(64),
                        PrinterTcpIP varchar(64),
                        PrinterSerialPort varchar(64),
                        PrinterTcpPort varchar(64),
                        PrinterLptPort varchar(64),
                        CreateTime timestamp, 
                        UpdateTime timestamp);", _connectstring);
                }

                if (!HasTable("CustomPrintParams"))
                {
                    // MasterId is required and has no foreign key. Enabled and FontBold are
                    // nullable booleans, FontSize is a smallint, and SortNo is an int.
                    ComEntityBase.Execute(@"create table CustomPrintParams(
					    Id serial PRIMARY KEY, 
	                    TenantId bigint NOT NULL,
	                    BranchId bigint NOT NULL,
                        MasterId bigint NOT NULL, 
                        Name varchar(64),
                        Text varchar(64),
                        Type smallint,
                        Enabled boolean,
                        FontSize smallint,
                        FontBold boolean,
                        DisplayText varchar(256),
                        ImageWidth int,
                        ImageHeight int,
                        SortNo int,
                        ParentName varchar(64));", _connectstring);
                }

                if (!HasTable("CakeScheduledDatas"))
                {
                    // bool is PostgreSQL's alias for boolean and is used for IsAutoAddMember and
                    // IsUpLoad. Deposit, Amount and OriginalAmount use money, and only TenantId
                    // and BranchId are required.
                    ComEntityBase.Execute(@" create table CakeScheduledDatas(
                        Id serial PRIMARY KEY,
                        TenantId bigint NOT NULL,
                        BranchId bigint NOT NULL,
                        OrderNo varchar(64),
                        BookerPhone varchar(20),
                        BookerName varchar(256),
                        BookerAddress varchar(256),
                        PickupType int,
                        PickUpTime timestamp,
                        PickBranchId bigint,
                        PickBranchName varchar(256),
                        MakeBranchId bigint,
                        MakeBranchName varchar(256),
                        OperId bigint,
                        TakeNo  varchar(64),
                        OperName varchar(256),
                        CustomOrderNo varchar(64),
                        Description  varchar(256),
                        Deposit money,
                        IsAutoAddMember bool,
                        MemberId bigint,
                        IsUpLoad bool,
                        Amount money,
                        OriginalAmount money,
                        UpdLoadTime  timestamp,
                        Frequency int,
                        CreateTime timestamp)", _connectstring);
                }

                if (!HasTable("wct_push_confirm_order"))
                {
                    // The key is a caller-supplied text Id of up to 128 characters. ch_billno,
                    // ch_tableno and uid are required, and ch_billno allows 30 characters, more
                    // than the 24 of BillInfo.BillNo.
                    ComEntityBase.Execute(@"CREATE TABLE wct_push_confirm_order(
                    Id VARCHAR(128) PRIMARY KEY,
                    ch_billno VARCHAR(30) NOT NULL,
                    ch_tableno VARCHAR(30) NOT NULL,
                    uid VARCHAR(60) NOT NULL,
                    dt_operdate timestamp
                    );", _connectstring);
                }


                if (!HasTable("OrderChannels"))
                {
                    // TenantId, Name, Type and SortNo are NOT NULL with defaults of 0 or an empty
                    // string, so an insert naming only Id succeeds. IsDelete defaults to a
                    // lower-case 'n', and char comparison is case-sensitive, so a test against
                    // upper-case 'N' does not match that default.
                    ComEntityBase.Execute(@"CREATE TABLE OrderChannels(
			                    Id BIGINT PRIMARY KEY NOT NULL,
			                    TenantId bigint default 0 not null,
			                    Name varchar(64) default ('') not null,
			                    Type smallint default 0 not null,
			                    Instroduce varchar(256),
			                    IsShowOnFront boolean,
			                    IsDelete char(1) default ('n') null,
			                    SortNo int default 0 not null,
			                    OperId bigint,
			                    OperDate timestamp,
			                    LastOperId bigint,
			                    LastOperDate timestamp,
			                    Revision bigint not null default 0
		                    ) ;", _connectstring);
                }


                // 数据下传的“下载登录图片”与“清除数据同步处理”先清空其本地表
                foreach (string table in new[] { "LoginImages", "DeleteSaleItems" })
                {
                    // Each name from the fixed array is checked on its own, so one of the two
                    // tables can be created even when the other already exists.
                    if (!HasTable(table))
                    {
                        // Both tables receive the same three columns: a caller-supplied Id key,
                        // TenantId and Revision, the last two defaulting to 0. The table name is
                        // joined into the SQL text, and only the two literal names from the array
                        // ever reach it.
                        ComEntityBase.Execute("CREATE TABLE " + table + "(Id BIGINT PRIMARY KEY NOT NULL, TenantId bigint default 0 not null, Revision bigint not null default 0);", _connectstring);
                    }
                }

                if (!HasTable("OrderResettlements"))
                {
                    // Columns come in three prefixed sets, Orig, Refund and New, each with an
                    // order number, amounts and dates. Amounts keep two decimals. OrigPayOperId,
                    // NewPayOperId, Status, UploadStatus, OperId, OperCount and LastOperId default
                    // to 0.
                    ComEntityBase.Execute(@"CREATE TABLE OrderResettlements(
			                    Id serial PRIMARY KEY NOT NULL,
			                    TenantId bigint default 0 not null,
			                    BranchId bigint default 0 not null,
			                    OrigOrderNo varchar(64),
                                OrigBillingDate timestamp,
			                    OrigOrderOrigAmt decimal(15, 2),
			                    OrigOrderPayAmt decimal(15, 2),
                                OrigSettlementDate timestamp,
			                    OrigPayOperId bigint default 0,
			                    RefundOrderNo varchar(64),
                                RefundOrderOrigAmt decimal(15, 2),
			                    RefundOrderPayAmt decimal(15, 2),
                                RefundOrderDate timestamp,
			                    NewOrderNo varchar(64),
                                NewBillingDate timestamp,
			                    NewOrderOrigAmt decimal(15, 2),
			                    NewOrderPayAmt decimal(15, 2),
                                NewSettlementDate timestamp,
                                NewPayOperId bigint default 0,
			                    Reason varchar(256),
                                Status int default 0,
                                UploadStatus int default 0, 
			                    OperId bigint default 0,
			                    OperDate timestamp,
			                    OperCount int default 0,
			                    LastOperId bigint default 0,
			                    LastOperDate timestamp
		                    ) ;", _connectstring);
                }

            }
            catch (Exception ex)
            {
                // Only the message is logged: on a database that already has its tables the first
                // create fails here, and the start goes on.
                GLog.Instance.WriteLog("error from SysCreateDb.CreateTables()" + ex.Message, GLogEnum.Error);
            }
        }

    }
}
