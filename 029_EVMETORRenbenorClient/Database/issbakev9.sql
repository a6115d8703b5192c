-- Line A's database (issbakev9: the bakery back office 029 with 028/031 and its till), in its
-- plainest working form: the tables, views and procedures that line A's code reads and writes,
-- with the columns it names, and the rows a new store needs (its branch, the system and customer
-- rows, the first operator 1001 and the menu that opens line A's forms).
-- Load it into the SQL Server stand-in (see README):
--   mono stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe issbakev9 029_EVMETORRenbenorClient/bin/Debug/net48/Database/issbakev9.sql

-- Tables whose rows are the model classes of 033 (columns as the models name them)

create table mess_t_mess_flow (
    flow_id int identity(1,1) primary key,
    cust_no nvarchar(100),
    group_no nvarchar(100),
    mobile nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    send_date datetime,
    mess nvarchar(100),
    region nvarchar(100),
    mess_id numeric(16,4),
    memo nvarchar(500),
    cust_name nvarchar(100),
    plan_id numeric(16,4),
    inout_type nvarchar(100),
    error nvarchar(100),
    branch_no nvarchar(100)
)
GO

create table t_bd_base_code (
    type_no nvarchar(100) not null,
    code_id nvarchar(100) not null,
    code_name nvarchar(100),
    english_name nvarchar(100),
    code_type nvarchar(100),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (type_no, code_id)
)
GO

create table t_bd_branch_info (
    branch_no nvarchar(100) not null,
    branch_name nvarchar(100),
    property nvarchar(100),
    branch_man nvarchar(100),
    address nvarchar(500),
    zip nvarchar(100),
    branch_email nvarchar(100),
    branch_tel nvarchar(100),
    branch_fax nvarchar(100),
    display_flag nvarchar(100),
    area numeric(16,4),
    status nvarchar(100),
    trade_type nvarchar(100),
    com_grant nvarchar(100),
    account nvarchar(100),
    com_init nvarchar(100),
    init_date datetime,
    indep_bal nvarchar(100),
    dc_no nvarchar(100),
    com_date_up datetime,
    com_date_down datetime,
    com_oper_up nvarchar(100),
    com_oper_down nvarchar(100),
    pi_limited numeric(16,4),
    dec_rate numeric(16,4),
    price_ratio numeric(16,4),
    price_option nvarchar(100),
    vip_flag nvarchar(100),
    vip_quota numeric(16,4),
    vip_type nvarchar(100),
    ralvibex_flag nvarchar(100),
    query_local_flag nvarchar(100),
    operator_flag nvarchar(100),
    branch_clsno nvarchar(100),
    zbtg_flag nvarchar(100),
    version_flag nvarchar(100),
    num_oper nvarchar(100),
    query_self nvarchar(100),
    oper_id nvarchar(100),
    primary key (branch_no)
)
GO

create table t_bd_cust_group (
    Supcust_no nvarchar(100),
    Emp_id nvarchar(100),
    Emp_name nvarchar(100),
    Born_date datetime,
    Memo nvarchar(500),
    Bth_flag nvarchar(100),
    Address nvarchar(500),
    Memo2 nvarchar(500),
    Tel nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_bd_department_info (
    branch_no nvarchar(100),
    department_no nvarchar(100),
    department_name nvarchar(100),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_bd_item_barcode (
    item_no nvarchar(100),
    item_barcode nvarchar(100) not null,
    modify_date datetime,
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (item_barcode)
)
GO

create table t_bd_item_brand (
    item_brandno nvarchar(100) not null,
    item_brandname nvarchar(100),
    item_flag nvarchar(100),
    brand_parent nvarchar(100),
    display_flag nvarchar(100),
    return_rate numeric(16,4),
    comp_rate numeric(16,4),
    trans_flag nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (item_brandno)
)
GO

create table t_bd_item_cls (
    item_clsno nvarchar(100) not null,
    item_clsname nvarchar(100),
    item_flag nvarchar(100),
    cls_parent nvarchar(100),
    display_flag nvarchar(100),
    return_rate numeric(16,4),
    comp_rate numeric(16,4),
    trans_flag nvarchar(100),
    item_type nvarchar(100),
    oper_id nvarchar(100),
    primary key (item_clsno)
)
GO

create table t_bd_item_combsplit (
    comb_item_no nvarchar(100) not null,
    item_no nvarchar(100) not null,
    item_qty numeric(16,4),
    memo nvarchar(500),
    relation_px nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (comb_item_no, item_no)
)
GO

create table t_bd_item_info (
    item_no nvarchar(100) not null,
    item_name nvarchar(100) not null default '',
    item_subname nvarchar(100),
    item_clsno nvarchar(100) not null default '',
    item_brand nvarchar(100) not null default '',
    item_brandname nvarchar(100) not null default '',
    unit_no nvarchar(100),
    item_size nvarchar(100),
    build_date datetime,
    modify_date datetime,
    stop_date datetime,
    item_supcust nvarchar(100),
    pur_unit nvarchar(100),
    item_rem nvarchar(100),
    return_rate numeric(16,4),
    update_date nvarchar(100),
    pro_code1 nvarchar(100),
    pro_code2 nvarchar(100),
    pro_code3 nvarchar(100),
    pro_code4 nvarchar(100),
    pro_code5 nvarchar(100),
    pro_code6 nvarchar(100),
    item_picture nvarchar(100),
    product_area nvarchar(100),
    measure_flag nvarchar(100),
    item_sup_flag nvarchar(100),
    sup_rate numeric(16,4),
    picture_type nvarchar(100),
    base_price1 numeric(16,4),
    base_price2 numeric(16,4),
    base_price3 numeric(16,4),
    base_price4 numeric(16,4),
    base_price5 numeric(16,4),
    base_price6 numeric(16,4),
    base_price7 numeric(16,4),
    base_price8 numeric(16,4),
    vip_ralvibex_flag nvarchar(100),
    vip_ralvibex_num numeric(16,4),
    memo nvarchar(500),
    item_subno nvarchar(100) not null default '',
    combine_sta nvarchar(100) not null default '0',
    status nvarchar(100) not null default '1',
    display_flag nvarchar(100),
    po_cycle numeric(16,4),
    so_cycle numeric(16,4),
    automin_flag nvarchar(100),
    en_dis nvarchar(100),
    change_price nvarchar(100),
    purchase_tax numeric(16,4),
    sale_tax numeric(16,4),
    purchase_spec numeric(16,4),
    shipment_spec numeric(16,4),
    main_supcust nvarchar(100),
    item_stock nvarchar(100),
    fresh_sque nvarchar(100),
    abc nvarchar(100),
    branch_price nvarchar(100),
    dpfm_type nvarchar(100),
    sale_flag nvarchar(100),
    valid_days numeric(16,4),
    item_com nvarchar(100),
    en_gift nvarchar(100),
    com_flag nvarchar(100),
    scheme_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    vip_price numeric(16,4),
    sale_min_price numeric(16,4),
    price numeric(16,4) not null default 0,
    base_price numeric(16,4) not null default 0,
    sale_price numeric(16,4),
    print_1 nvarchar(100),
    print_2 nvarchar(100),
    print_3 nvarchar(100),
    print_4 nvarchar(100),
    label_print nvarchar(100),
    sale_type nvarchar(100),
    promote_flag nvarchar(100),
    modify_oper_id nvarchar(100),
    new_oper_id nvarchar(100),
    oper_id nvarchar(100),
    item_usage nvarchar(100),
    primary key (item_no)
)
GO

create table t_bd_main_item (
    main_item nvarchar(100),
    detail_item nvarchar(100),
    total_qty numeric(16,4),
    sale_price numeric(16,4),
    sale_flag nvarchar(100),
    combine_sta nvarchar(100),
    item_stock nvarchar(100),
    stock_qty numeric(16,4)
)
GO

create table t_bd_payment_info (
    PayCardName nvarchar(100),
    PayCardNo nvarchar(100),
    PayMemo nvarchar(500),
    VipName nvarchar(100),
    remain_amt numeric(16,4),
    pay_way nvarchar(100) not null,
    pay_flag nvarchar(100) not null,
    pay_name nvarchar(100),
    rate numeric(16,4),
    default_amt numeric(16,4),
    ralvibex_flag nvarchar(100),
    jf_flag nvarchar(100),
    pay_memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (pay_way, pay_flag)
)
GO

create table t_bd_supcust_area (
    supcust_clsno nvarchar(100) not null,
    supcust_clsname nvarchar(100),
    supcust_flag nvarchar(100) not null,
    supcust_cls_parent nvarchar(100),
    supcust_display_flag nvarchar(100),
    supcust_comp_rate numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    type_id nvarchar(100),
    type_name nvarchar(100),
    primary key (supcust_clsno, supcust_flag)
)
GO

create table t_bd_supcust_cls (
    item_no nvarchar(100),
    supcust_no nvarchar(100),
    use_way nvarchar(100),
    rate numeric(16,4),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_bd_supcust_info (
    supcust_no nvarchar(100) not null,
    supcust_flag nvarchar(100),
    sup_name nvarchar(100),
    region_no nvarchar(100),
    sup_type nvarchar(100),
    sup_man nvarchar(100),
    sup_addr nvarchar(100),
    zip nvarchar(100),
    sup_email nvarchar(100),
    sup_tel nvarchar(100),
    sup_fax nvarchar(100),
    sup_acct_back nvarchar(100),
    sup_acct_no nvarchar(100),
    sup_tax_no nvarchar(100),
    display_flag nvarchar(100),
    check_out_flag nvarchar(100),
    check_out_date numeric(16,4),
    check_out_day numeric(16,4),
    credit_amt numeric(16,4),
    sub_no nvarchar(100),
    pay_flag nvarchar(100),
    order_flag nvarchar(100),
    purchase_day int,
    po_cycle int,
    ralvibex_level nvarchar(100),
    reg_type nvarchar(100),
    oper_id nvarchar(100),
    purchase_week nvarchar(100),
    sale_way nvarchar(100),
    shopcard nvarchar(100),
    modify_date datetime,
    settle_branch nvarchar(100),
    com_flag nvarchar(100),
    mobile nvarchar(100),
    discount numeric(16,4),
    trans_flag nvarchar(100),
    receive_management nvarchar(100),
    branch_no nvarchar(100),
    cust_type nvarchar(100),
    price_type nvarchar(100),
    primary key (supcust_no)
)
GO

create table t_bd_supcust_item (
    item_no nvarchar(100) not null,
    supcust_no nvarchar(100) not null,
    appointed_price numeric(16,4),
    top_price numeric(16,4),
    bottom_price numeric(16,4),
    last_price numeric(16,4),
    memo nvarchar(500),
    use_way nvarchar(100),
    rate numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (item_no, supcust_no)
)
GO

create table t_fm_cash_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    fee_code nvarchar(100),
    fee_amount numeric(16,4),
    memo nvarchar(500),
    com_flag nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_fm_cash_master (
    branch_name nvarchar(100),
    sheet_no nvarchar(100) not null,
    account_no nvarchar(100),
    d_account_no nvarchar(100),
    trans_no nvarchar(100),
    branch_no nvarchar(100),
    voucher_no nvarchar(100),
    order_man nvarchar(100),
    pay_way nvarchar(100),
    coin_no nvarchar(100),
    approve_flag nvarchar(100),
    sheet_amount numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    confirm_man nvarchar(100),
    work_date datetime,
    memo nvarchar(500),
    memo2 nvarchar(500),
    com_flag nvarchar(100),
    oper_branch nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_fm_charge_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    charge_no nvarchar(100),
    sub_amt numeric(16,4),
    remark nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_fm_charge_master (
    sheet_no nvarchar(100) not null,
    supcust_no nvarchar(100),
    ralvibex_type nvarchar(100),
    voucher_no nvarchar(100),
    inout_flag int,
    trans_no nvarchar(100),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime,
    approve_flag nvarchar(100),
    confirm_man nvarchar(100),
    work_date datetime,
    pay_date datetime,
    is_internal nvarchar(100),
    sheet_amt numeric(16,4),
    com_flag nvarchar(100),
    branch_no nvarchar(100),
    print_num int,
    primary key (sheet_no)
)
GO

create table t_fm_recpay_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    voucher_no nvarchar(100),
    discount numeric(16,4),
    sheet_amt numeric(16,4),
    coin_no nvarchar(100),
    sheet_amt_native numeric(16,4),
    other_amt numeric(16,4),
    memo nvarchar(500),
    chr_selected nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_fm_recpay_flow (
    flow_id numeric(16,4),
    pay_type int,
    voucher_no nvarchar(100),
    trans_no nvarchar(100),
    coin_no nvarchar(100),
    discount numeric(16,4),
    sheet_amt numeric(16,4),
    should_amt numeric(16,4),
    already_amt numeric(16,4),
    paid_sheetno nvarchar(100),
    tax_amt numeric(16,4),
    pay_way nvarchar(100),
    sale_way nvarchar(100),
    pay_percent numeric(16,4),
    oper_date datetime,
    ralvibex_date datetime,
    pay_date datetime,
    settle_flag nvarchar(100),
    supcust_no nvarchar(100),
    memo nvarchar(500),
    com_flag nvarchar(100),
    branch_no nvarchar(100),
    ralvibex_type nvarchar(100),
    other_amt numeric(16,4),
    oper_id nvarchar(100)
)
GO

create table t_fm_recpay_master (
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    supcust_no nvarchar(100),
    ralvibex_type nvarchar(100),
    settle_date datetime,
    sheet_amt numeric(16,4),
    is_bysheet nvarchar(100),
    pay_way nvarchar(100),
    approve_flag nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    confirm_man nvarchar(100),
    work_date datetime,
    flag_post nvarchar(100),
    com_flag nvarchar(100),
    branch_no nvarchar(100),
    memo nvarchar(500),
    print_num int,
    primary key (sheet_no)
)
GO

create table t_im_check_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    check_date datetime,
    in_price numeric(16,4),
    sale_price numeric(16,4),
    real_qty numeric(16,4),
    recheck_qty numeric(16,4),
    memo nvarchar(500),
    purchase_qty numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_im_check_init (
    sheet_no nvarchar(100) not null,
    oper_date datetime,
    oper_range nvarchar(100),
    branch_no nvarchar(100),
    check_cls nvarchar(100),
    oper_id nvarchar(100),
    confirm_man nvarchar(100),
    work_date datetime,
    approve_flag nvarchar(100),
    start_time datetime,
    end_time datetime,
    memo nvarchar(500),
    sheet_amt numeric(16,4),
    branch_flag nvarchar(100),
    com_flag nvarchar(100),
    print_num int,
    other1 nvarchar(100),
    successFlag int,
    primary key (sheet_no)
)
GO

create table t_im_check_master (
    sheet_no nvarchar(100) not null,
    check_no nvarchar(100),
    trans_no nvarchar(100),
    branch_no nvarchar(100),
    oper_range nvarchar(100),
    dup_process nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    confirm_man nvarchar(100),
    work_date datetime,
    approve_flag nvarchar(100),
    check_cls nvarchar(100),
    meno nvarchar(100),
    com_flag nvarchar(100),
    sheet_amt numeric(16,4),
    branch_flag nvarchar(100),
    print_num int,
    primary key (sheet_no)
)
GO

create table t_im_check_sum (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    branch_no nvarchar(100),
    item_no nvarchar(100),
    in_price numeric(16,4),
    sale_price numeric(16,4),
    stock_qty numeric(16,4),
    check_qty numeric(16,4),
    balance_qty numeric(16,4),
    process_status nvarchar(100),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_im_checkrecord_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    c_qty numeric(16,4),
    f_qty numeric(16,4),
    m_qty numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_im_checkrecord_master (
    trans_no nvarchar(100),
    sheet_no nvarchar(100) not null,
    branch_no nvarchar(100),
    shelf_no nvarchar(100),
    check_id nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    approve_flag nvarchar(100),
    memo nvarchar(500),
    num2 numeric(16,4),
    print_num int,
    primary key (sheet_no)
)
GO

-- A count sheet (预盘单 YP) records who approved it and when (BaseSheetDal.Approve).
alter table t_im_checkrecord_master add confirm_man nvarchar(100)
GO
alter table t_im_checkrecord_master add work_date datetime
GO

create table t_im_pdjin (
    sheet_no nvarchar(100) not null,
    sup_no nvarchar(100),
    item_no nvarchar(100) not null,
    item_name nvarchar(100),
    item_flag int,
    item_unit_no nvarchar(100),
    check_flag nvarchar(100),
    check_qty numeric(16,4),
    ref_qty numeric(16,4),
    sheet_flag nvarchar(100),
    item_inprice numeric(16,4),
    item_saleprice numeric(16,4),
    ref_sheetno nvarchar(100),
    flow_id numeric(16,4),
    uptime datetime,
    iPDANo nvarchar(100),
    memo nvarchar(500),
    branch_no nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (sheet_no, item_no)
)
GO

create table t_im_sheet_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    order_qty numeric(16,4),
    real_qty numeric(16,4),
    large_qty numeric(16,4),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    sub_amt numeric(16,4),
    tax numeric(16,4),
    sale_price numeric(16,4),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_im_sheet_master (
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    db_no nvarchar(100),
    branch_no nvarchar(100),
    d_branch_no nvarchar(100),
    branch_name nvarchar(100),
    d_branch_name nvarchar(100),
    voucher_no nvarchar(100),
    supcust_no nvarchar(100),
    coin_no nvarchar(100),
    pay_way nvarchar(100),
    pay_date datetime,
    approve_flag nvarchar(100),
    oper_date datetime,
    work_date datetime,
    order_man nvarchar(100),
    oper_id nvarchar(100),
    confirm_man nvarchar(100),
    trans_flag nvarchar(100),
    acct_flag nvarchar(100),
    sheet_amt numeric(16,4),
    branch_flag nvarchar(100),
    com_flag nvarchar(100),
    in_flag nvarchar(100),
    memo nvarchar(500),
    print_num int,
    other_appr_flag nvarchar(100),
    other_appr_man nvarchar(100),
    other_appr_date datetime,
    com_flag1 nvarchar(100),
    md_flag nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_ms_sheet_detail (
    flow_id numeric(14,0) identity(1,1),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    Order_qty numeric(16,4),
    Real_qty numeric(16,4),
    Large_qty numeric(16,4),
    Orgi_price numeric(16,4),
    Valid_price numeric(16,4),
    Sub_amt numeric(16,4),
    Tax numeric(16,4),
    Send_qty numeric(16,4),
    Sale_price numeric(16,4),
    Come_num numeric(16,4),
    Memo nvarchar(500),
    Bom_no nvarchar(100),
    Branch_no nvarchar(100),
    Produce_date datetime,
    oper_id nvarchar(100),
    oper_date datetime
)
GO

-- Recipes (配方) of a made item: 裱花入库 fills its lines with the recipe's raw materials (FrmSheet.GetDetailYLMC).
create table t_bd_item_bom_master (
    bom_no nvarchar(100) not null,
    comb_item_no nvarchar(100),
    primary key (bom_no)
)
GO

create table t_bd_item_bom_detail (
    bom_no nvarchar(100) not null,
    item_no nvarchar(100) not null,
    item_qty numeric(16,4),
    primary key (bom_no, item_no)
)
GO

create table t_ms_sheet_master (
    sheet_no nvarchar(100),
    Comb_item_no nvarchar(100),
    DeptNo nvarchar(100),
    Com_flag nvarchar(100),
    In_flag nvarchar(100),
    Memo nvarchar(500),
    Print_num int,
    Modified_id nvarchar(100),
    Modified_date datetime,
    End_flag nvarchar(100),
    Bom_no nvarchar(100),
    Group_no nvarchar(100),
    Bs_type nvarchar(100),
    Bom_branch_no nvarchar(100),
    Com_item_qty numeric(16,4),
    Price numeric(16,4),
    Trans_no nvarchar(100),
    Db_no nvarchar(100),
    Branch_no nvarchar(100),
    D_branch_no nvarchar(100),
    Voucher_no nvarchar(100),
    Supcust_no nvarchar(100),
    Coin_no nvarchar(100),
    Pay_way nvarchar(100),
    Pay_date datetime,
    Approve_flag nvarchar(100),
    Oper_date datetime,
    Work_date datetime,
    Valid_date datetime,
    Order_amt numeric(16,4),
    Order_status nvarchar(100),
    Order_man nvarchar(100),
    Oper_id nvarchar(100),
    Confirm_man nvarchar(100),
    Trans_flag nvarchar(100),
    Acct_flag nvarchar(100),
    Sheet_amt numeric(16,4),
    Branch_flag nvarchar(100)
)
GO

-- Online orders the till downloads and prints (POS WxFunc, SqlDal.Till GetWddNumInfo/GetWddSaleRowInfo,
-- SqlDal.TillServer GetWddInfo): one row per ordered item, IsDownload '1' once the till has it.
create table t_order_bill_weixin (
    sheet_no nvarchar(100),
    branch_no nvarchar(100),
    branch_name nvarchar(100),
    item_no nvarchar(100),
    item_name nvarchar(100),
    unit_name nvarchar(100),
    item_size nvarchar(100),
    type_name nvarchar(100),
    price numeric(16,4),
    real_qty numeric(16,4),
    orderman nvarchar(100),
    ordertel nvarchar(100),
    oper_date datetime,
    address nvarchar(500),
    openid nvarchar(100),
    shopid nvarchar(100),
    ver nvarchar(100),
    pay_type nvarchar(100),
    deal_type nvarchar(100),
    card_id nvarchar(100),
    paystatus nvarchar(100),
    memo nvarchar(500),
    IsDownload nvarchar(100)
)
GO

create table t_pc_branch_data (
    flow_no numeric(16,4) not null,
    sheet_no nvarchar(100),
    branch_no nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (flow_no)
)
GO

create table t_pc_branch_price (
    branch_no nvarchar(100) not null,
    item_no nvarchar(100) not null,
    price numeric(16,4),
    base_price numeric(16,4),
    sale_price numeric(16,4),
    vip_price numeric(16,4),
    com_flag nvarchar(100),
    scheme_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    price_list nvarchar(100),
    sale_flag nvarchar(100),
    base_price1 numeric(16,4),
    base_price2 numeric(16,4),
    base_price3 numeric(16,4),
    base_price4 numeric(16,4),
    base_price5 numeric(16,4),
    base_price6 numeric(16,4),
    base_price7 numeric(16,4),
    base_price8 numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (branch_no, item_no)
)
GO

create table t_pc_price_flow_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    price_type nvarchar(100),
    start_date datetime,
    end_date datetime,
    begin_time nvarchar(100),
    end_time nvarchar(100),
    week nvarchar(100),
    old_price numeric(16,4),
    new_price numeric(16,4),
    discount numeric(16,4),
    buy_qty numeric(16,4),
    limited_qty numeric(16,4),
    stock_qty numeric(16,4),
    dec_rate numeric(16,4),
    memo nvarchar(500),
    old_price2 numeric(16,4),
    new_price2 numeric(16,4),
    old_price3 numeric(16,4),
    new_price3 numeric(16,4),
    old_price4 numeric(16,4),
    new_price4 numeric(16,4),
    old_vip1 numeric(16,4),
    new_vip1 numeric(16,4),
    old_vip2 numeric(16,4),
    new_vip2 numeric(16,4),
    old_vip3 numeric(16,4),
    new_vip3 numeric(16,4),
    old_vip4 numeric(16,4),
    new_vip4 numeric(16,4),
    old_vip5 numeric(16,4),
    new_vip5 numeric(16,4),
    group_no nvarchar(100),
    old_base1 numeric(16,4),
    new_base1 numeric(16,4),
    old_base2 numeric(16,4),
    new_base2 numeric(16,4),
    old_base3 numeric(16,4),
    new_base3 numeric(16,4),
    old_base4 numeric(16,4),
    new_base4 numeric(16,4),
    old_base5 numeric(16,4),
    new_base5 numeric(16,4),
    old_base6 numeric(16,4),
    new_base6 numeric(16,4),
    old_base7 numeric(16,4),
    new_base7 numeric(16,4),
    old_base8 numeric(16,4),
    new_base8 numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_pc_price_flow_master (
    sheet_no nvarchar(100) not null,
    branch_no nvarchar(100),
    trans_no nvarchar(100),
    vip_type nvarchar(100),
    oper_date datetime,
    oper_id nvarchar(100),
    confirm_man nvarchar(100),
    work_date datetime,
    valid_date datetime,
    valid_flag nvarchar(100),
    approve_flag nvarchar(100),
    supcust_no nvarchar(100),
    sheet_amt numeric(16,4),
    end_date datetime,
    branch_flag nvarchar(100),
    week nvarchar(100),
    reach_val numeric(16,4),
    add_val numeric(16,4),
    branch_list nvarchar(100),
    com_flag nvarchar(100),
    memo nvarchar(500),
    print_num int,
    reach_vip numeric(16,4),
    branch_list2 nvarchar(100),
    cls_flag nvarchar(100),
    cls_list nvarchar(100),
    other1 nvarchar(100),
    other2 nvarchar(100),
    other3 nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_pm_sheet_detail (
    flow_id numeric(16,4) not null,
    sheet_no nvarchar(100) not null,
    item_no nvarchar(100) not null,
    order_qty numeric(16,4),
    real_qty numeric(16,4),
    large_qty numeric(16,4),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    sub_amt numeric(16,4),
    tax numeric(16,4),
    send_qty numeric(16,4),
    sale_price numeric(16,4),
    come_num numeric(16,4),
    memo nvarchar(500),
    produce_date datetime,
    expire_date datetime,
    base_price numeric(16,4),
    product_date datetime,
    ph nvarchar(100),
    item_unitcode nvarchar(100),
    unit_no2 nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (sheet_no, item_no, flow_id)
)
GO

create table t_pm_sheet_master (
    BranchName nvarchar(100),
    supcust_name nvarchar(100),
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    db_no nvarchar(100),
    branch_no nvarchar(100),
    d_branch_no nvarchar(100),
    voucher_no nvarchar(100),
    supcust_no nvarchar(100),
    coin_no nvarchar(100),
    pay_way nvarchar(100),
    pay_date datetime,
    approve_flag nvarchar(100),
    oper_date datetime,
    work_date datetime,
    valid_date datetime,
    order_amt numeric(16,4),
    order_status nvarchar(100),
    order_man nvarchar(100),
    oper_id nvarchar(100),
    confirm_man nvarchar(100),
    trans_flag nvarchar(100),
    acct_flag nvarchar(100),
    sheet_amt numeric(16,4),
    branch_flag nvarchar(100),
    com_flag nvarchar(100),
    in_flag nvarchar(100),
    memo nvarchar(500),
    print_num int,
    modified_id nvarchar(100),
    modified_date datetime,
    end_flag nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_rm_balance_branch (
    flow nvarchar(100),
    branch_no nvarchar(100) not null,
    partno nvarchar(100) not null,
    id nvarchar(100) not null,
    item_no nvarchar(100) not null,
    weighing nvarchar(100),
    usedate nvarchar(100),
    bartype nvarchar(100),
    unit nvarchar(100),
    tare numeric(16,4),
    packtype nvarchar(100),
    packweight numeric(16,4),
    packerror nvarchar(100),
    account nvarchar(100),
    other1 nvarchar(100),
    other2 nvarchar(100),
    other3 nvarchar(100),
    other4 nvarchar(100),
    other5 nvarchar(100),
    other6 nvarchar(100),
    other7 nvarchar(100),
    other8 nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (branch_no, partno, id, item_no)
)
GO

create table t_rm_cashier_payflow (
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no nvarchar(100),
    sale_amount numeric(16,4),
    branch_no nvarchar(100),
    pay_way nvarchar(100),
    sell_way nvarchar(100),
    card_no nvarchar(100),
    card_id nvarchar(100),
    vip_no nvarchar(100),
    coin_no nvarchar(100),
    coin_rate numeric(16,4),
    pay_amount numeric(16,4),
    oper_date datetime,
    oper_id nvarchar(100),
    counter_no nvarchar(100),
    sale_man nvarchar(100),
    cashier_no nvarchar(100),
    memo nvarchar(500),
    voucher_no nvarchar(100),
    shift_no nvarchar(100),
    com_flag nvarchar(100)
)
GO

create table t_rm_function (
    branch_no nvarchar(100) not null,
    func_id nvarchar(100) not null,
    func_name nvarchar(100),
    func_udname nvarchar(100),
    pos_key nvarchar(100),
    flag nvarchar(100),
    type nvarchar(100),
    memo nvarchar(500),
    other1 nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (branch_no, func_id)
)
GO

create table t_rm_gift_certificate (
    giftcert_no nvarchar(100),
    gift_type nvarchar(100),
    gift_money numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    status nvarchar(100),
    begin_date datetime,
    end_date datetime,
    send_branch nvarchar(100),
    flow_no nvarchar(100),
    pay_oper nvarchar(100),
    pay_date datetime,
    pay_branch nvarchar(100),
    memo nvarchar(500),
    memo1 nvarchar(500),
    consume_amt numeric(16,4),
    gift_cls_name nvarchar(100)
)
GO

create table t_rm_gift_cls (
    gift_cls_no nvarchar(100),
    gift_cls_name nvarchar(100),
    gift_cls nvarchar(100),
    memo nvarchar(500),
    face_amount numeric(16,4),
    consume_amt numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_rm_gift_item (
    gift_cls_no nvarchar(100),
    item_no nvarchar(100),
    item_qty numeric(16,4),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_rm_gift_sheet_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    gift_from nvarchar(100),
    discount numeric(16,4),
    discount_amt numeric(16,4),
    sheet_amt numeric(16,4),
    gift_num numeric(16,4),
    gift_type nvarchar(100),
    face_amt numeric(16,4),
    memo nvarchar(500),
    gift_to nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_rm_gift_sheet_master (
    order_man nvarchar(100),
    status nvarchar(100),
    ralvibex_amt numeric(16,4),
    coin_no nvarchar(100),
    voucher_no nvarchar(100),
    order_status nvarchar(100),
    disapprove nvarchar(100),
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    cust_no nvarchar(100),
    pay_way nvarchar(100),
    approve_flag nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    confirm_man nvarchar(100),
    work_date datetime,
    branch_no nvarchar(100),
    memo nvarchar(500),
    print_num int,
    primary key (sheet_no)
)
GO

create table t_rm_hungbill (
    counter_no nvarchar(100),
    flow_no nvarchar(100),
    kz_vip_no nvarchar(100),
    sale_man nvarchar(100),
    vip_cardid nvarchar(100),
    vip_discount numeric(16,4),
    vip_mode nvarchar(100),
    vip_saleway nvarchar(100)
)
GO

create table t_rm_operator_log (
    flow_no numeric(16,4),
    oper_date datetime,
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    cashier_no nvarchar(100),
    oper_type nvarchar(100),
    money numeric(16,4),
    shift nvarchar(100),
    vip_id nvarchar(100),
    cash_no nvarchar(100),
    card_no nvarchar(100),
    price numeric(16,4),
    process nvarchar(100),
    com_flag nvarchar(100),
    memo nvarchar(500),
    award_grant nvarchar(100)
)
GO

create table t_rm_order_saleflow (
    send_flag nvarchar(100),
    g_branch_no nvarchar(100),
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no nvarchar(100),
    branch_no nvarchar(100),
    item_no nvarchar(100),
    source_price numeric(16,4),
    sale_price numeric(16,4),
    sale_qnty numeric(16,4),
    sale_money numeric(16,4),
    sell_way nvarchar(100),
    oper_id nvarchar(100),
    sale_man nvarchar(100),
    counter_no nvarchar(100),
    oper_date datetime,
    remote_flag nvarchar(100),
    shift_no nvarchar(100),
    com_flag nvarchar(100),
    spec_flag nvarchar(100),
    pref_amt numeric(16,4),
    in_price numeric(16,4),
    n_stan numeric(16,4),
    chr_stan nvarchar(100),
    cust_no nvarchar(100),
    cust_name nvarchar(100),
    cust_addr nvarchar(100),
    cust_tel nvarchar(100),
    order_amt numeric(16,4),
    out_date datetime,
    memo nvarchar(500),
    other1 nvarchar(100),
    other2 nvarchar(100),
    cv_status int
)
GO

create table t_rm_payflow (
    remark nvarchar(500),
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no nvarchar(100),
    sale_amount numeric(16,4),
    branch_no nvarchar(100),
    pay_way nvarchar(100),
    sell_way nvarchar(100),
    card_no nvarchar(100),
    card_id nvarchar(100),
    vip_no nvarchar(100),
    coin_no nvarchar(100),
    coin_rate numeric(16,4),
    pay_amount numeric(16,4),
    oper_date datetime,
    oper_id nvarchar(100),
    counter_no nvarchar(100),
    sale_man nvarchar(100),
    cashier_no nvarchar(100),
    memo nvarchar(500),
    voucher_no nvarchar(100),
    shift_no nvarchar(100),
    com_flag nvarchar(100),
    RandomNo nvarchar(100),
    remain_amt numeric(16,4),
    vip_name nvarchar(100),
    residual_amt nvarchar(100),
    pay_name nvarchar(100),
    Change_name nvarchar(100),
    convert_amt numeric(16,4),
    chg_amt numeric(16,4),
    jf_flag nvarchar(100)
)
GO

create table t_rm_payin_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    pay_way nvarchar(100),
    amount int,
    par_value numeric(16,4),
    rate numeric(16,4),
    memo nvarchar(500),
    casher_id nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_rm_payin_master (
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    branch_no nvarchar(100),
    selldate datetime,
    approve_flag nvarchar(100),
    oper_date datetime,
    payin_date datetime,
    sheet_amt numeric(16,4),
    oper_id nvarchar(100),
    casher_id nvarchar(100),
    cashier_name nvarchar(100),
    confirm_man nvarchar(100),
    work_date datetime,
    posid nvarchar(100),
    cheque numeric(16,4),
    ccard numeric(16,4),
    fcard numeric(16,4),
    gcert numeric(16,4),
    oncd numeric(16,4),
    opay numeric(16,4),
    other1 nvarchar(100),
    other2 nvarchar(100),
    other3 nvarchar(100),
    memo nvarchar(500),
    num1 numeric(16,4),
    num2 numeric(16,4),
    branch_flag nvarchar(100),
    com_flag nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_rm_plan_master (
    plan_no nvarchar(100),
    plan_name nvarchar(100),
    vip_type nvarchar(100),
    range_flag nvarchar(100),
    rule_flag nvarchar(100),
    rule_no nvarchar(100),
    rule_condition nvarchar(100),
    rule_result nvarchar(100),
    rule_describe nvarchar(100),
    plu_flag nvarchar(100),
    row_id int,
    branch_no nvarchar(100),
    confirm_date datetime,
    Buy_Item nvarchar(100),
    Buy_Qty_Money numeric(16,4),
    Buy_Start_Time datetime,
    Buy_End_Time datetime,
    Add_Qty_Money numeric(16,4),
    Result_Price numeric(16,4),
    Result_Item nvarchar(100),
    Result_Item_Qty numeric(16,4),
    Group_NO int,
    Multiple_Flag nvarchar(100),
    AllSaleAmt numeric(16,4),
    SaleAmt numeric(16,4),
    SaleQty numeric(16,4),
    approve_flag varchar(50),
    plan_memo nvarchar(500),
    begin_date datetime,
    end_date datetime,
    week nvarchar(100),
    amt numeric(16,4),
    ex_amt numeric(16,4),
    oper_man nvarchar(100),
    oper_date datetime,
    confirm_man nvarchar(100),
    stop_man nvarchar(100),
    stop_date datetime
)
GO

create table t_rm_plan_master_extend (
    has_spe_price numeric(16,4),
    our_no nvarchar(100)
)
GO

create table t_rm_promotion_dm (
    Plan_No nvarchar(100),
    range_flag nvarchar(100)
)
GO

create table t_rm_promotion_gp (
    Plan_No nvarchar(100),
    Ex_Group_No nvarchar(100)
)
GO

create table t_rm_protion_rule (
    flow_no numeric(16,4),
    branch_no nvarchar(100),
    special_type nvarchar(100),
    sheet_no nvarchar(100),
    pro_des nvarchar(100),
    discount numeric(16,4),
    limit_amt numeric(16,4),
    limit_qty numeric(16,4),
    give_type nvarchar(100),
    start_date datetime,
    end_date datetime,
    dec_rate numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    approve_flag nvarchar(100),
    approve_id nvarchar(100),
    approve_time datetime,
    modify_date nvarchar(100),
    com_flag nvarchar(100),
    item_clsno nvarchar(100),
    clspp_flag nvarchar(100)
)
GO

create table t_rm_ret_info (
    ReturnSrcFlowNo nvarchar(100),
    ReturnMemo nvarchar(500),
    ReturnPayWay nvarchar(100),
    ReturnSavCardNo nvarchar(100),
    RdmNo nvarchar(100)
)
GO

create table t_rm_salecust_info_temp (
    Send_Oper nvarchar(100),
    temp_cust_no nvarchar(100),
    cust_name nvarchar(100),
    cust_man nvarchar(100),
    cust_addr nvarchar(100),
    cust_tel nvarchar(100),
    cust_other1 nvarchar(100),
    cust_other2 nvarchar(100),
    cust_other3 nvarchar(100)
)
GO

create table t_rm_salecust_send (
    flow_no nvarchar(100),
    branch_no nvarchar(100),
    cust_name nvarchar(100),
    cust_man nvarchar(100),
    cust_addr nvarchar(100),
    cust_tel nvarchar(100),
    cust_other1 nvarchar(100),
    cust_other2 nvarchar(100),
    cust_other3 nvarchar(100),
    take_change numeric(16,4),
    send_oper nvarchar(100),
    pay_flag nvarchar(100),
    sale_amt numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    real_date datetime
)
GO

create table t_rm_saleflow (
    KitchenPrintSetting nvarchar(100),
    ranking_no nvarchar(100),
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no nvarchar(100),
    branch_no nvarchar(100),
    item_no nvarchar(100),
    source_price numeric(16,4),
    sale_price numeric(16,4),
    cost_price numeric(16,4),
    sale_qnty numeric(16,4),
    count_qnty numeric(16,4),
    sale_money numeric(16,4),
    sell_way nvarchar(100),
    oper_id nvarchar(100),
    sale_man nvarchar(100),
    oper_date datetime,
    shift_no numeric(16,4),
    com_flag nvarchar(100),
    spec_flag nvarchar(100),
    pref_amt numeric(16,4),
    in_price numeric(16,4),
    ralvibex_num numeric(16,4),
    dec_rate numeric(16,4),
    card_id nvarchar(100),
    card_no nvarchar(100),
    pro_id int,
    clss_rate numeric(16,4),
    Brand_rate numeric(16,4),
    sale_rate numeric(16,4),
    sale_duty_rate numeric(16,4),
    plan_no nvarchar(100),
    serials_no nvarchar(100),
    memo nvarchar(500),
    CertNo nvarchar(100),
    MainItem nvarchar(100),
    maf_price_memo nvarchar(500),
    maf_add_price numeric(16,4),
    Gift_Msg nvarchar(500)
)
GO

create table t_rm_saleflow_jc (
    com_no numeric(16,4) not null,
    flow_id numeric(16,4),
    flow_no nvarchar(100),
    branch_no nvarchar(100),
    item_no nvarchar(100),
    source_price numeric(16,4),
    sale_price numeric(16,4),
    cost_price numeric(16,4),
    sale_qnty numeric(16,4),
    count_qnty numeric(16,4),
    ret_qty numeric(16,4),
    sale_money numeric(16,4),
    sell_way nvarchar(100),
    oper_id nvarchar(100),
    sale_man nvarchar(100),
    SaleManName nvarchar(100),
    oper_date datetime,
    shift_no nvarchar(100),
    com_flag nvarchar(100),
    spec_flag nvarchar(100),
    pref_amt numeric(16,4),
    in_price numeric(16,4),
    ralvibex_num numeric(16,4),
    dec_rate numeric(16,4),
    card_id nvarchar(100),
    card_no nvarchar(100),
    pro_id int,
    jc_flag nvarchar(100),
    jc_qty numeric(16,4),
    item_name nvarchar(100),
    item_subno nvarchar(100),
    item_subname nvarchar(100),
    item_flag nvarchar(100),
    primary key (com_no)
)
GO

create table t_rm_saleman (
    branch_no nvarchar(100),
    memo nvarchar(500),
    sale_duty nvarchar(100),
    sale_duty_rate numeric(16,4),
    return_rate numeric(16,4),
    sale_id nvarchar(100),
    sale_name nvarchar(100),
    sale_status nvarchar(100)
)
GO

create table t_rm_salespe_info (
    flow_id numeric(16,4),
    flow_no nvarchar(100),
    branch_no nvarchar(100),
    pay_way nvarchar(100),
    cust_name nvarchar(100),
    cust_man nvarchar(100),
    cust_addr nvarchar(100),
    cust_tel nvarchar(100),
    cust_other1 nvarchar(100),
    cust_other2 nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    sale_amt numeric(16,4),
    pay_flag nvarchar(100),
    pay_no nvarchar(100),
    pay_amt numeric(16,4),
    pay_oper nvarchar(100),
    pay_date datetime,
    com_flag nvarchar(100),
    temp_cust_no nvarchar(100),
    payed_amt numeric(16,4)
)
GO

create table t_rm_spec_price (
    flow_no nvarchar(100),
    item_no nvarchar(100),
    branch_no nvarchar(100),
    special_type nvarchar(100),
    sheet_no nvarchar(100),
    pro_des nvarchar(100),
    sort_no nvarchar(100),
    port_no nvarchar(100),
    old_price numeric(16,4),
    spe_price numeric(16,4),
    discount numeric(16,4),
    sale_qty numeric(16,4),
    limited_qty numeric(16,4),
    sold_qty numeric(16,4),
    start_date datetime,
    end_date datetime,
    begin_time nvarchar(100),
    end_time nvarchar(100),
    week nvarchar(100),
    dec_rate numeric(16,4),
    reach_val numeric(16,4),
    add_val numeric(16,4),
    gift_item nvarchar(100),
    gift_qty nvarchar(100),
    modify_date datetime,
    com_flag nvarchar(100),
    gift_price nvarchar(100),
    reach_vip numeric(16,4),
    vip_type nvarchar(100),
    cls_flag nvarchar(100),
    cls_list nvarchar(100),
    item_name nvarchar(100)
)
GO

create table t_rm_spec_price_ph (
    flow_no nvarchar(100),
    item_no nvarchar(100),
    item_name nvarchar(100),
    branch_no nvarchar(100),
    special_type nvarchar(100),
    sheet_no nvarchar(100),
    pro_des nvarchar(100),
    sort_no nvarchar(100),
    port_no nvarchar(100),
    old_price numeric(16,4),
    spe_price numeric(16,4),
    discount numeric(16,4),
    sale_qty numeric(16,4),
    limited_qty numeric(16,4),
    sold_qty numeric(16,4),
    start_date datetime,
    end_date datetime,
    begin_time nvarchar(100),
    end_time nvarchar(100),
    week nvarchar(100),
    dec_rate numeric(16,4),
    reach_val numeric(16,4),
    add_val numeric(16,4),
    gift_item nvarchar(100),
    gift_qty nvarchar(100),
    modify_date datetime,
    com_flag nvarchar(100),
    gift_price nvarchar(100),
    reach_vip numeric(16,4),
    vip_type nvarchar(100),
    cls_flag nvarchar(100),
    cls_list nvarchar(100)
)
GO

create table t_rm_tend_vip_conver_master (
    sheet_no nvarchar(100) not null,
    card_id nvarchar(100),
    card_no nvarchar(100),
    oper_date datetime,
    work_date datetime,
    oper_id nvarchar(100),
    confirm_man nvarchar(100),
    ori_item_no nvarchar(100),
    ori_qty numeric(16,4),
    remain_qty numeric(16,4),
    sale_price numeric(16,4),
    sheet_amt numeric(16,4),
    approve_flag nvarchar(100),
    com_flag nvarchar(100),
    comments nvarchar(100),
    branch_no nvarchar(100),
    sale_man_id nvarchar(100),
    print_num int,
    trans_no nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_rm_tend_vip_info (
    card_id nvarchar(100) not null,
    card_no nvarchar(100) not null,
    item_no nvarchar(100) not null,
    limit_qty numeric(16,4),
    real_qty numeric(16,4),
    sale_price numeric(16,4),
    limit_amt numeric(16,4),
    comments nvarchar(100),
    com_flag nvarchar(100),
    real_operdate datetime,
    Sale_ID nvarchar(100),
    Return_Rate numeric(16,4),
    Sale_Duty_Rate numeric(16,4),
    use_qty numeric(16,4),
    Use_Money numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (card_id, card_no, item_no)
)
GO

create table t_rm_tend_vip_type (
    type_id nvarchar(100) not null,
    item_no nvarchar(100) not null,
    sale_price numeric(16,4),
    comments nvarchar(100),
    com_flag nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (type_id, item_no)
)
GO

create table t_rm_vip_accessories_identity (
    card_id nvarchar(100),
    novelty nvarchar(100),
    service nvarchar(100),
    is_speciality nvarchar(100),
    accessories_identity_1 nvarchar(100),
    accessories_identity_2 nvarchar(100),
    accessories_identity_3 nvarchar(100),
    accessories_identity_4 nvarchar(100),
    accessories_identity_5 nvarchar(100)
)
GO

create table t_rm_vip_acclist (
    flow_id numeric(16,4),
    card_id nvarchar(100),
    card_no nvarchar(100),
    card_type nvarchar(100),
    branch_no nvarchar(100),
    oper_type nvarchar(100),
    oper_id nvarchar(100),
    ope_date datetime,
    flow_no nvarchar(100),
    consum_amt numeric(16,4),
    ralvibex_num numeric(16,4),
    new_cardno nvarchar(100),
    oper_des nvarchar(100),
    memo nvarchar(500),
    com_flag nvarchar(100)
)
GO

create table t_rm_vip_agricultural_identity (
    card_id nvarchar(100),
    acreage numeric(16,4),
    crop1 nvarchar(100),
    crop2 nvarchar(100),
    crop3 nvarchar(100),
    crop4 nvarchar(100),
    crop5 nvarchar(100),
    breading numeric(16,4),
    species1 nvarchar(100),
    species2 nvarchar(100),
    species3 nvarchar(100),
    species4 nvarchar(100),
    species5 nvarchar(100)
)
GO

create table t_rm_vip_cosmetic_identity (
    card_id nvarchar(100),
    is_dermatosis nvarchar(100),
    dermatosis_date datetime,
    dermatosis_cause nvarchar(100),
    dermatosis_symptom nvarchar(100),
    is_hospital nvarchar(100),
    bother nvarchar(100),
    attention nvarchar(100),
    cosmetic_identity1 nvarchar(100),
    cosmetic_identity2 nvarchar(100),
    cosmetic_identity3 nvarchar(100),
    cosmetic_identity4 nvarchar(100),
    cosmetic_identity5 nvarchar(100)
)
GO

create table t_rm_vip_discount (
    vip_type nvarchar(100) not null,
    ralvibex_num numeric(16,4) not null,
    ralvibex_disc numeric(16,4),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (vip_type, ralvibex_num)
)
GO

create table t_rm_vip_good (
    vg_no nvarchar(100) not null,
    vg_num int,
    vg_vip_num numeric(16,4),
    vg_bdate datetime not null,
    vg_edate datetime not null,
    vg_branch_no nvarchar(100) not null,
    vg_limit_num int,
    MainItem nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (vg_no, vg_bdate, vg_edate, vg_branch_no)
)
GO

create table t_rm_vip_health_identity (
    card_id nvarchar(100),
    health_status nvarchar(100),
    now_eat_1 nvarchar(100),
    now_eat_2 nvarchar(100),
    now_eat_3 nvarchar(100),
    before_eat_1 nvarchar(100),
    before_eat_2 nvarchar(100),
    before_eat_3 nvarchar(100),
    like_buy_1 nvarchar(100),
    like_buy_2 nvarchar(100),
    like_buy_3 nvarchar(100),
    forbid_eat_1 nvarchar(100),
    forbid_eat_2 nvarchar(100),
    forbid_eat_3 nvarchar(100),
    attention nvarchar(100),
    memo_1 nvarchar(500),
    memo_2 nvarchar(500),
    memo_3 nvarchar(500),
    memo_4 nvarchar(500),
    memo_5 nvarchar(500)
)
GO

create table t_rm_vip_health_identity_pos (
    card_id nvarchar(100),
    health_status nvarchar(100),
    now_eat_1 nvarchar(100),
    now_eat_2 nvarchar(100),
    now_eat_3 nvarchar(100),
    before_eat_1 nvarchar(100),
    before_eat_2 nvarchar(100),
    before_eat_3 nvarchar(100),
    like_buy_1 nvarchar(100),
    like_buy_2 nvarchar(100),
    like_buy_3 nvarchar(100),
    forbid_eat_1 nvarchar(100),
    forbid_eat_2 nvarchar(100),
    forbid_eat_3 nvarchar(100),
    attention nvarchar(100),
    memo_1 nvarchar(500),
    memo_2 nvarchar(500),
    memo_3 nvarchar(500),
    memo_4 nvarchar(500),
    memo_5 nvarchar(500)
)
GO

-- The member file's extension fields (FrmMemberList: sys_var_id vip_pro_code1..10 and the caption).
create table t_rm_vip_extend (
    sys_var_id nvarchar(100),
    property_value nvarchar(100)
)

create table t_rm_vip_info (
    card_id nvarchar(100) not null,
    card_no nvarchar(100),
    card_type nvarchar(100),
    vip_name nvarchar(100),
    vip_sex nvarchar(100),
    vip_add nvarchar(100),
    vip_zip nvarchar(100),
    vip_tel nvarchar(100),
    vip_email nvarchar(100),
    vip_tax numeric(16,4),
    card_status nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    vip_start_date datetime,
    vip_end_date datetime,
    use_num int,
    birthday datetime,
    social_id nvarchar(100),
    save_amt numeric(16,4),
    residual_amt nvarchar(100),
    consum_amt numeric(16,4),
    consum_count int,
    company nvarchar(100),
    duty nvarchar(100),
    degree nvarchar(100),
    mobile nvarchar(100),
    homeplace nvarchar(100),
    reg_place nvarchar(100),
    live_place nvarchar(100),
    marriage nvarchar(100),
    salary_level nvarchar(100),
    nation nvarchar(100),
    height numeric(16,4),
    weight numeric(16,4),
    blood_type nvarchar(100),
    favor nvarchar(100),
    now_ralvibex_num numeric(16,4),
    ralvibex_num numeric(16,4),
    dec_num numeric(16,4),
    pass nvarchar(100),
    modify_date datetime,
    com_flag nvarchar(100),
    photo nvarchar(500),
    memo nvarchar(500),
    father_card nvarchar(100),
    item_amt numeric(16,4),
    branch_no nvarchar(100),
    sav_start_date datetime,
    sav_end_date datetime,
    source_card_id nvarchar(100),
    vip_add1 nvarchar(100),
    vip_add2 nvarchar(100),
    annex_property1 nvarchar(100),
    annex_property2 nvarchar(100),
    annex_property3 nvarchar(100),
    annex_property4 nvarchar(100),
    annex_property5 nvarchar(100),
    annex_property6 nvarchar(100),
    annex_property7 nvarchar(100),
    annex_property8 nvarchar(100),
    annex_property9 nvarchar(100),
    annex_property10 nvarchar(100),
    picture_type nvarchar(100),
    vip_spec_date1 datetime,
    vip_spec_date2 datetime,
    vip_spec_date3 datetime,
    bth_flag nvarchar(100),
    vip_credentials nvarchar(100),
    vip_work nvarchar(100),
    vip_intent nvarchar(100),
    pur_hobbies nvarchar(100),
    characteristics nvarchar(100),
    vip_trade nvarchar(100),
    vip_rem nvarchar(100),
    oper_id_make nvarchar(100),
    oper_date_make datetime,
    oper_date_gi datetime,
    oper_id_gi nvarchar(100),
    is_makecard nvarchar(100),
    ralvibex_flag nvarchar(100),
    saving_flag nvarchar(100),
    remain_amt numeric(16,4),
    last_remain_amt numeric(16,4),
    type_name nvarchar(100),
    sale_way nvarchar(100),
    discount numeric(16,4),
    ralvibex_amt numeric(16,4),
    sale_amt numeric(16,4),
    limit_times numeric(16,4),
    ic_type nvarchar(100),
    price_type int,
    item_flag nvarchar(100),
    update_ralvibex numeric(16,4),
    update_amt numeric(16,4),
    send_amt numeric(16,4),
    send_start_date datetime,
    send_end_date datetime,
    isalive varchar(50),
    primary key (card_id)
)
GO

create table t_rm_vip_motherhood_identity (
    card_id nvarchar(100),
    baby_sex nvarchar(100),
    baby_birthday_date datetime,
    brand1 nvarchar(100),
    brand2 nvarchar(100),
    baby_name nvarchar(100),
    baby_rem nvarchar(100),
    baby_property1 nvarchar(100),
    baby_property2 nvarchar(100),
    baby_property3 nvarchar(100),
    motherhood_identity_1 nvarchar(100),
    motherhood_identity_2 nvarchar(100),
    motherhood_identity_3 nvarchar(100),
    motherhood_identity_4 nvarchar(100),
    motherhood_identity_5 nvarchar(100),
    Yc_date datetime
)
GO

create table t_rm_vip_saveset (
    start_amt numeric(16,4),
    end_amt numeric(16,4),
    send_amt numeric(16,4),
    begin_date datetime,
    end_date datetime,
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_rm_vip_reference (
    vip_type nvarchar(100) not null,
    sys_var_id nvarchar(100) not null,
    sys_var_name nvarchar(100),
    sys_var_value nvarchar(100),
    branch_no nvarchar(100),
    oper_id nvarchar(100),
    memo nvarchar(500)
)
GO

create table t_rm_vip_set (
    vip_type nvarchar(100),
    jf_type nvarchar(100),
    vip_item_cls nvarchar(100),
    low_amt numeric(16,4),
    high_amt numeric(16,4),
    vip_amt numeric(16,4),
    vip_num int,
    memo nvarchar(500)
)
GO

create table t_rm_vip_type (
    type_id nvarchar(100) not null,
    type_name nvarchar(100),
    sale_way nvarchar(100),
    discount numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    ralvibex_flag nvarchar(100),
    ralvibex_amt numeric(16,4),
    sale_amt numeric(16,4),
    limit_times numeric(16,4),
    card_type nvarchar(100),
    ic_type nvarchar(100),
    saving_flag nvarchar(100),
    memo nvarchar(500),
    price_type int,
    item_flag nvarchar(100),
    update_ralvibex numeric(16,4),
    update_amt numeric(16,4),
    primary key (type_id)
)
GO

create table t_shd_delivery_flow (
    flow_id numeric(16,4),
    voucher_no nvarchar(100),
    supcust_no nvarchar(100),
    branch_no nvarchar(100),
    delivery_man nvarchar(100),
    delivery_date datetime,
    item_no nvarchar(100),
    del_subno_flag nvarchar(100),
    del_subno nvarchar(100),
    del_day_num numeric(16,4),
    oper_id nvarchar(100),
    oper_date datetime,
    com_flag nvarchar(100),
    delivery_flag nvarchar(100),
    del_time nvarchar(100),
    valid_price numeric(16,4),
    cost_price numeric(16,4),
    sale_oper nvarchar(100),
    sale_date datetime,
    tp_oper nvarchar(100),
    tp_date datetime,
    sale_flag nvarchar(100),
    tp_flag nvarchar(100)
)
GO

create table t_shd_sheet_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    order_qty numeric(16,4),
    real_qty numeric(16,4),
    large_qty numeric(16,4),
    sub_amt numeric(16,4),
    tax numeric(16,4),
    cost_price numeric(16,4),
    send_qty numeric(16,4),
    sale_price numeric(16,4),
    memo nvarchar(500),
    num1 numeric(16,4),
    come_num numeric(16,4),
    memo1 nvarchar(500),
    del_day_num numeric(16,4),
    del_time nvarchar(100),
    del_startdate datetime,
    del_enddate datetime,
    del_week nvarchar(100),
    del_day_one nvarchar(100),
    del_sum_num numeric(16,4),
    del_item_no numeric(16,4),
    del_flag nvarchar(100),
    del_subno_flag nvarchar(100),
    del_subno nvarchar(100),
    stop_day nvarchar(100),
    stop_date datetime,
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_shd_sheet_master (
    is_sheet_khhd nvarchar(100),
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    db_no nvarchar(100),
    voucher_no nvarchar(100),
    branch_no nvarchar(100),
    supcust_no nvarchar(100),
    pay_way nvarchar(100),
    discount numeric(16,4),
    coin_no nvarchar(100),
    paid_amt numeric(16,4),
    order_status nvarchar(100),
    approve_flag nvarchar(100),
    oper_id nvarchar(100),
    order_man nvarchar(100),
    confirm_man nvarchar(100),
    oper_date datetime,
    work_date datetime,
    valid_date datetime,
    pay_date datetime,
    trans_flag nvarchar(100),
    acct_flag nvarchar(100),
    sheet_amt numeric(16,4),
    branch_flag nvarchar(100),
    com_flag nvarchar(100),
    memo nvarchar(500),
    print_num int,
    modified_id nvarchar(100),
    modified_date datetime,
    delivery_man nvarchar(100),
    primary key (sheet_no)
)
GO

create table t_sys_columns (
    frm_id nvarchar(100) not null,
    table_id int not null,
    frm_name nvarchar(100),
    page_size int,
    def_page_size int,
    col_id nvarchar(100) not null,
    col_order nvarchar(100),
    col_name nvarchar(100),
    col_flag nvarchar(100),
    col_format nvarchar(100),
    col_defname nvarchar(100),
    col_width nvarchar(100),
    col_defwidth nvarchar(100),
    col_visible nvarchar(100),
    col_print nvarchar(100),
    col_defvisible nvarchar(100),
    oper_id nvarchar(100) not null,
    oper_date datetime,
    primary key (frm_id, table_id, oper_id, col_id)
)
GO

create table t_sys_customer (
    name nvarchar(100) not null,
    branch_no nvarchar(100),
    man nvarchar(100),
    address nvarchar(500),
    zip nvarchar(100),
    email nvarchar(100),
    tel nvarchar(100),
    fax nvarchar(100),
    acct_back nvarchar(100),
    acct_no nvarchar(100),
    tax_no nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (name)
)
GO

create table t_sys_mailmsg_info (
    flow_id numeric(16,0) identity(1,1),
    msg_from nvarchar(500),
    msg_branch nvarchar(500),
    msg_oper nvarchar(500),
    msg_subject nvarchar(500),
    msg_detail nvarchar(500),
    msg_type nvarchar(500),
    msg_flag nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime,
    com_flag nvarchar(100),
    ReadFlag_Branch nvarchar(100),
    DelFlag_Branch nvarchar(100)
)
GO

create table t_sys_menu (
    menu_id nvarchar(100) not null,
    menu_name nvarchar(100),
    menu_code nvarchar(100),
    menu_type nvarchar(100),
    open_type nvarchar(100),
    open_parameter nvarchar(100),
    branch_flag nvarchar(100),
    normal_flag nvarchar(100),
    flag1 nvarchar(100),
    flag2 nvarchar(100),
    flag3 nvarchar(100),
    memo nvarchar(500),
    net_flag nvarchar(100),
    net_menu_code nvarchar(100),
    net_open_parameter nvarchar(100),
    net_parent_mode nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (menu_id)
)
GO

create table t_sys_oper_data_grant (
    oper_id nvarchar(100) not null,
    item_no nvarchar(100) not null,
    grant_type nvarchar(100) not null,
    oper_date datetime,
    primary key (oper_id, grant_type, item_no)
)
GO

create table t_sys_data_grant (
    oper_id nvarchar(100) not null,
    item_clsno nvarchar(100) not null,
    primary key (oper_id, item_clsno)
)
GO

create table t_sys_oper_grant (
    oper_id nvarchar(100) not null,
    func_id nvarchar(100) not null,
    grant0 nvarchar(100),
    grant1 nvarchar(100),
    grant2 nvarchar(100),
    grant3 nvarchar(100),
    grant4 nvarchar(100),
    grant5 nvarchar(100),
    grant6 nvarchar(100),
    grant7 nvarchar(100),
    grant8 nvarchar(100),
    grant9 nvarchar(100),
    other nvarchar(100),
    oper_date datetime,
    primary key (oper_id, func_id)
)
GO

create table t_sys_operator (
    oper_id nvarchar(100) not null,
    oper_name nvarchar(100),
    oper_pw nvarchar(100),
    oper_status nvarchar(100),
    oper_type nvarchar(100),
    last_time datetime,
    output_rate numeric(16,4),
    branch_no nvarchar(100),
    data_grant nvarchar(100),
    confirm_pw nvarchar(100),
    cash_grant nvarchar(100),
    limit_discount numeric(16,4),
    save_discount numeric(16,4),
    contral_center nvarchar(100),
    price_grant nvarchar(100),
    group_id nvarchar(100),
    oper_flag nvarchar(100),
    charge nvarchar(100),
    area_manager nvarchar(100),
    grant_type nvarchar(100),
    oper_date datetime,
    primary key (oper_id)
)
GO

create table t_sys_operator_log (
    flow_id numeric(16,4),
    oper_date datetime,
    oper_id nvarchar(100),
    computer_name nvarchar(100),
    trans_no nvarchar(100),
    description nvarchar(100),
    memo nvarchar(500),
    branch_no nvarchar(100)
)
GO

create table t_sys_plukey (
    branch_no nvarchar(100) not null,
    item_no nvarchar(100) not null,
    item_name nvarchar(100),
    plu_key nvarchar(100),
    memo nvarchar(500),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (branch_no, item_no)
)
GO

create table t_sys_pos_display (
    flowid int,
    branch_no nvarchar(100),
    dev_name nvarchar(100) not null,
    dev_std int,
    port_type nvarchar(100),
    baudrate numeric(16,4),
    parity char(1),
    databit int,
    stopbit int,
    flag_dtr int,
    flag_rts int,
    disp_lines int,
    disp_lang nvarchar(100),
    disp_length int,
    init_cmd nvarchar(100),
    disp_cmd_10 nvarchar(100),
    disp_cmd_11 nvarchar(100),
    disp_cmd_12 nvarchar(100),
    disp_cmd_20 nvarchar(100),
    disp_cmd_21 nvarchar(100),
    disp_cmd_22 nvarchar(100),
    disp_light int,
    disp_black nvarchar(100),
    disp_price nvarchar(100),
    disp_total nvarchar(100),
    disp_paid nvarchar(100),
    disp_chge nvarchar(100),
    func_sound int,
    sound_cmd1 nvarchar(100),
    sound_cmd2 nvarchar(100),
    sound_cmd3 nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (dev_name)
)
GO

create table t_sys_pos_printer (
    flowid int,
    branch_no nvarchar(100) not null,
    dev_name nvarchar(100) not null,
    dev_std int,
    port_type nvarchar(100),
    baudrate numeric(16,4),
    parity char(1),
    databit int,
    stopbit int,
    flag_dtr int,
    flag_rts int,
    printer_hz nvarchar(100),
    printer_type int,
    printer_delay int,
    printer_init nvarchar(100),
    printer_big nvarchar(100),
    printer_cut nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (branch_no, dev_name)
)
GO

create table t_sys_pos_status (
    posid nvarchar(100),
    posdesc nvarchar(100),
    hostip nvarchar(100),
    hostname nvarchar(100),
    operdate nvarchar(100),
    amount numeric(16,4),
    orderqty numeric(16,4),
    lasttime datetime,
    lastcashier nvarchar(100),
    status nvarchar(100),
    other nvarchar(100),
    com_flag nvarchar(100)
)
GO

create table t_sys_saving_grant (
    Branch_no nvarchar(100),
    Grant_type nvarchar(100),
    Grant_amt numeric(16,4),
    Begin_date datetime,
    End_date datetime
)
GO

create table t_sys_sheet_no (
    sheet_id nvarchar(100) not null,
    trans_type nvarchar(100),
    sheet_name nvarchar(100),
    in_flag nvarchar(100),
    sheet_value numeric(16,4),
    sheet_type nvarchar(100),
    sheet_flag nvarchar(100),
    dw_code nvarchar(100),
    approve_flag nvarchar(100),
    w_code nvarchar(100),
    parm nvarchar(100),
    master_dwo nvarchar(100),
    detail_dwo nvarchar(100),
    current_temp nvarchar(100),
    default_price1 nvarchar(100),
    default_price2 nvarchar(100),
    modify_price nvarchar(100),
    up_rate numeric(16,4),
    dn_rate numeric(16,4),
    print_num int,
    change_cost nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (sheet_id)
)
GO

create table t_sys_sheet_paper_size (
    paper_name nvarchar(100),
    frm_id nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    paper_width numeric(16,4),
    paper_height numeric(16,4),
    paper_top numeric(16,4),
    paper_left numeric(16,4),
    paper_bottom numeric(16,4),
    paper_right numeric(16,4),
    memo nvarchar(500)
)
GO

create table t_sys_system (
    sys_var_id nvarchar(100) not null,
    sys_var_name nvarchar(100),
    sys_var_value nvarchar(100),
    is_changed nvarchar(100),
    sys_var_desc nvarchar(100),
    sys_ver_flag nvarchar(100),
    sys_inited nvarchar(100),
    memo nvarchar(500),
    branch_no nvarchar(100) not null,
    oper_id nvarchar(100),
    oper_date datetime,
    pos_id nvarchar(100),
    vch_file nvarchar(4000),
    primary key (branch_no, sys_var_id)
)
GO

create table t_wm_sheet_detail (
    flow_id numeric(16,4),
    sheet_no nvarchar(100),
    item_no nvarchar(100),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    order_qty numeric(16,4),
    real_qty numeric(16,4),
    large_qty numeric(16,4),
    sub_amt numeric(16,4),
    tax numeric(16,4),
    cost_price numeric(16,4),
    send_qty numeric(16,4),
    send_large_qty numeric(16,4),
    sale_price numeric(16,4),
    memo nvarchar(500),
    oper_id nvarchar(100)
)
GO

create table t_wm_sheet_master (
    supcust_name nvarchar(100),
    branch_name nvarchar(100),
    order_name nvarchar(100),
    rc_amt numeric(16,4),
    no_pay_amt numeric(16,4),
    should_amt numeric(16,4),
    already_amt numeric(16,4),
    sheet_no nvarchar(100) not null,
    trans_no nvarchar(100),
    db_no nvarchar(100),
    voucher_no nvarchar(100),
    branch_no nvarchar(100),
    supcust_no nvarchar(100),
    pay_way nvarchar(100),
    discount numeric(16,4),
    sheet_dct nvarchar(100),
    coin_no nvarchar(100),
    paid_amt numeric(16,4),
    order_status nvarchar(100),
    approve_flag nvarchar(100),
    oper_id nvarchar(100),
    oper_name nvarchar(100),
    order_man nvarchar(100),
    confirm_man nvarchar(100),
    oper_date datetime,
    work_date datetime,
    valid_date datetime,
    pay_date datetime,
    trans_flag nvarchar(100),
    acct_flag nvarchar(100),
    sheet_amt numeric(16,4),
    branch_flag nvarchar(100),
    com_flag nvarchar(100),
    memo nvarchar(500),
    print_num int,
    modified_id nvarchar(100),
    modified_date datetime,
    sale_way nvarchar(100),
    total_money numeric(16,4),
    primary key (sheet_no)
)
GO

create table t_bd_appitem_info (
    item_no nvarchar(100) not null,
    branch_no nvarchar(100),
    item_name nvarchar(100),
    item_subname nvarchar(100),
    item_clsno nvarchar(100),
    item_brand nvarchar(100),
    item_brandname nvarchar(100),
    unit_no nvarchar(100),
    item_size nvarchar(100),
    build_date datetime,
    modify_date datetime,
    stop_date datetime,
    item_supcust nvarchar(100),
    pur_unit nvarchar(100),
    item_rem nvarchar(100),
    return_rate numeric(16,4),
    update_date nvarchar(100),
    pro_code1 nvarchar(100),
    pro_code2 nvarchar(100),
    pro_code3 nvarchar(100),
    pro_code4 nvarchar(100),
    pro_code5 nvarchar(100),
    pro_code6 nvarchar(100),
    item_picture nvarchar(100),
    product_area nvarchar(100),
    measure_flag nvarchar(100),
    item_sup_flag nvarchar(100),
    sup_rate numeric(16,4),
    picture_type nvarchar(100),
    base_price1 numeric(16,4),
    base_price2 numeric(16,4),
    base_price3 numeric(16,4),
    base_price4 numeric(16,4),
    base_price5 numeric(16,4),
    base_price6 numeric(16,4),
    base_price7 numeric(16,4),
    base_price8 numeric(16,4),
    vip_ralvibex_flag nvarchar(100),
    vip_ralvibex_num numeric(16,4),
    memo nvarchar(500),
    item_subno nvarchar(100),
    combine_sta nvarchar(100),
    status nvarchar(100),
    display_flag nvarchar(100),
    po_cycle numeric(16,4),
    so_cycle numeric(16,4),
    automin_flag nvarchar(100),
    en_dis nvarchar(100),
    change_price nvarchar(100),
    purchase_tax numeric(16,4),
    sale_tax numeric(16,4),
    purchase_spec numeric(16,4),
    shipment_spec numeric(16,4),
    main_supcust nvarchar(100),
    item_stock nvarchar(100),
    fresh_sque nvarchar(100),
    abc nvarchar(100),
    branch_price nvarchar(100),
    dpfm_type nvarchar(100),
    sale_flag nvarchar(100),
    valid_days numeric(16,4),
    item_com nvarchar(100),
    en_gift nvarchar(100),
    com_flag nvarchar(100),
    scheme_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    vip_price numeric(16,4),
    sale_min_price numeric(16,4),
    price numeric(16,4),
    base_price numeric(16,4),
    sale_price numeric(16,4),
    print_1 nvarchar(100),
    print_2 nvarchar(100),
    print_3 nvarchar(100),
    print_4 nvarchar(100),
    promote_flag nvarchar(100),
    modify_oper_id nvarchar(100),
    new_oper_id nvarchar(100),
    oper_id nvarchar(100),
    oper_date datetime,
    primary key (item_no)
)
GO

-- Tables only the SQL of 028-031 names (columns as the statements use them)


create table t_bd_auto_subno (
    item_clsno nvarchar(100),
    auto_num numeric(16,4),
    num1 numeric(16,4)
)
GO

create table t_bd_place_info (
    place_name nvarchar(100),
    place_no nvarchar(100)
)
GO

create table t_bd_place_item_info (
    place_no nvarchar(100),
    item_no nvarchar(100),
    branch_no nvarchar(100)
)
GO

create table t_da_jxc_daysum (
    so_amt numeric(16,4),
    cost_price numeric(16,4),
    branch_no nvarchar(100),
    item_no nvarchar(100),
    oper_date datetime,
    so_qty numeric(16,4),
    avg_cost_amt numeric(16,4),
    pos_ret_qty numeric(16,4),
    pos_qty numeric(16,4),
    pos_send_qty numeric(16,4),
    avg_profit_amt numeric(16,4),
    pi_qty numeric(16,4),
    pos_amt numeric(16,4),
    pi_amt numeric(16,4),
    pos_ret_amt numeric(16,4)
)
GO

create table t_da_saleman_daysum (
    branch_no nvarchar(100),
    sale_id numeric(16,4),
    item_no nvarchar(100),
    oper_date datetime,
    pos_amt numeric(16,4),
    pos_ret_amt numeric(16,4),
    pos_qty numeric(16,4),
    pos_ret_qty numeric(16,4),
    pos_send_qty numeric(16,4),
    sale_rate numeric(16,4),
    sale_price numeric(16,4),
    return_rate numeric(16,4),
    cost_price numeric(16,4)
)
GO

-- A salesperson's day sums by item with their commissions (营业员项目充值提成 reports).
create table t_saleman_item_daysum (
    branch_no varchar(50),
    oper_date datetime,
    sale_id varchar(50),
    sale_name nvarchar(100),
    up_sale_id varchar(50),
    item_no varchar(50),
    real_qty numeric(16,4),
    real_amt numeric(16,4),
    sale_rate_amt numeric(16,4),
    brand_rate_amt numeric(16,4),
    clss_rate_amt numeric(16,4),
    return_rate_amt numeric(16,4),
    sale_duty varchar(50),
    sale_duty_rate numeric(16,4)
)
GO

create table t_da_saleman_deduct_flow (
    branch_no nvarchar(100),
    sale_man nvarchar(100),
    item_no nvarchar(100),
    deduct_amt numeric(16,4),
    oper_date datetime
)
GO

create table t_im_branch_stock (
    stock_qty numeric(16,4),
    branch_no nvarchar(100),
    avg_cost numeric(16,4),
    item_no nvarchar(100),
    sup_name nvarchar(100),
    supcust_no nvarchar(100)
)
GO

create table t_im_check_renbenor (
    branch_no nvarchar(100),
    item_no nvarchar(100),
    sheet_no nvarchar(100),
    stock_qty numeric(16,4),
    cost_price numeric(16,4)
)
GO

create table t_im_flow (
    real_qty numeric(16,4),
    price numeric(16,4),
    branch_no nvarchar(100),
    trans_no nvarchar(100),
    item_no nvarchar(100),
    sale_price numeric(16,4),
    oper_date datetime,
    db_no nvarchar(100),
    cost_price numeric(16,4),
    sheet_amt numeric(16,4),
    voucher_no nvarchar(100),
    oper_id nvarchar(100),
    approve_flag nvarchar(100),
    work_date datetime,
    supcust_no nvarchar(100)
)
GO

create table t_im_stock_target (
    max_qty numeric(16,4),
    min_qty numeric(16,4),
    item_no nvarchar(100),
    branch_no nvarchar(100)
)
GO

create table t_rm_balance (
    weighing nvarchar(100),
    item_no nvarchar(100),
    flow nvarchar(100),
    id numeric(16,4),
    partno nvarchar(100),
    usedate datetime,
    bartype nvarchar(100),
    unit nvarchar(100),
    tare nvarchar(100),
    packtype nvarchar(100),
    packweight nvarchar(100),
    packerror nvarchar(100),
    other1 nvarchar(100),
    other2 nvarchar(100),
    other3 nvarchar(100),
    other4 nvarchar(100),
    account numeric(16,4),
    other5 nvarchar(100),
    other6 nvarchar(100),
    other7 nvarchar(100),
    other8 nvarchar(100)
)
GO

create table t_rm_daysum (
    branch_no nvarchar(100),
    sale_amt numeric(16,4),
    ret_amt numeric(16,4),
    sale_qty numeric(16,4),
    oper_date datetime,
    item_no nvarchar(100),
    ret_qty numeric(16,4),
    giv_qty numeric(16,4),
    giv_amt numeric(16,4),
    sale_man nvarchar(100),
    returns nvarchar(100),
    sale_money numeric(16,4),
    flow_no nvarchar(100),
    sell_way nvarchar(100)
)
GO

create table t_rm_last_sheet (
    sheet_no nvarchar(100),
    amt numeric(16,4),
    chgamt numeric(16,4),
    preamt numeric(16,4),
    qty numeric(16,4)
)
GO

create table t_rm_plan_branch (
    plan_no nvarchar(100),
    branch_no nvarchar(100)
)
GO

create table t_rm_plan_detail (
    plan_no nvarchar(100),
    rule_para nvarchar(100),
    rule_val nvarchar(100),
    row_id numeric(16,4)
)
GO

create table t_rm_plan_flow (
    end_date datetime,
    begin_date datetime,
    item_no nvarchar(100),
    rule_no nvarchar(100),
    plan_no nvarchar(100),
    id numeric(16,4),
    amt numeric(16,4),
    sale_price numeric(16,4),
    ex_amt numeric(16,4),
    price numeric(16,4),
    begin_time datetime,
    end_time datetime,
    group_no nvarchar(100),
    rate numeric(16,4),
    item_clsno nvarchar(100),
    item_brandno nvarchar(100),
    plan_name nvarchar(100),
    plan_desc nvarchar(100),
    week nvarchar(100),
    branch_no nvarchar(100),
    limit_vip nvarchar(100),
    type_id nvarchar(100),
    [limit] numeric(16,4)
)
GO

create table t_rm_plan_rule (
    rule_no nvarchar(100),
    range_flag nvarchar(100),
    rule_describe nvarchar(100),
    plu_flag nvarchar(100)
)
GO

create table t_rm_pos_account (
    cashier_id nvarchar(100),
    branch_no nvarchar(100),
    oper_date datetime,
    pos_no nvarchar(100),
    start_time datetime,
    end_time datetime,
    sale_amt numeric(16,4),
    hand_amt numeric(16,4),
    com_flag nvarchar(100)
)
GO

create table t_rm_protion_flow (
    branch_no nvarchar(100),
    item_no nvarchar(100),
    special_type nvarchar(100),
    oper_date datetime,
    pro_des nvarchar(100),
    send_money numeric(16,4),
    give_type nvarchar(100),
    flow_no nvarchar(100),
    sheet_no nvarchar(100),
    oper_id nvarchar(100),
    sale_qty numeric(16,4),
    source_price numeric(16,4),
    sale_price numeric(16,4),
    vip_flag nvarchar(100),
    dec_rate numeric(16,4),
    card_id nvarchar(100),
    card_no nvarchar(100),
    com_flag nvarchar(100),
    com_no nvarchar(100),
    pro_id numeric(16,4)
)
GO

create table t_rm_saleman_detail (
    sale_id numeric(16,4),
    code_name nvarchar(100),
    type_no nvarchar(100),
    code_id numeric(16,4),
    nibs_id numeric(16,4)
)
GO

create table t_rm_tend_add_detail (
    card_id nvarchar(100),
    branch_no nvarchar(100),
    oper_date datetime,
    item_no nvarchar(100),
    remain_qty numeric(16,4),
    real_qty numeric(16,4),
    oper_id nvarchar(100),
    card_no nvarchar(100),
    flow_no nvarchar(100)
)
GO

create table t_rm_tend_consume_detail (
    branch_no nvarchar(100),
    card_id nvarchar(100),
    sale_man nvarchar(100),
    oper_date datetime,
    real_qty numeric(16,4),
    oper_id nvarchar(100),
    flow_no nvarchar(100),
    card_no nvarchar(100),
    remain_amt numeric(16,4),
    remain_qty numeric(16,4),
    sale_price numeric(16,4),
    item_no nvarchar(100),
    com_flag nvarchar(100)
)
GO

create table t_rm_tend_vip_conver_detail (
    sheet_no nvarchar(100),
    flow_id int,
    item_no nvarchar(100),
    old_qty numeric(16,4),
    real_qty numeric(16,4),
    sale_price numeric(16,4),
    old_amt numeric(16,4),
    num1 numeric(16,4),
    begin_date datetime,
    real_operdate datetime,
    comments nvarchar(100)
)
GO

create table t_rm_tend_vip_detail (
    item_no nvarchar(100),
    limit_qty numeric(16,4),
    real_qty numeric(16,4),
    sale_id numeric(16,4),
    sale_qnty nvarchar(100),
    card_id nvarchar(100),
    card_no nvarchar(100),
    limit_amt numeric(16,4),
    pref_amt numeric(16,4),
    source_price numeric(16,4)
)
GO

create table t_rm_vip_good_flow (
    branch_no nvarchar(100),
    card_id nvarchar(100),
    item_no nvarchar(100),
    oper_date datetime,
    vip_no nvarchar(100),
    item_num numeric(16,4),
    oper_id nvarchar(100),
    vip_num numeric(16,4),
    memo nvarchar(500),
    com_flag nvarchar(100),
    flow_no nvarchar(100),
    vg_no nvarchar(100),
    vg_num numeric(16,4),
    vg_vip_num numeric(16,4)
)
GO

create table t_rm_vip_itemlist (
    item_no nvarchar(100),
    card_id nvarchar(100),
    draw_flag nvarchar(100),
    begin_date datetime,
    end_date datetime
)
GO

create table t_rm_vip_jf (
    sheet_no nvarchar(100),
    branch_no nvarchar(100),
    trans_no nvarchar(100),
    vip_type nvarchar(100),
    item_no nvarchar(100),
    price_type numeric(16,4),
    new_price numeric(16,4),
    week nvarchar(100),
    valid_date datetime,
    end_date datetime,
    oper_id nvarchar(100),
    oper_date datetime
)
GO

create table t_rm_vip_savelist (
    branch_no nvarchar(100),
    oper_type nvarchar(100),
    card_id nvarchar(100),
    ope_date datetime,
    consum_amt numeric(16,4),
    real_amt numeric(16,4),
    payway nvarchar(100),
    oper_id nvarchar(100),
    oper_des nvarchar(100),
    memo nvarchar(500),
    flow_no nvarchar(100),
    card_type nvarchar(100),
    flow_id numeric(16,4),
    ralvibex_num numeric(16,4),
    new_cardno nvarchar(100),
    com_flag nvarchar(100),
    card_no nvarchar(100),
    residue_amt numeric(16,4),
    pre_amt numeric(16,4)
)
GO

-- Stored-value gifts head office grants a member, returned at the till as 储值赠送 (pay way SAC:
-- SqlDal.TillServer GetSacMoney lists those of the card not yet returned, UpdateSacFlow marks them).
create table t_rm_vip_sac_flow (
    flow_id numeric(16,4),
    card_id nvarchar(100),
    ralvibex_num numeric(16,4),
    begin_date datetime,
    end_date datetime,
    ex_flag nvarchar(100),
    re_amt numeric(16,4)
)
GO

create table t_shd_recpay_flow_detail (
    pay_date datetime,
    supcust_no nvarchar(100),
    branch_no nvarchar(100),
    oper_id nvarchar(100),
    voucher_no nvarchar(100),
    already_amt numeric(16,4),
    pay_way nvarchar(100),
    ather_amt_f numeric(16,4)
)
GO

create table t_shd_sheet_detail_detail (
    oper_date datetime,
    supcust_no nvarchar(100),
    branch_no nvarchar(100),
    oper_id nvarchar(100),
    voucher_no nvarchar(100),
    stop_day nvarchar(100),
    stop_date datetime,
    memo nvarchar(500)
)
GO

create table t_sys_printer_head (
    cashier_name nvarchar(100),
    sale_man nvarchar(100),
    sale_name nvarchar(100),
    branch_no nvarchar(100),
    branch_name nvarchar(100),
    store_no nvarchar(100),
    store_name nvarchar(100),
    cashier_no nvarchar(100),
    flow_no nvarchar(100),
    oper_date datetime,
    headflagstr nvarchar(100),
    rdmno nvarchar(100)
)
GO

create table t_sys_printer_pay (
    total_amt numeric(16,4),
    dis_amt numeric(16,4),
    source_amt numeric(16,4),
    total_qty numeric(16,4),
    pos_sale_way nvarchar(100),
    vip_card_no nvarchar(100),
    vip_sale nvarchar(100),
    vip_address nvarchar(500),
    vip_name nvarchar(100)
)
GO

create table t_sys_sheetno_flow (
    sheet_id nvarchar(100),
    branch_no nvarchar(100),
    sheet_value int,
    temp_value int,
    last_time datetime
)
GO

create table t_sys_updown_rdlfile (
    oper_id nvarchar(100),
    file_customername nvarchar(100),
    file_sourcecontent nvarchar(500),
    file_basename nvarchar(100),
    file_name nvarchar(100),
    file_memo nvarchar(500),
    upload_date datetime,
    modi_id numeric(16,4)
)
GO

-- Price adjustment sheets (PX) that are approved and due take effect: their new purchase,
-- wholesale, retail, delivery and member prices become the branch's prices (FrmBackground runs it
-- at start through GCommonDal.RefreshPrice); each sheet takes effect once (valid_flag 1).
create procedure pr_pc_price_flow_effect
as
insert into t_pc_branch_price (branch_no, item_no, price, base_price, sale_price, scheme_price, vip_price, sale_flag)
    select distinct m.branch_no, d.item_no, 0, 0, 0, 0, 0, '1'
    from t_pc_price_flow_master m, t_pc_price_flow_detail d
    where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate()
      and not exists (select 1 from t_pc_branch_price p where p.branch_no = m.branch_no and p.item_no = d.item_no)
update t_pc_branch_price set
    price = (select top 1 d.new_price from t_pc_price_flow_master m, t_pc_price_flow_detail d where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate() and m.branch_no = t_pc_branch_price.branch_no and d.item_no = t_pc_branch_price.item_no order by m.valid_date desc),
    base_price = (select top 1 d.new_price2 from t_pc_price_flow_master m, t_pc_price_flow_detail d where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate() and m.branch_no = t_pc_branch_price.branch_no and d.item_no = t_pc_branch_price.item_no order by m.valid_date desc),
    sale_price = (select top 1 d.new_price3 from t_pc_price_flow_master m, t_pc_price_flow_detail d where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate() and m.branch_no = t_pc_branch_price.branch_no and d.item_no = t_pc_branch_price.item_no order by m.valid_date desc),
    scheme_price = (select top 1 d.new_price4 from t_pc_price_flow_master m, t_pc_price_flow_detail d where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate() and m.branch_no = t_pc_branch_price.branch_no and d.item_no = t_pc_branch_price.item_no order by m.valid_date desc),
    vip_price = (select top 1 d.new_vip1 from t_pc_price_flow_master m, t_pc_price_flow_detail d where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate() and m.branch_no = t_pc_branch_price.branch_no and d.item_no = t_pc_branch_price.item_no order by m.valid_date desc)
where exists (select 1 from t_pc_price_flow_master m, t_pc_price_flow_detail d where d.sheet_no = m.sheet_no and m.trans_no = 'PX' and m.approve_flag = '1' and isnull(m.valid_flag, '0') <> '1' and m.valid_date <= getdate() and m.branch_no = t_pc_branch_price.branch_no and d.item_no = t_pc_branch_price.item_no)
update t_pc_price_flow_master set valid_flag = '1'
where trans_no = 'PX' and approve_flag = '1' and isnull(valid_flag, '0') <> '1' and valid_date <= getdate()
GO

-- The till's re-upload (数据重传, POS/Transfer/FrmReTransfer) sends each line of its day files
-- RenbenorData/saleflow, payflow and acclist*.txt to these, one parameter a column of the file;
-- a line already on the server is skipped (a sale line hands its flow_no back in @outParam).
create procedure p_saleflow_upload @flow_no varchar(20), @flow_id numeric(16,4), @branch_no varchar(6), @item_no varchar(20), @source_price numeric(16,4),
    @sale_price numeric(16,4), @cost_price numeric(16,4), @sale_qnty numeric(16,4), @sale_money numeric(16,4), @sell_way varchar(1), @oper_id varchar(6),
    @sale_man varchar(6), @oper_date datetime, @shift_no numeric(16,4), @spec_flag varchar(10), @pref_amt numeric(16,4), @in_price numeric(16,4),
    @ralvibex_num numeric(16,4), @dec_rate numeric(16,4), @card_id varchar(20), @card_no varchar(20), @pro_id int, @clss_rate numeric(16,4),
    @Brand_rate numeric(16,4), @sale_rate numeric(16,4), @sale_duty_rate numeric(16,4), @plan_no varchar(20), @series_no varchar(200), @gift_msg varchar(200),
    @outParam varchar(20) = '' output
as
    if exists (select 1 from t_rm_saleflow where flow_no = @flow_no and flow_id = @flow_id)
    begin
        set @outParam = @flow_no
        return
    end
    insert into t_rm_saleflow (flow_no, flow_id, branch_no, item_no, source_price, sale_price, cost_price, sale_qnty, sale_money, sell_way, oper_id, sale_man,
        oper_date, shift_no, spec_flag, pref_amt, in_price, ralvibex_num, dec_rate, card_id, card_no, pro_id, clss_rate, Brand_rate, sale_rate, sale_duty_rate, plan_no, serials_no, Gift_Msg, com_flag)
    values (@flow_no, @flow_id, @branch_no, @item_no, @source_price, @sale_price, @cost_price, @sale_qnty, @sale_money, @sell_way, @oper_id, @sale_man,
        @oper_date, @shift_no, @spec_flag, @pref_amt, @in_price, @ralvibex_num, @dec_rate, @card_id, @card_no, @pro_id, @clss_rate, @Brand_rate, @sale_rate, @sale_duty_rate, @plan_no, @series_no, @gift_msg, '1')
    set @outParam = ''
GO

create procedure p_payflow_upload @flow_no varchar(20), @flow_id numeric(16,4), @sale_amount numeric(16,4), @branch_no varchar(6), @pay_way varchar(3),
    @sell_way varchar(1), @card_no varchar(20), @card_id varchar(20), @vip_no varchar(20), @coin_no varchar(3), @coin_rate numeric(16,4), @pay_amount numeric(16,4),
    @oper_date datetime, @oper_id varchar(4), @sale_man varchar(4), @cashier_no varchar(4), @memo varchar(40), @voucher_no varchar(18), @shift_no numeric(16,4), @rdm_no varchar(30)
as
    if not exists (select 1 from t_rm_payflow where flow_no = @flow_no and flow_id = @flow_id)
        insert into t_rm_payflow (flow_no, flow_id, sale_amount, branch_no, pay_way, sell_way, card_no, card_id, vip_no, coin_no, coin_rate, pay_amount,
            oper_date, oper_id, sale_man, cashier_no, memo, voucher_no, shift_no, RandomNo, com_flag)
        values (@flow_no, @flow_id, @sale_amount, @branch_no, @pay_way, @sell_way, @card_no, @card_id, @vip_no, @coin_no, @coin_rate, @pay_amount,
            @oper_date, @oper_id, @sale_man, @cashier_no, @memo, @voucher_no, @shift_no, @rdm_no, '1')
GO

create procedure p_acclist_upload @flow_no varchar(20), @card_id varchar(20), @card_no varchar(20), @card_type varchar(2), @branch_no varchar(6),
    @oper_type varchar(1), @oper_id varchar(4), @ope_date datetime, @consume_amt numeric(16,4), @ralvibex_num numeric(16,4), @oper_des varchar(18), @memo varchar(200)
as
    if not exists (select 1 from t_rm_vip_acclist where flow_no = @flow_no and card_id = @card_id and oper_type = @oper_type)
        insert into t_rm_vip_acclist (flow_no, card_id, card_no, card_type, branch_no, oper_type, oper_id, ope_date, consum_amt, ralvibex_num, oper_des, memo, com_flag)
        values (@flow_no, @card_id, @card_no, @card_type, @branch_no, @oper_type, @oper_id, @ope_date, @consume_amt, @ralvibex_num, @oper_des, @memo, '1')
GO

-- A stored-value payment whose sale was never saved: the till's next start finds the card's
-- t_rm_vip_savelist row under the flow number it is about to use (IsExistStorPay) and hands back
-- the balance before that payment (encrypted ×10000, as residual_amt is kept); the flow's rows of
-- the card go, so the money is given back once.
create procedure Pr_Delete_StorPay @flow_no varchar(20), @residuamt varchar(100), @card_id varchar(20)
as
    update t_rm_vip_info set residual_amt = @residuamt where card_id = @card_id
    delete from t_rm_vip_savelist where flow_no = @flow_no and card_id = @card_id
GO

-- 收银日报 (4109 收银对账, RptQueryDal.GetMivotorPay): the payments of the date range per store and
-- cashier, a column a payment kind (the codes of 日点算表, GetMivotorDayPay); 合计 leaves 挂账 out.
create procedure p_cashier_daysum_report @adt_from datetime, @adt_to datetime, @as_operid varchar(20), @as_branchNO varchar(20)
as
select c.*, b.branch_name, oper_signe = '',
    sale_sum = c.sale_cash_rmb + c.sale_cash_hkd + c.sale_cash_usd + c.sale_bill_rmb + c.sale_card_bank + c.sale_card_sav + c.sale_card_shp + c.sale_card_VIP + c.other_payway + c.trade_cash_ord + c.sale_gzh + c.sale_chg + c.give_cash_rmb,
    sale_sumNotChG = c.sale_cash_rmb + c.sale_cash_hkd + c.sale_cash_usd + c.sale_bill_rmb + c.sale_card_bank + c.sale_card_sav + c.sale_card_shp + c.sale_card_VIP + c.other_payway + c.trade_cash_ord + c.sale_gzh
from (
    select a.branch_no, a.oper_id, oper_name = (select max(o.oper_name) from t_sys_operator o where o.oper_id = a.oper_id),
        sale_cash_rmb = sum(case when a.pay_way = 'RMB' then isnull(a.pay_amount, 0) else 0 end),
        sale_cash_hkd = sum(case when a.pay_way = 'HKD' then isnull(a.pay_amount, 0) else 0 end),
        sale_cash_usd = sum(case when a.pay_way = 'USD' then isnull(a.pay_amount, 0) else 0 end),
        sale_bill_rmb = sum(case when a.pay_way = 'CHQ' then isnull(a.pay_amount, 0) else 0 end),
        sale_card_bank = sum(case when a.pay_way = 'CRD' then isnull(a.pay_amount, 0) else 0 end),
        sale_card_sav = sum(case when a.pay_way = 'SAV' then isnull(a.pay_amount, 0) else 0 end),
        sale_card_shp = sum(case when a.pay_way = 'SHP' then isnull(a.pay_amount, 0) else 0 end),
        sale_card_VIP = sum(case when a.pay_way = 'VIP' then isnull(a.pay_amount, 0) else 0 end),
        trade_cash_gz = sum(case when a.pay_way = 'GZH' then isnull(a.pay_amount, 0) else 0 end),
        trade_cash_djf = sum(case when a.pay_way = 'DJF' then isnull(a.pay_amount, 0) else 0 end),
        give_cash_rmb = sum(case when a.pay_way = 'GIF' then isnull(a.pay_amount, 0) else 0 end),
        sale_chg = sum(case when a.pay_way = 'CHG' then isnull(a.pay_amount, 0) else 0 end),
        other_payway = sum(case when a.pay_way not in ('ORD', 'CHG', 'RMB', 'HKD', 'USD', 'CHQ', 'CRD', 'VIP', 'SAV', 'SAX', 'SHP', 'GZH', 'GIF', 'DJF') then isnull(a.pay_amount, 0) else 0 end),
        trade_cash_ord = sum(case when isnull(a.memo, '') in ('订金', '退订金') then isnull(a.pay_amount, 0) else 0 end),
        sale_gzh = sum(case when isnull(a.memo, '') = '挂账回款' then isnull(a.pay_amount, 0) else 0 end)
    from t_rm_payflow a
    where a.oper_date between @adt_from and @adt_to and a.oper_id like @as_operid and a.branch_no like @as_branchNO
    group by a.branch_no, a.oper_id) c
left join t_bd_branch_info b on b.branch_no = c.branch_no

GO

-- Head office's store areas (report conditions name a store or an area).
create table t_bd_branch_area (
    branch_clsname nvarchar(100),
    branch_clsno varchar(50)
)
go

-- The names the reports look up by code (RptQueryDal: branches, operators, item classes and brands).
create function dbo.fn_get_branch_name(@branch_no varchar(20)) returns nvarchar(100)
as
begin
    return (select branch_name from t_bd_branch_info where branch_no = @branch_no)
end
go
create function dbo.fn_get_oper_name(@oper_id varchar(20)) returns nvarchar(100)
as
begin
    return (select oper_name from t_sys_operator where oper_id = @oper_id)
end
go
create function dbo.fn_get_cls_name(@item_clsno varchar(20)) returns nvarchar(100)
as
begin
    return (select item_clsname from t_bd_item_cls where item_clsno = @item_clsno)
end
go
create function dbo.fn_get_brand_name(@item_brandno varchar(20)) returns nvarchar(100)
as
begin
    return (select item_brandname from t_bd_item_brand where item_brandno = @item_brandno)
end
go
-- An item's purchase price at a branch, else its file's (库存商品汇总; GCommonDal.GetValidPrice).
create function dbo.fn_get_valid_price(@item_no varchar(20), @supcust_no varchar(20), @branch_no varchar(20)) returns numeric(16,4)
as
begin
    return isnull((select price from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no), (select price from t_bd_item_info where item_no = @item_no))
end
go
-- An item's price of one name (price, base_price, sale_price, scheme_price, vip_price..vip_price5
-- or sale_flag) at a branch, else its file's (the till's 查询 and 助记码, SqlDal GetItemQureyData).
create function dbo.fn_get_branch_price(@item_no varchar(20), @price_name varchar(20), @branch_no varchar(20)) returns numeric(16,4)
as
begin
    declare @price numeric(16,4)
    select @price = case @price_name when 'price' then price when 'base_price' then base_price when 'sale_price' then sale_price
        when 'scheme_price' then scheme_price when 'vip_price' then vip_price when 'vip_price2' then vip_price2 when 'vip_price3' then vip_price3
        when 'vip_price4' then vip_price4 when 'vip_price5' then vip_price5 when 'sale_flag' then sale_flag end
    from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no
    if @price is null
        select @price = case @price_name when 'price' then price when 'base_price' then base_price when 'sale_price' then sale_price
            when 'scheme_price' then scheme_price when 'vip_price' then vip_price when 'vip_price2' then vip_price2 when 'vip_price3' then vip_price3
            when 'vip_price4' then vip_price4 when 'vip_price5' then vip_price5 when 'sale_flag' then sale_flag end
        from t_bd_item_info where item_no = @item_no
    return @price
end
go
-- The online till's item (POS ItemBll.GetItemInfo through SqlDal.GetItemInfoByProc): the item of
-- that code, else of that barcode, with the branch's prices over the item's (the till refuses a
-- stopped item or a raw material itself); ShowColorSize 1 names its colour and size.
create procedure pr_get_item_info @item_no varchar(20), @branch_no varchar(20), @ShowColorSize varchar(1) = '0'
as
    if not exists (select 1 from t_bd_item_info where item_no = @item_no)
        select @item_no = item_no from t_bd_item_barcode where item_barcode = @item_no
    select i.item_no, i.item_subno, i.item_name, i.item_subname, i.item_clsno, i.item_brand, i.item_rem, i.en_gift, i.sale_min_price,
        isnull(p.price, i.price) as price, isnull(p.sale_price, i.sale_price) as sale_price, isnull(p.vip_price, i.vip_price) as vip_price,
        isnull(p.vip_price2, i.vip_price2) as vip_price2, isnull(p.vip_price3, i.vip_price3) as vip_price3, isnull(p.vip_price4, i.vip_price4) as vip_price4,
        isnull(p.vip_price5, i.vip_price5) as vip_price5, i.measure_flag, i.combine_sta, i.status, isnull(p.sale_flag, i.sale_flag) as sale_flag,
        i.item_stock, i.en_dis, i.change_price, (case when i.sale_type = '1' then 'Y' else 'N' end) as promote_flag, i.dpfm_type, i.return_rate,
        isnull(c.return_rate, 0) as clss_rate, isnull(b.return_rate, 0) as Brand_rate, i.vip_ralvibex_flag, isnull(i.vip_ralvibex_num, 0) as vip_ralvibex_num,
        isnull(p.price, i.price) as cost_price, i.sup_rate, i.unit_no, isnull(i.item_size, '') as item_size, i.print_1, i.print_2, i.print_3, i.print_4, i.item_picture,
        (case when @ShowColorSize = '1' then isnull(color.code_name, i.pro_code1) else i.pro_code1 end) as pro_code1,
        (case when @ShowColorSize = '1' then isnull(size.code_name, i.pro_code2) else i.pro_code2 end) as pro_code2
    from t_bd_item_info i left join t_bd_item_cls c on c.item_clsno = i.item_clsno
        left join t_bd_item_brand b on b.item_brandno = i.item_brand
        left join t_pc_branch_price p on p.item_no = i.item_no and p.branch_no = @branch_no
        left join t_bd_base_code color on color.code_id = i.pro_code1 and color.type_no = 'S1'
        left join t_bd_base_code size on size.code_id = i.pro_code2 and size.type_no = 'S2'
    where i.item_no = @item_no
go
-- 促销历史查询's plan (FrmPromotePlan, RptQueryDal.GetSendGift): the gifts of the plan's rule line
-- @rowId, each an item (rule_para BARCODEn, rule_val its code) and its quantity (Rn).
create procedure pr_get_plan_detail @plan_no varchar(20), @rowId int
as
    select i.item_no, i.item_name, i.unit_no, convert(numeric(16,4), q.rule_val) as sale_qty, i.sale_price, i.price, i.item_size
    from t_rm_plan_detail g inner join t_bd_item_info i on i.item_no = g.rule_val
        left join t_rm_plan_detail q on q.plan_no = g.plan_no and q.row_id = g.row_id and q.rule_para = 'R' + substring(g.rule_para, 8, 10)
    where g.plan_no = @plan_no and g.row_id = @rowId and g.rule_para like 'BARCODE%'
    order by g.rule_para
go

-- The new store: head office 000, store 001 and its stock 001001 (FrmRegister offers 001).
insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status, display_flag, branch_clsno) values ('000', N'总部', '0', '0', '0', '1', '')
insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status, display_flag, branch_clsno) values ('001', N'一号店', '0', '1', '0', '1', '')
insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status, display_flag, branch_clsno) values ('001001', N'一号店仓库', '3', '3', '0', '1', '')
-- The customer (the licensed company) whose name, address and phone the program shows.
insert into t_sys_customer (name, branch_no, address, tel) values (N'烘焙店', '000', '', '')
-- The system parameters FrmBackground and FrmRegister read (GetSysParm falls back to its default for the others).
insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('000', 'product_flag', N'产品标识', '1')
insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('000', 'sys_version_no', N'系统版本', '0')
-- Cash, the payment every store takes (recharge and the till list t_bd_payment_info's pay_flag 0 rows).
insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate) values ('RMB', '0', N'人民币', 1)
-- The member card type that new members name until head office sends its own (会员维护 lists the types).
insert into t_rm_vip_type (type_id, type_name, sale_way, discount, oper_id, oper_date, saving_flag, ralvibex_flag) values ('01', N'储值卡', '1', 1, '1001', getdate(), '1', '1')
-- The till's keys for every store (branch 000; the till downloads them): the sale keys and the
-- names the till's 其他 list calls them by.
insert into t_rm_function (branch_no, func_id, func_name, func_udname, pos_key) values ('000', 'plu', N'PLU', N'PLU', 'enter'), ('000', 'can', N'删除', N'删除', 'u'), ('000', 'num', N'数量', N'数量', '*'), ('000', 'prc', N'单价', N'单价', 'w'), ('000', 'dct', N'折扣', N'折扣', 'o'), ('000', 'dou', N'营业员', N'营业员', 'l'), ('000', 'vip', N'会员', N'会员', 'm'), ('000', 'gdj', N'挂单', N'挂单', 'p'), ('000', 'ret', N'退货', N'退货', 'a'), ('000', 'ord', N'订货', N'订货', 'z'), ('000', 'hhj', N'换货', N'换货', 'h'), ('000', 'giv', N'赠送', N'赠送', 's'), ('000', 'wgt', N'重量', N'重量', '/'), ('000', 'prilevo', N'非交易收入', N'非交易收入', 't'), ('000', 'djf', N'订金返还', N'订金返还', 'k'), ('000', 'dsh', N'订金收取', N'订金收取', 'd'), ('000', 'gsh', N'挂账回款', N'挂账回款', 'g'), ('000', 'key', N'切换键盘', N'切换键盘', 'q'), ('000', 'opd', N'开钱箱', N'开钱箱', 'x'), ('000', 'tot', N'结算', N'结算', '+')
-- The first operator: code 1001, password 1001 (kept in the form FrmLogin decodes with SIEncrypt).
insert into t_sys_operator (oper_id, oper_name, oper_pw, oper_status, oper_type, branch_no, data_grant, price_grant, charge, area_manager, grant_type, limit_discount, save_discount)
    values ('1001', N'系统管理员', '30.-', N'正常', '1', N'全部', '0', '1111111111', '1', '0', '0', 0, 1)
-- The back office's menu (FrmMainEx: net_flag 1; net_menu_code a form of Modules, "frmsheet" with
-- TransNo=<sheet> for a sheet list, "FrmRpts" with RptNo=<group> for a report tree; open_type S in a tab;
-- net_parent_mode the module whose page lists it).
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('B101', N'商品档案', '1', 'FrmItemList', 'S', '', 'B000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5104', N'客户档案', '1', 'FrmWsmCustomer', 'S', '', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5105', N'批发团购销售单', '1', 'frmsheet', 'S', 'TransNo=SO', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5106', N'批发团购退货单', '1', 'frmsheet', 'S', 'TransNo=RI', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5107', N'客户销售查询', '1', 'FrmRpts', 'S', 'RptNo=WsmCusSale', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('2106', N'采购收货单', '1', 'frmsheet', 'S', 'TransNo=PI', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7101', N'转仓单', '1', 'frmsheet', 'S', 'TransNo=IO', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7105', N'盘点', '1', 'frmsheet', 'S', 'TransNo=PD', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7106', N'库存查询', '1', 'FrmRpts', 'S', 'RptNo=StmStockQuery', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9103', N'店间直调申请单', '1', 'frmsheet', 'S', 'TransNo=AP', '8000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9104', N'分店要货申请单', '1', 'frmsheet', 'S', 'TransNo=DY', '8000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9105', N'直调出库单', '1', 'frmsheet', 'S', 'TransNo=DO', '8000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9106', N'直调收货单', '1', 'frmsheet', 'S', 'TransNo=DI', '8000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6201', N'会员信息', '1', 'FrmMemberList', 'S', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6205', N'换卡', '1', 'FrmVipCardChange', 'D', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6206', N'会员礼品管理', '1', 'FrmGiftManage', 'S', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6301', N'储值卡充值', '1', 'FrmValueCardRecharge', 'D', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6302', N'积分兑换', '1', 'FrmPointExchange', 'D', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6303', N'积分奖励', '1', 'FrmPointPrize', 'D', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6304', N'积分转储值', '1', 'FrmPointValueToAmt', 'D', '', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6402', N'会员消费查询', '1', 'FrmRpts', 'S', 'RptNo=VipConsume', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4102', N'收银设置', '1', 'FrmMivotorSettingForPOS', 'D', '', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4106', N'POS销售', '1', 'FrmBackground', 'D', '', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4108', N'流水查询', '1', 'FrmRpts', 'S', 'RptNo=MivotorSaleFlow', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4109', N'收银对账', '1', 'FrmRpts', 'S', 'RptNo=MivotorOperPay', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4111', N'时段销售分析', '1', 'FrmRpts', 'S', 'RptNo=MivotorSaleAnalyze', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4120', N'小票设置', '1', 'FrmMivotorSettingForPrint', 'D', '', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4121', N'外设设置', '1', 'FrmMivotorSettingForDevice', 'D', '', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4122', N'销售汇总', '1', 'FrmRpts', 'S', 'RptNo=MivotorSaleSum', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('B106', N'操作日志', '1', 'FrmRpts', 'S', 'RptNo=SysLog', 'B000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('B203', N'系统公告', '1', 'FrmSysNotice', 'S', '', 'B000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('B301', N'系统设置', '1', 'FrmSystemSetting', 'D', '', 'B000')
-- The report groups of FrmRpts that the rows above leave out (those that stay off are named in README).
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4116', N'毛利汇总报表', '1', 'FrmRpts', 'S', 'RptNo=MivotorGrossProfitSum', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4117', N'分店销售汇总', '1', 'FrmRpts', 'S', 'RptNo=BranchSaleRate', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4118', N'商品综合查询', '1', 'FrmRpts', 'S', 'RptNo=ItemQuery', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4119', N'商品销售排行', '1', 'FrmRpts', 'S', 'RptNo=ItemSort', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4123', N'滞销商品排行', '1', 'FrmRpts', 'S', 'RptNo=ItemBadsale', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5109', N'业务员提成', '1', 'FrmRpts', 'S', 'RptNo=WsmOperCommissions', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5112', N'团购销售查询', '1', 'FrmRpts', 'S', 'RptNo=WsmSale', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('8109', N'客户往来帐款', '1', 'FrmRpts', 'S', 'RptNo=FimCustomer', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6403', N'充值卡项目查询', '1', 'FrmRpts', 'S', 'RptNo=VipProject', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7107', N'库存异常告警', '1', 'FrmRpts', 'S', 'RptNo=StmStockQueryExpection', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7110', N'盘点报表', '1', 'FrmRpts', 'S', 'RptNo=StmPDQuery', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7206', N'其它分店库存', '1', 'FrmRpts', 'S', 'RptNo=StmStockQueryBranch', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7111', N'批次进销存', '1', 'FrmRpts', 'S', 'RptNo=BacthStockSum', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7112', N'库存积压报表', '1', 'FrmRpts', 'S', 'RptNo=ItemOverStock', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9108', N'分店补货跟踪', '1', 'FrmRpts', 'S', 'RptNo=DcmBuyinAnalyze', '8000')
-- The report groups whose queries the schema and the SQL Server stand-in now answer, in the numbering they shipped with.
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4210', N'营业员销售提成', '1', 'FrmRpts', 'S', 'RptNo=MivotorSaleManCommissions', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4112', N'促销销售查询', '1', 'FrmRpts', 'S', 'RptNo=MivotorPromoteSale', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4114', N'促销历史查询', '1', 'FrmRpts', 'S', 'RptNo=MivotorPromoteHistory', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4115', N'长短款报表', '1', 'FrmRpts', 'S', 'RptNo=MivotorCdkAmt', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6404', N'会员卡激活汇总', '1', 'FrmRpts', 'S', 'RptNo=VipAlive', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6405', N'营业员项目充值提成', '1', 'FrmRpts', 'S', 'RptNo=SaleManSavRate', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7113', N'补货分析', '1', 'FrmRpts', 'S', 'RptNo=ReplenishmentAnalysis', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7114', N'采购查询', '1', 'FrmRpts', 'S', 'RptNo=PurchaseQuery', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9109', N'直调查询', '1', 'FrmRpts', 'S', 'RptNo=DcmDirectly', '8000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('9110', N'机构往来帐款', '1', 'FrmRpts', 'S', 'RptNo=FimBranchAmt', '8000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('B107', N'每日提醒', '1', 'FrmRpts', 'S', 'RptNo=SysAlert', 'B000')
-- The sheet lists that the rows above leave out (the flow diagrams' tiles give the ids they show; production sheets stay off, see README).
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('2104', N'采购退货单', '1', 'frmsheet', 'S', 'TransNo=RO', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7103', N'调拨差异单', '1', 'frmsheet', 'S', 'TransNo=MM', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7104', N'预盘单', '1', 'frmsheet', 'S', 'TransNo=YP', '7000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7102', N'损益单', '1', 'frmsheet', 'S', 'TransNo=MD', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('8106', N'客户结算单', '1', 'frmsheet', 'S', 'TransNo=RP', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4124', N'缴款单', '1', 'frmsheet', 'S', 'TransNo=JK', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('D107', N'券销售', '1', 'frmsheet', 'S', 'TransNo=QS', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('D102', N'券退回', '1', 'frmsheet', 'S', 'TransNo=QB', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6306', N'储值卡项目充值', '1', 'frmsheet', 'S', 'TransNo=CF', '6000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('8203', N'费用单', '1', 'frmsheet', 'S', 'TransNo=BO', 'B000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('B108', N'商品调价单', '1', 'frmsheet', 'S', 'TransNo=PX', 'B000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('6307', N'储值卡项目维护', '1', 'FrmSheetCFMge', 'S', '', '6000')
-- The wholesale order and return searches, and 数据重传 (FrmMainEx opens FrmReTransfer for 4113).
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5110', N'销售订单查询', '1', 'FrmSaleSheetSearch', 'S', '', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('5111', N'销售退货单查询', '1', 'FrmSaleRtnSearch', 'S', '', '5000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('4113', N'数据重传', '1', 'FrmReTransfer', 'D', '', '4000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('7109', N'盘点号申请', '1', 'FrmStmPDInit', 'D', '', '7000')
-- 门店加工 (J000): the production sheets under their flow diagram's tile ids, their report groups after them.
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J101', N'领料出库单', '1', 'frmsheet', 'S', 'TransNo=ME', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J103', N'单店裱花入库', '1', 'frmsheet', 'S', 'TransNo=MC', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J104', N'现烤入库', '1', 'frmsheet', 'S', 'TransNo=MB', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J105', N'现烤退回', '1', 'frmsheet', 'S', 'TransNo=MK', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J109', N'领料退回单', '1', 'frmsheet', 'S', 'TransNo=RE', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J110', N'领料出库查询', '1', 'FrmRpts', 'S', 'RptNo=MEQuery', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J111', N'领料退回查询', '1', 'FrmRpts', 'S', 'RptNo=REQuery', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J112', N'裱花入库查询', '1', 'FrmRpts', 'S', 'RptNo=MSQuery', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J113', N'现烤入库查询', '1', 'FrmRpts', 'S', 'RptNo=MRQuery', 'J000')
insert into t_sys_menu (menu_id, menu_name, net_flag, net_menu_code, open_type, net_open_parameter, net_parent_mode) values ('J114', N'现烤退回查询', '1', 'FrmRpts', 'S', 'RptNo=MKQuery', 'J000')
-- The first operator may do everything on every menu entry (open, edit, delete, print, setting, approve, price, excel).
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7, grant8, grant9)
    select '1001', menu_id, '1', '1', '1', '1', '1', '1', '1', '1', '1', '1' from t_sys_menu
