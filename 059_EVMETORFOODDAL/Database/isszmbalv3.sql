-- Fresh-food store database (isszmbalv3) for the SQL Server stand-in: the tables, functions and
-- procedures line B (054-067, 057) reads and writes, and the rows a new store needs.
-- Load: mono stubs/SqlServer/bin/Debug/net48/SqlServerStandIn.exe isszmbalv3 059_EVMETORFOODDAL/Database/isszmbalv3.sql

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
go
create table t_bd_auto_subno (
    auto_num numeric(16,4),
    item_clsno varchar(50),
    num1 varchar(50)
)
go
create table t_bd_base_code (
    type_no varchar(100),
    code_id varchar(100),
    code_name nvarchar(100),
    english_name nvarchar(100),
    code_type varchar(100),
    memo nvarchar(100)
)
go
create table t_bd_branch_area (
    branch_clsname nvarchar(100),
    branch_clsno varchar(50)
)
go
create table t_bd_branch_info (
    branch_no varchar(100),
    branch_name nvarchar(100),
    property varchar(100),
    branch_man varchar(100),
    address nvarchar(100),
    zip varchar(100),
    branch_email varchar(100),
    branch_tel varchar(100),
    branch_fax varchar(100),
    display_flag varchar(100),
    area numeric(16,4),
    trade_type varchar(100),
    com_grant varchar(100),
    account varchar(100),
    com_init varchar(100),
    init_date datetime,
    indep_bal varchar(100),
    dc_no varchar(100),
    com_date_up datetime,
    com_date_down datetime,
    com_oper_up varchar(100),
    com_oper_down varchar(100),
    pi_limited numeric(16,4),
    dec_rate numeric(16,4),
    price_ratio numeric(16,4),
    price_option varchar(100),
    status varchar(100),
    vip_flag varchar(100),
    vip_quota numeric(16,4),
    vip_type varchar(100),
    ralvibex_flag varchar(100),
    query_local_flag varchar(100),
    operator_flag varchar(100),
    branch_clsno varchar(100),
    zbtg_flag varchar(100),
    version_flag varchar(100),
    num_oper varchar(100),
    query_self varchar(100),
    card_id varchar(50),
    card_no varchar(50),
    item_no varchar(50),
    mobile varchar(50),
    oper_date datetime,
    social_id varchar(50),
    vip_name nvarchar(100),
    vip_rem nvarchar(100),
    vip_tel varchar(50)
)
go
create table t_bd_item_barcode (
    item_no varchar(100),
    item_barcode varchar(100),
    modify_date datetime
)
go
create table t_bd_item_brand (
    item_flag varchar(100),
    display_flag varchar(100),
    return_rate numeric(16,4),
    comp_rate numeric(16,4),
    trans_flag varchar(100),
    item_brandno varchar(100),
    item_brandname nvarchar(100),
    brand_parent varchar(100)
)
go
create table t_bd_item_brand_breakpoint (
    change_type varchar(50),
    com_no varchar(50),
    item_brandno varchar(50),
    tempno varchar(50)
)
go
create table t_bd_item_cls (
    item_clsno varchar(100),
    item_clsname nvarchar(100),
    item_flag varchar(100),
    cls_parent varchar(100),
    display_flag varchar(100),
    comp_rate numeric(16,4),
    trans_flag varchar(100),
    item_subname nvarchar(100),
    return_rate numeric(16,4),
    unit_no varchar(50)
)
go
create table t_bd_item_cls_breakpoint (
    change_type varchar(50),
    com_no varchar(50),
    item_clsno varchar(50),
    tempno varchar(50)
)
go
create table t_bd_item_combsplit (
    comb_item_no varchar(100),
    item_no varchar(100),
    item_qty numeric(16,4),
    memo nvarchar(100),
    relation_px varchar(100),
    branch_no varchar(50),
    filename nvarchar(100)
)
go
create table t_bd_item_combsplit_breakpoint (
    change_type varchar(50),
    com_no varchar(50),
    comb_item_no varchar(50),
    item_no varchar(50),
    item_qty numeric(16,4),
    posid varchar(50),
    relation_px varchar(50),
    tempno1 varchar(50),
    tempno2 varchar(50),
    unit_no varchar(50)
)
go
create table t_bd_item_element (
    branch_clsno varchar(50),
    branch_name nvarchar(100),
    branch_no varchar(50),
    comb_item_no varchar(50),
    item_no varchar(50),
    item_qty numeric(16,4),
    memo nvarchar(100),
    property varchar(50),
    relation_px varchar(50),
    trade_type varchar(50)
)
go
create table t_bd_item_info (
    item_no varchar(100),
    item_name nvarchar(100),
    item_subname nvarchar(100),
    item_clsno varchar(100),
    item_brand varchar(100),
    item_brandname nvarchar(100),
    unit_no varchar(100),
    item_size varchar(100),
    build_date datetime,
    modify_date datetime,
    stop_date datetime,
    item_supcust varchar(100),
    pur_unit varchar(100),
    item_rem varchar(100),
    return_rate numeric(16,4),
    update_date varchar(100),
    pro_code1 varchar(100),
    pro_code2 varchar(100),
    pro_code3 varchar(100),
    pro_code4 varchar(100),
    pro_code5 varchar(100),
    pro_code6 varchar(100),
    item_picture varchar(100),
    product_area varchar(100),
    measure_flag varchar(100),
    item_sup_flag varchar(100),
    sup_rate numeric(16,4),
    picture_type varchar(100),
    base_price1 numeric(16,4),
    base_price2 numeric(16,4),
    base_price3 numeric(16,4),
    base_price4 numeric(16,4),
    base_price5 numeric(16,4),
    base_price6 numeric(16,4),
    base_price7 numeric(16,4),
    base_price8 numeric(16,4),
    vip_ralvibex_flag varchar(100),
    vip_ralvibex_num numeric(16,4),
    memo nvarchar(100),
    item_subno varchar(100),
    combine_sta varchar(100),
    status varchar(100),
    display_flag varchar(100),
    po_cycle numeric(16,4),
    so_cycle numeric(16,4),
    automin_flag varchar(100),
    en_dis varchar(100),
    change_price varchar(100),
    purchase_tax numeric(16,4),
    sale_tax numeric(16,4),
    purchase_spec numeric(16,4),
    shipment_spec numeric(16,4),
    main_supcust varchar(100),
    item_stock varchar(100),
    fresh_sque varchar(100),
    abc varchar(100),
    branch_price varchar(100),
    dpfm_type varchar(100),
    sale_flag varchar(100),
    valid_days numeric(16,4),
    item_com varchar(100),
    en_gift varchar(100),
    com_flag varchar(100),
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
    print_1 varchar(100),
    print_2 varchar(100),
    print_3 varchar(100),
    print_4 varchar(100),
    promote_flag varchar(100),
    modify_oper_id varchar(100),
    new_oper_id varchar(100),
    allow_flag varchar(50)
)
go
create table t_bd_item_info_breakpoint (
    change_type varchar(50),
    com_no varchar(50),
    item_no varchar(50),
    tempno varchar(50)
)
go
create table t_bd_item_much_unit (
    base_price numeric(16,4),
    base_price1 numeric(16,4),
    base_price2 numeric(16,4),
    base_price3 numeric(16,4),
    base_price4 numeric(16,4),
    base_price5 numeric(16,4),
    base_price6 numeric(16,4),
    base_price7 numeric(16,4),
    base_price8 numeric(16,4),
    code_order int,
    item_no varchar(50),
    item_unitcode varchar(50),
    sale_price numeric(16,4),
    unit_no varchar(50),
    unit_no1 varchar(50),
    unit_no2 varchar(50),
    unit_spec varchar(50)
)
go
create table t_bd_item_much_unit_breakpoint (
    change_type varchar(50),
    com_no varchar(50),
    item_no varchar(50),
    tempitemno varchar(50),
    tempunitno varchar(50),
    unit_no varchar(50)
)
go
create table t_bd_payment_info (
    pay_way varchar(100),
    pay_flag varchar(100),
    pay_name nvarchar(100),
    rate numeric(16,4),
    default_amt numeric(16,4),
    ralvibex_flag varchar(100),
    jf_flag varchar(100),
    pay_memo nvarchar(100),
    available bit,
    remain_amt numeric(16,4),
    status varchar(1)
)
go
create table t_bd_payment_info_breakpoint (
    change_type varchar(50),
    com_no varchar(50),
    pay_flag varchar(50),
    pay_way varchar(50),
    tempno1 varchar(50),
    tempno2 varchar(50)
)
go
create table t_bd_place_info (
    place_name nvarchar(100),
    place_no varchar(50)
)
go
create table t_bd_place_item_info (
    branch_no varchar(50),
    item_no varchar(50),
    place_no varchar(50)
)
go
create table t_bd_supcust_area (
    supcust_clsno varchar(100),
    supcust_clsname nvarchar(100),
    supcust_flag varchar(100),
    supcust_cls_parent varchar(100),
    supcust_display_flag varchar(100),
    supcust_comp_rate numeric(16,4)
)
go
create table t_bd_supcust_cls (
    item_no varchar(100),
    supcust_no varchar(100),
    use_way varchar(100),
    memo nvarchar(100)
)
go
create table t_bd_supcust_info (
    supcust_no varchar(100),
    supcust_flag varchar(100),
    sup_name nvarchar(100),
    region_no varchar(100),
    sup_type varchar(100),
    sup_man varchar(100),
    sup_addr nvarchar(100),
    zip varchar(100),
    sup_email varchar(100),
    sup_tel varchar(100),
    sup_fax varchar(100),
    sup_acct_back varchar(100),
    sup_acct_no varchar(100),
    sup_tax_no varchar(100),
    display_flag varchar(100),
    check_out_flag varchar(100),
    check_out_date numeric(16,4),
    check_out_day numeric(16,4),
    credit_amt numeric(16,4),
    sub_no varchar(100),
    pay_flag varchar(100),
    order_flag varchar(100),
    purchase_day int,
    po_cycle int,
    ralvibex_level varchar(100),
    reg_type varchar(100),
    oper_id varchar(100),
    purchase_week varchar(100),
    sale_way varchar(100),
    shopcard varchar(100),
    modify_date datetime,
    settle_branch varchar(100),
    com_flag varchar(100),
    mobile varchar(100),
    discount numeric(16,4),
    trans_flag varchar(100),
    vip_card_id varchar(100),
    memo nvarchar(100),
    receive_management varchar(100),
    mbranch_no varchar(100),
    use_way varchar(100),
    branch_no varchar(100),
    cust_type varchar(100),
    price_type varchar(100)
)
go
create table t_bd_supcust_item (
    item_no varchar(100),
    supcust_no varchar(100),
    appointed_price numeric(16,4),
    top_price numeric(16,4),
    bottom_price numeric(16,4),
    last_price numeric(16,4),
    memo nvarchar(100),
    use_way varchar(100)
)
go
create table t_cur_payflow (
    card_id varchar(50),
    card_no varchar(50),
    coin_no varchar(50),
    coin_rate numeric(16,4),
    memo nvarchar(100),
    pay_amount numeric(16,4),
    pay_name nvarchar(100),
    pay_way varchar(50),
    remark nvarchar(100),
    remote_flag varchar(50),
    sale_amount numeric(16,4),
    sell_way varchar(50),
    vip_no varchar(50),
    voucher_no varchar(50)
)
go
create table t_cur_saleflow (
    branch_no varchar(50),
    brand_rate numeric(16,4),
    card_id varchar(50),
    card_no varchar(50),
    clss_rate numeric(16,4),
    coin_rate numeric(16,4),
    cost_price numeric(16,4),
    dec_rate numeric(16,4),
    dpfm_type varchar(50),
    in_price numeric(16,4),
    is_muchunit varchar(50),
    item_brand varchar(50),
    item_clsno varchar(50),
    item_name nvarchar(100),
    item_no varchar(50),
    item_stock varchar(50),
    item_subname nvarchar(100),
    item_subno varchar(50),
    item_unitcode varchar(50),
    memo nvarchar(100),
    oper_id varchar(50),
    pay_amount numeric(16,4),
    pay_name nvarchar(100),
    pay_way varchar(50),
    plan_no varchar(50),
    posid varchar(50),
    pref_amt numeric(16,4),
    pro_id varchar(50),
    ralvibex_num numeric(16,4),
    remark nvarchar(100),
    remote_flag varchar(50),
    rmb varchar(50),
    sale_amount numeric(16,4),
    sale_duty_rate numeric(16,4),
    sale_man varchar(50),
    sale_money numeric(16,4),
    sale_price numeric(16,4),
    sale_qnty numeric(16,4),
    sale_rate numeric(16,4),
    sell_way varchar(50),
    serials_no varchar(50),
    shift_no varchar(50),
    source_price numeric(16,4),
    spec_flag varchar(50),
    unit_no2 varchar(50),
    unit_spec varchar(50),
    vip_no varchar(50),
    vip_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    vip_ralvibex_flag varchar(50),
    vip_ralvibex_num numeric(16,4),
    voucher_no varchar(50)
)
go
create table t_da_jxc_daysum (
    avg_cost_amt numeric(16,4),
    branch_no varchar(50),
    cost_price numeric(16,4),
    item_no varchar(50),
    oper_date datetime,
    pos_qty numeric(16,4),
    pos_ret_qty numeric(16,4),
    pos_send_qty numeric(16,4),
    so_amt numeric(16,4),
    so_qty numeric(16,4),
    pos_amt numeric(16,4),
    pos_ret_amt numeric(16,4),
    pi_qty numeric(16,4),
    pi_amt numeric(16,4),
    avg_profit_amt numeric(16,4)
)
go
create table t_da_saleman_daysum (
    branch_no varchar(50),
    cost_price numeric(16,4),
    item_no varchar(50),
    oper_date datetime,
    pos_qty numeric(16,4),
    pos_ret_qty numeric(16,4),
    pos_send_qty numeric(16,4),
    sale_id varchar(50),
    sale_price numeric(16,4),
    sale_rate numeric(16,4),
    pos_amt numeric(16,4),
    pos_ret_amt numeric(16,4),
    return_rate numeric(16,4),
    pos_send_amt numeric(16,4),
    sale_rate_amt numeric(16,4),
    sale_ration_amt numeric(16,4)
)
go
create table t_da_saleman_deduct_flow (
    branch_no varchar(50),
    deduct_amt numeric(16,4),
    item_clsno varchar(50),
    item_name nvarchar(100),
    item_no varchar(50),
    oper_date datetime,
    sale_man varchar(50)
)
go
create table t_fm_cash_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    fee_code varchar(100),
    memo nvarchar(100),
    com_flag varchar(100),
    fee_amount numeric(16,4)
)
go
create table t_fm_cash_master (
    sheet_no varchar(100),
    account_no varchar(100),
    d_account_no varchar(100),
    trans_no varchar(100),
    branch_no varchar(100),
    voucher_no varchar(100),
    order_man varchar(100),
    pay_way varchar(100),
    coin_no varchar(100),
    approve_flag varchar(100),
    sheet_amount numeric(16,4),
    oper_id varchar(100),
    oper_date datetime,
    confirm_man varchar(100),
    work_date datetime,
    memo nvarchar(100),
    memo2 nvarchar(100),
    com_flag varchar(100),
    oper_branch varchar(100),
    branch_name nvarchar(100)
)
go
create table t_fm_charge_master (
    sheet_no varchar(100),
    supcust_no varchar(100),
    ralvibex_type varchar(100),
    voucher_no varchar(100),
    inout_flag int,
    trans_no varchar(100),
    memo nvarchar(100),
    oper_id varchar(100),
    oper_date datetime,
    approve_flag varchar(100),
    confirm_man varchar(100),
    work_date datetime,
    pay_date datetime,
    is_internal varchar(100),
    sheet_amt numeric(16,4),
    com_flag varchar(100),
    branch_no varchar(100),
    print_num int
)
go
create table t_fm_recpay_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    voucher_no varchar(100),
    discount numeric(16,4),
    sheet_amt numeric(16,4),
    coin_no varchar(100),
    sheet_amt_native numeric(16,4),
    memo nvarchar(100),
    other_amt numeric(16,4),
    chr_selected varchar(100)
)
go
create table t_fm_recpay_flow (
    flow_id numeric(16,4),
    pay_type int,
    voucher_no varchar(100),
    trans_no varchar(100),
    coin_no varchar(100),
    discount numeric(16,4),
    sheet_amt numeric(16,4),
    should_amt numeric(16,4),
    already_amt numeric(16,4),
    paid_sheetno varchar(100),
    tax_amt numeric(16,4),
    pay_way varchar(100),
    sale_way varchar(100),
    pay_percent numeric(16,4),
    settle_flag varchar(100),
    supcust_no varchar(100),
    memo nvarchar(100),
    com_flag varchar(100),
    branch_no varchar(100),
    ralvibex_type varchar(100),
    oper_date datetime,
    other_amt numeric(16,4),
    pay_amt numeric(16,4),
    pay_date datetime,
    ralvibex_date datetime
)
go
create table t_fm_recpay_master (
    sheet_no varchar(100),
    trans_no varchar(100),
    supcust_no varchar(100),
    ralvibex_type varchar(100),
    settle_date datetime,
    sheet_amt numeric(16,4),
    is_bysheet varchar(100),
    pay_way varchar(100),
    approve_flag varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    confirm_man varchar(100),
    work_date datetime,
    flag_post varchar(100),
    com_flag varchar(100),
    branch_no varchar(100),
    memo nvarchar(100),
    print_num int,
    other_amt numeric(16,4)
)
go
create table t_gift_randcode (
    oper_date datetime,
    rand_code varchar(50),
    randcode varchar(50)
)
go
create table t_im_branch_stock (
    avg_cost numeric(16,4),
    branch_no varchar(50),
    item_no varchar(50),
    itemrem nvarchar(100),
    stock_qty numeric(16,4)
)
go
create table t_im_check_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    item_no varchar(100),
    check_date datetime,
    in_price numeric(16,4),
    sale_price numeric(16,4),
    real_qty numeric(16,4),
    recheck_qty numeric(16,4),
    memo nvarchar(100),
    purchase_qty numeric(16,4)
)
go
create table t_im_check_init (
    sheet_no varchar(100),
    oper_range varchar(100),
    branch_no varchar(100),
    check_cls varchar(100),
    oper_id varchar(100),
    confirm_man varchar(100),
    approve_flag varchar(100),
    memo nvarchar(100),
    sheet_amt numeric(16,4),
    branch_flag varchar(100),
    com_flag varchar(100),
    other1 varchar(100),
    work_date datetime,
    start_time datetime,
    end_time datetime,
    print_num int,
    successFlag int,
    oper_date datetime
)
go
create table t_im_check_master (
    com_flag varchar(100),
    sheet_no varchar(100),
    check_no varchar(100),
    trans_no varchar(100),
    branch_no varchar(100),
    oper_range varchar(100),
    dup_process varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    confirm_man varchar(100),
    work_date datetime,
    approve_flag varchar(100),
    check_cls varchar(100),
    meno varchar(100),
    sheet_amt numeric(16,4),
    branch_flag varchar(100),
    print_num int,
    other1 varchar(100)
)
go
create table t_im_check_renbenor (
    branch_no varchar(50),
    cost_price numeric(16,4),
    item_no varchar(50),
    sheet_no varchar(50),
    stock_qty numeric(16,4)
)
go
create table t_im_check_renbenor_tmp (
    branch_no varchar(50),
    cost_price numeric(16,4),
    item_no varchar(50),
    sheet_no varchar(50),
    stock_qty numeric(16,4)
)
go
create table t_im_check_sum (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    branch_no varchar(100),
    item_no varchar(100),
    in_price numeric(16,4),
    sale_price numeric(16,4),
    stock_qty numeric(16,4),
    check_qty numeric(16,4),
    balance_qty numeric(16,4),
    process_status varchar(100),
    memo nvarchar(100)
)
go
create table t_im_check_sum_tmp (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    branch_no varchar(100),
    item_no varchar(100),
    in_price numeric(16,4),
    sale_price numeric(16,4),
    stock_qty numeric(16,4),
    check_qty numeric(16,4),
    balance_qty numeric(16,4),
    process_status varchar(100),
    memo nvarchar(100)
)
go
create table t_im_comb_split_master (
    sheet_no varchar(100),
    trans_no varchar(100),
    db_no varchar(100),
    branch_no varchar(100),
    branch_name nvarchar(100),
    item_no varchar(100),
    item_name nvarchar(100),
    qty numeric(16,4),
    price numeric(16,4),
    sheet_amt numeric(16,4),
    valid_date datetime,
    approve_flag varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    confirm_man varchar(100),
    work_date datetime,
    memo nvarchar(100)
)
go
create table t_im_comb_split_detail (
    sheet_no varchar(100),
    item_no varchar(100),
    qty numeric(16,4),
    price numeric(16,4),
    valid_date datetime,
    memo nvarchar(100),
    flow_id int
)
go
create table t_im_flow (
    branch_no varchar(50),
    cls_rate numeric(16,4),
    cost_price numeric(16,4),
    db_no varchar(50),
    dpfm_type varchar(50),
    item_no varchar(50),
    oper_date datetime,
    order_man varchar(50),
    pp_rate numeric(16,4),
    price numeric(16,4),
    real_qty numeric(16,4),
    return_rate numeric(16,4),
    sale_price numeric(16,4),
    sheet_amt numeric(16,4),
    trans_no varchar(50),
    voucher_no varchar(50)
)
go
create table t_im_pdjin (
    sheet_no varchar(100),
    sup_no varchar(100),
    item_no varchar(100),
    item_name nvarchar(100),
    item_unit_no varchar(100),
    check_flag varchar(100),
    sheet_flag varchar(100),
    ref_sheetno varchar(100),
    flow_id numeric(16,4),
    memo nvarchar(100),
    branch_no varchar(100)
)
go
create table t_im_sheet_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    item_no varchar(100),
    order_qty numeric(16,4),
    real_qty numeric(16,4),
    large_qty numeric(16,4),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    sub_amt numeric(16,4),
    tax numeric(16,4),
    sale_price numeric(16,4),
    memo nvarchar(100),
    item_unitcode varchar(100),
    unit_no2 varchar(100),
    product_date datetime,
    come_num numeric(16,4)
)
go
create table t_im_sheet_master (
    sheet_no varchar(100),
    trans_no varchar(100),
    db_no varchar(100),
    branch_no varchar(100),
    d_branch_no varchar(100),
    voucher_no varchar(100),
    supcust_no varchar(100),
    coin_no varchar(100),
    pay_way varchar(100),
    pay_date datetime,
    approve_flag varchar(100),
    oper_date datetime,
    work_date datetime,
    order_man varchar(100),
    oper_id varchar(100),
    confirm_man varchar(100),
    trans_flag varchar(100),
    acct_flag varchar(100),
    sheet_amt numeric(16,4),
    branch_flag varchar(100),
    com_flag varchar(100),
    in_flag varchar(100),
    memo nvarchar(100),
    print_num int,
    other_appr_flag varchar(100),
    other_appr_man varchar(100),
    other_appr_date datetime,
    com_flag1 varchar(100),
    valid_date datetime,
    order_status varchar(100) default '0',
    branch_name nvarchar(100),
    d_branch_name nvarchar(100),
    md_flag nvarchar(100)
)
go
create table t_order_bill_weixin (
    sheet_no varchar(20),
    branch_no varchar(6),
    branch_name nvarchar(40),
    item_no varchar(20),
    item_name nvarchar(60),
    unit_name nvarchar(10),
    item_size nvarchar(40),
    type_name nvarchar(20),
    price numeric(16,4),
    real_qty numeric(16,4),
    orderman nvarchar(20),
    ordertel varchar(20),
    oper_date datetime,
    address nvarchar(100),
    openid varchar(40),
    shopid varchar(20),
    ver varchar(10),
    pay_type varchar(1),
    deal_type varchar(1),
    card_id varchar(20),
    paystatus varchar(1),
    memo nvarchar(100),
    IsDownload varchar(1)
)
go
create table t_pc_branch_data (
    flow_no numeric(16,4),
    sheet_no varchar(100),
    branch_no varchar(100)
)
go
create table t_pc_branch_price (
    branch_no varchar(100),
    item_no varchar(100),
    price numeric(16,4),
    base_price numeric(16,4),
    sale_price numeric(16,4),
    vip_price numeric(16,4),
    com_flag varchar(100),
    scheme_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    price_list varchar(100),
    sale_flag varchar(100),
    base_price1 numeric(16,4),
    base_price2 numeric(16,4),
    base_price3 numeric(16,4),
    base_price4 numeric(16,4),
    base_price5 numeric(16,4),
    base_price6 numeric(16,4),
    base_price7 numeric(16,4),
    base_price8 numeric(16,4),
    sale_min_price numeric(16,4)
)
go
create table t_pc_branch_price_breakpoint (
    branch_no varchar(50),
    change_type varchar(50),
    com_no varchar(50),
    item_no varchar(50),
    tempno1 varchar(50),
    tempno2 varchar(50)
)
go
create table t_pc_price_flow_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    item_no varchar(100),
    price_type varchar(100),
    start_date datetime,
    end_date datetime,
    begin_time varchar(100),
    end_time varchar(100),
    week varchar(100),
    old_price numeric(16,4),
    new_price numeric(16,4),
    discount numeric(16,4),
    buy_qty numeric(16,4),
    limited_qty numeric(16,4),
    stock_qty numeric(16,4),
    dec_rate numeric(16,4),
    memo nvarchar(100),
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
    group_no varchar(100),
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
    new_base8 numeric(16,4)
)
go
create table t_pc_price_flow_master (
    sheet_no varchar(100),
    branch_no varchar(100),
    trans_no varchar(100),
    vip_type varchar(100),
    oper_date datetime,
    oper_id varchar(100),
    confirm_man varchar(100),
    work_date datetime,
    valid_date datetime,
    valid_flag varchar(100),
    approve_flag varchar(100),
    supcust_no varchar(100),
    sheet_amt numeric(16,4),
    end_date datetime,
    branch_flag varchar(100),
    week varchar(100),
    reach_val numeric(16,4),
    add_val numeric(16,4),
    branch_list varchar(100),
    com_flag varchar(100),
    memo nvarchar(100),
    print_num int,
    reach_vip numeric(16,4),
    branch_list2 varchar(100),
    cls_flag varchar(100),
    cls_list varchar(100),
    other1 varchar(100),
    other2 varchar(100),
    other3 varchar(100)
)
go
create table t_pm_sheet_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    item_no varchar(100),
    order_qty numeric(16,4),
    real_qty numeric(16,4),
    large_qty numeric(16,4),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    sub_amt numeric(16,4),
    send_qty numeric(16,4),
    sale_price numeric(16,4),
    memo nvarchar(100),
    base_price numeric(16,4),
    ph varchar(100),
    item_unitcode varchar(100),
    unit_no2 varchar(100),
    product_date datetime,
    tax numeric(16,4),
    come_num numeric(16,4),
    produce_date datetime,
    expire_date datetime
)
go
create table t_pm_sheet_master (
    supcust_name nvarchar(100),
    sheet_no varchar(100),
    trans_no varchar(100),
    db_no varchar(100),
    branch_no varchar(100),
    d_branch_no varchar(100),
    voucher_no varchar(100),
    supcust_no varchar(100),
    coin_no varchar(100),
    pay_way varchar(100),
    pay_date datetime,
    approve_flag varchar(100),
    oper_date datetime,
    work_date datetime,
    valid_date datetime,
    order_amt numeric(16,4),
    order_status varchar(100),
    order_man varchar(100),
    oper_id varchar(100),
    confirm_man varchar(100),
    trans_flag varchar(100),
    acct_flag varchar(100),
    sheet_amt numeric(16,4),
    branch_flag varchar(100),
    com_flag varchar(100),
    in_flag varchar(100),
    memo nvarchar(100),
    print_num int,
    modified_id varchar(100),
    modified_date datetime,
    end_flag varchar(100)
)
go
create table t_rm_balance (
    account varchar(50),
    bartype varchar(50),
    flow varchar(50),
    id int,
    item_no varchar(50),
    other1 varchar(50),
    other2 varchar(50),
    other3 varchar(50),
    other4 varchar(50),
    other5 varchar(50),
    other6 varchar(50),
    other7 varchar(50),
    other8 varchar(50),
    packerror varchar(50),
    packtype varchar(50),
    packweight varchar(50),
    partno varchar(50),
    tare varchar(50),
    unit varchar(50),
    usedate datetime,
    weighing varchar(50)
)
go
create table t_rm_balance_branch (
    flow varchar(100),
    branch_no varchar(100),
    partno varchar(100),
    id varchar(100),
    item_no varchar(100),
    weighing varchar(100),
    usedate varchar(100),
    bartype varchar(100),
    unit varchar(100),
    tare numeric(16,4),
    packtype varchar(100),
    packweight numeric(16,4),
    packerror varchar(100),
    account varchar(100),
    other1 varchar(100),
    other2 varchar(100),
    other3 varchar(100),
    other4 varchar(100),
    other5 varchar(100),
    other6 varchar(100),
    other7 varchar(100),
    other8 varchar(100)
)
go
create table t_rm_cashier_payflow (
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no varchar(100),
    sale_amount numeric(16,4),
    branch_no varchar(100),
    pay_way varchar(100),
    sell_way varchar(100),
    card_no varchar(100),
    card_id varchar(100),
    vip_no varchar(100),
    coin_no varchar(100),
    coin_rate numeric(16,4),
    pay_amount numeric(16,4),
    oper_date datetime,
    oper_id varchar(100),
    counter_no varchar(100),
    sale_man varchar(100),
    cashier_no varchar(100),
    memo nvarchar(100),
    voucher_no varchar(100),
    shift_no varchar(100),
    com_flag varchar(100)
)
go
create table t_rm_daysum (
    branch_name nvarchar(100),
    branch_no varchar(50),
    giv_qty numeric(16,4),
    item_no varchar(50),
    oper_date datetime,
    profit_amt numeric(16,4),
    ret_amt numeric(16,4),
    ret_qty numeric(16,4),
    sale_amt numeric(16,4),
    sale_id varchar(50),
    sale_money numeric(16,4),
    sale_name nvarchar(100),
    sale_qnty numeric(16,4),
    sale_qty numeric(16,4)
)
go
create table t_rm_function (
    func_id varchar(100),
    func_name nvarchar(100),
    func_udname nvarchar(100),
    pos_key varchar(100),
    flag varchar(100),
    memo nvarchar(100),
    branch_no varchar(100),
    type varchar(100),
    other1 varchar(100)
)
go
create table t_rm_gift_branch (
    flow_id numeric(16,4),
    branch_no varchar(50),
    flow_no varchar(50),
    gift_branch varchar(50),
    gift_flow varchar(50),
    gift_no varchar(50),
    use_branch varchar(50)
)
go
create table t_rm_gift_certificate (
    giftcert_no varchar(100),
    gift_type varchar(100),
    gift_money numeric(16,4),
    oper_id varchar(100),
    oper_date datetime,
    status varchar(100),
    begin_date datetime,
    end_date datetime,
    send_branch varchar(100),
    flow_no varchar(100),
    pay_oper varchar(100),
    pay_date datetime,
    pay_branch varchar(100),
    memo nvarchar(100),
    memo1 nvarchar(100),
    consume_amt numeric(16,4),
    gift_cls_name nvarchar(100)
)
go
create table t_rm_gift_item_cls (
    flow_id numeric(16,4),
    gift_branch varchar(50),
    gift_flow varchar(50),
    gift_no varchar(50),
    giftcert_no varchar(50),
    item_clsno varchar(50)
)
go
create table t_rm_hungbill (
    flow_no varchar(100),
    sale_man varchar(100),
    counter_no varchar(100),
    vip_mode varchar(100),
    vip_cardid varchar(100),
    vip_saleway varchar(100),
    vip_discount numeric(16,4),
    vip_sex varchar(100),
    vip_level varchar(100),
    vip_birthday varchar(100),
    vip_discountflag varchar(100),
    vip_mobile varchar(100),
    vip_name nvarchar(100),
    vip_point int,
    kz_vip_no varchar(100),
    vip_levelcode varchar(50)
)
go
create table t_rm_hungflow (
    allow_flag varchar(50),
    allowchgprice numeric(16,4),
    allowdiscount numeric(16,4),
    branch_no varchar(50),
    brand_rate numeric(16,4),
    clss_rate numeric(16,4),
    color_code varchar(50),
    color_name nvarchar(100),
    com_flag varchar(50),
    combine_sta varchar(50),
    cost_price numeric(16,4),
    counter_no varchar(50),
    dpfm_type varchar(50),
    flow_id int,
    flow_no varchar(50),
    in_price numeric(16,4),
    is_muchunit varchar(50),
    item_barcode varchar(50),
    item_brand varchar(50),
    item_clsno varchar(50),
    item_name nvarchar(100),
    item_no varchar(50),
    item_status varchar(50),
    item_stock varchar(50),
    item_subno varchar(50),
    item_unitcode varchar(50),
    oper_date datetime,
    oper_id varchar(50),
    ralvibex_num numeric(16,4),
    remote_flag varchar(50),
    sale_duty_rate numeric(16,4),
    sale_man varchar(50),
    sale_money numeric(16,4),
    sale_price numeric(16,4),
    sale_qnty numeric(16,4),
    sale_rate numeric(16,4),
    saleflow varchar(50),
    sell_way varchar(50),
    shift_no varchar(50),
    size_code varchar(50),
    size_name nvarchar(100),
    source_price numeric(16,4),
    spec_flag varchar(50),
    unit_no2 varchar(50),
    unit_spec varchar(50),
    vip_birthday datetime,
    vip_cardid varchar(50),
    vip_discount numeric(16,4),
    vip_discountflag numeric(16,4),
    vip_level varchar(50),
    vip_levelcode varchar(50),
    vip_mobile varchar(50),
    vip_mode varchar(50),
    vip_name nvarchar(100),
    vip_point varchar(50),
    vip_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    vip_ralvibex_flag varchar(50),
    vip_ralvibex_num numeric(16,4),
    vip_saleway varchar(50),
    vip_sex varchar(50)
)
go
create table t_rm_mobile_paylog (
    branch_no varchar(100),
    pay_way varchar(100),
    flow_no varchar(100),
    oper_date datetime,
    m_flow_no varchar(100),
    success varchar(100),
    memo nvarchar(100),
    com_flag varchar(100),
    pay_amount numeric(16,4)
)
go
create table t_rm_opendrawer_number (
    cashier_id varchar(50),
    number varchar(50),
    oper_date datetime
)
go
create table t_rm_operator_log (
    flow_no numeric(16,4),
    oper_date datetime,
    sheet_no varchar(100),
    item_no varchar(100),
    cashier_no varchar(100),
    oper_type varchar(100),
    money numeric(16,4),
    shift varchar(100),
    vip_id varchar(100),
    cash_no varchar(100),
    card_no varchar(100),
    price numeric(16,4),
    process varchar(100),
    com_flag varchar(100),
    memo nvarchar(100),
    award_grant varchar(100)
)
go
create table t_rm_order_saleflow (
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no varchar(100),
    branch_no varchar(100),
    item_no varchar(100),
    source_price numeric(16,4),
    sale_price numeric(16,4),
    sale_qnty numeric(16,4),
    sale_money numeric(16,4),
    sell_way varchar(100),
    oper_id varchar(100),
    sale_man varchar(100),
    counter_no varchar(100),
    oper_date datetime,
    remote_flag varchar(100),
    shift_no varchar(100),
    com_flag varchar(100),
    spec_flag varchar(100),
    pref_amt numeric(16,4),
    in_price numeric(16,4),
    n_stan numeric(16,4),
    chr_stan varchar(100),
    cust_no varchar(100),
    cust_name nvarchar(100),
    cust_addr nvarchar(100),
    cust_tel varchar(100),
    order_amt numeric(16,4),
    out_date datetime,
    memo nvarchar(100),
    other1 varchar(100),
    other2 varchar(100),
    cv_status int,
    send_flag varchar(100),
    g_branch_no varchar(100)
)
go
create table t_rm_payflow (
    remark nvarchar(100),
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no varchar(100),
    sale_amount numeric(16,4),
    branch_no varchar(100),
    pay_way varchar(100),
    sell_way varchar(100),
    card_no varchar(100),
    card_id varchar(100),
    vip_no varchar(100),
    coin_no varchar(100),
    coin_rate numeric(16,4),
    pay_amount numeric(16,4),
    oper_date datetime,
    oper_id varchar(100),
    counter_no varchar(100),
    sale_man varchar(100),
    cashier_no varchar(100),
    memo nvarchar(100),
    voucher_no varchar(100),
    shift_no varchar(100),
    com_flag varchar(100),
    vip_name nvarchar(100),
    remain_amt numeric(16,4),
    pay_name nvarchar(100),
    convert_amt numeric(16,4),
    chg_amt numeric(16,4),
    jf_flag varchar(100),
    residual_amt varchar(100),
    giftcert_no varchar(50),
    item_name nvarchar(100),
    item_no varchar(50),
    item_subname nvarchar(100),
    pos_id varchar(50),
    rdm_no varchar(50),
    unit_no varchar(50),
    up_flag varchar(50)
)
go
create table t_rm_payin_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    pay_way varchar(100),
    amount int,
    par_value numeric(16,4),
    rate numeric(16,4),
    memo nvarchar(100),
    casher_id varchar(100),
    oper_name nvarchar(100)
)
go
create table t_rm_payin_master (
    sheet_amt numeric(16,4),
    cheque numeric(16,4),
    ccard numeric(16,4),
    fcard numeric(16,4),
    gcert numeric(16,4),
    oncd numeric(16,4),
    opay numeric(16,4),
    num1 numeric(16,4),
    num2 numeric(16,4),
    com_flag varchar(100),
    sheet_no varchar(100),
    trans_no varchar(100),
    branch_no varchar(100),
    selldate datetime,
    approve_flag varchar(100),
    oper_date datetime,
    payin_date datetime,
    oper_id varchar(100),
    casher_id varchar(100),
    cashier_name nvarchar(100),
    confirm_man varchar(100),
    work_date datetime,
    posid varchar(100),
    other1 varchar(100),
    other2 varchar(100),
    other3 varchar(100),
    memo nvarchar(100),
    branch_flag varchar(100)
)
go
create table t_rm_plan_branch (
    branch_no varchar(50),
    plan_no varchar(50)
)
go
create table t_rm_plan_detail (
    item varchar(50),
    plan_no varchar(50),
    row_id int,
    rule_para varchar(50),
    rule_val numeric(16,4)
)
go
create table t_rm_plan_end (
    end_time datetime,
    plan_no varchar(50)
)
go
create table t_rm_plan_flow (
    amt numeric(16,4),
    begin_date datetime,
    begin_time datetime,
    branch_no varchar(50),
    end_date datetime,
    end_time datetime,
    ex_amt numeric(16,4),
    group_no varchar(50),
    id int,
    item_brandno varchar(50),
    item_clsno varchar(50),
    item_no varchar(50),
    limit_vip numeric(16,4),
    plan_desc nvarchar(100),
    plan_name nvarchar(100),
    plan_no varchar(50),
    price numeric(16,4),
    rate numeric(16,4),
    rule_no varchar(50),
    sale_price numeric(16,4),
    vip_type varchar(50),
    week varchar(50),
    [limit] numeric(16,4)
)
go
create table t_rm_plan_master (
    plan_no varchar(100),
    plan_name nvarchar(100),
    vip_type varchar(100),
    range_flag varchar(100),
    rule_flag varchar(100),
    rule_no varchar(100),
    rule_condition varchar(100),
    rule_result varchar(100),
    rule_describe nvarchar(100),
    plu_flag varchar(100),
    row_id int,
    branch_no varchar(100),
    confirm_date datetime,
    select_flag bit,
    cross_flag varchar(100),
    amt numeric(16,4),
    approve_flag varchar(50),
    begin_date datetime,
    confirm_man varchar(50),
    end_date datetime,
    ex_amt numeric(16,4),
    multiple_flag varchar(50),
    oper_branch varchar(50),
    oper_date datetime,
    oper_man varchar(50),
    plan_memo nvarchar(100),
    sale_price numeric(16,4),
    stop_date datetime,
    stop_man varchar(50),
    week varchar(50)
)
go
create table t_rm_plan_rule (
    plu_flag varchar(50),
    posid varchar(50),
    range_flag varchar(50),
    rule_condition varchar(50),
    rule_describe nvarchar(100),
    rule_no varchar(50),
    rule_result varchar(50)
)
go
create table t_rm_pos_account (
    branch_no varchar(50),
    cashier_id varchar(50),
    com_flag varchar(50),
    end_time datetime,
    flow_id int,
    hand_amt numeric(16,4),
    oper_date datetime,
    pos_no varchar(50),
    sale_amt numeric(16,4),
    start_time datetime
)
go
create table t_rm_protion_rule (
    flow_no numeric(16,4),
    branch_no varchar(100),
    special_type varchar(100),
    sheet_no varchar(100),
    pro_des varchar(100),
    discount numeric(16,4),
    limit_amt numeric(16,4),
    limit_qty numeric(16,4),
    give_type varchar(100),
    start_date datetime,
    end_date datetime,
    dec_rate numeric(16,4),
    oper_id varchar(100),
    oper_date datetime,
    approve_flag varchar(100),
    approve_id varchar(100),
    approve_time datetime,
    modify_date varchar(100),
    com_flag varchar(100),
    item_clsno varchar(100),
    clspp_flag varchar(100)
)
go
create table t_rm_salecls_info (
    pos_id varchar(100),
    big_cls varchar(100),
    item_clsname nvarchar(100)
)
go
create table t_rm_salecust_info_temp (
    temp_cust_no varchar(100),
    cust_name nvarchar(100),
    cust_man varchar(100),
    cust_addr nvarchar(100),
    cust_tel varchar(100),
    cust_other1 varchar(100),
    cust_other2 varchar(100),
    cust_other3 varchar(100)
)
go
create table t_rm_salecust_send (
    flow_no varchar(100),
    branch_no varchar(100),
    cust_name nvarchar(100),
    cust_man varchar(100),
    cust_addr nvarchar(100),
    cust_tel varchar(100),
    cust_other1 varchar(100),
    cust_other2 varchar(100),
    cust_other3 varchar(100),
    take_change numeric(16,4),
    send_oper varchar(100),
    sale_amt numeric(16,4),
    pay_flag varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    real_date datetime
)
go
create table t_rm_saleflow (
    source_money numeric(16,4),
    is_sale_gift bit,
    fresh_sque varchar(100),
    memo nvarchar(100),
    sale_name nvarchar(100),
    com_no numeric(16,4),
    flow_id numeric(16,4),
    flow_no varchar(100),
    branch_no varchar(100),
    item_no varchar(100),
    source_price numeric(16,4),
    sale_price numeric(16,4),
    cost_price numeric(16,4),
    sale_qnty numeric(16,4),
    sale_money numeric(16,4),
    sell_way varchar(100),
    oper_id varchar(100),
    sale_man varchar(100),
    oper_date datetime,
    shift_no numeric(16,4),
    com_flag varchar(100),
    spec_flag varchar(100),
    pref_amt numeric(16,4),
    in_price numeric(16,4),
    ralvibex_num numeric(16,4),
    dec_rate numeric(16,4),
    card_id varchar(100),
    card_no varchar(100),
    pro_id int,
    clss_rate numeric(16,4),
    sale_rate numeric(16,4),
    sale_duty_rate numeric(16,4),
    plan_no varchar(100),
    serials_no varchar(100),
    posid varchar(100),
    last_item_name nvarchar(100),
    item_clsno varchar(100),
    price numeric(16,4),
    vip_price numeric(16,4),
    vip_price2 numeric(16,4),
    vip_price3 numeric(16,4),
    vip_price4 numeric(16,4),
    vip_price5 numeric(16,4),
    item_brand varchar(100),
    combine_sta int,
    sale_flag int,
    item_stock varchar(100),
    en_dis varchar(100),
    change_price varchar(100),
    measure_flag int,
    promote_flag varchar(100),
    dpfm_type varchar(100),
    vip_ralvibex_flag varchar(100),
    vip_ralvibex_num numeric(16,4),
    allow_flag varchar(100),
    source_vip_price numeric(16,4),
    temp_vip_price numeric(16,4),
    is_muchunit bit,
    unit_no2 varchar(100),
    item_unitcode varchar(100),
    unit_qty numeric(16,4),
    sale_min_price numeric(16,4),
    maf_add_price numeric(16,4),
    ranking_no varchar(100),
    count_qnty numeric(16,4),
    maf_price_memo nvarchar(100),
    stock_num numeric(16,4),
    en_gift varchar(100),
    item_rem varchar(100),
    milk_flag varchar(100),
    item_picture varchar(100),
    temp_vip_jf numeric(16,4),
    temp_rec_flow_id int,
    temp_dram_flag varchar(100),
    brand_rate numeric(16,4),
    gift_msg varchar(50),
    sale_amt numeric(16,4),
    up_flag varchar(50)
)
go
create table t_rm_saleman (
    branch_no varchar(100),
    sale_id varchar(100),
    sale_name nvarchar(100),
    sale_status varchar(100),
    memo nvarchar(100),
    return_rate numeric(16,4),
    sale_duty varchar(100),
    sale_duty_rate numeric(16,4),
    item_no varchar(50),
    oper_date datetime,
    real_qty numeric(16,4)
)
go
create table t_rm_saleman_breakpoint (
    branch_no varchar(50),
    change_type varchar(50),
    com_no varchar(50),
    sale_id varchar(50),
    tempno varchar(50)
)
go
create table t_rm_saleman_detail (
    nibs_id varchar(50),
    sale_id varchar(50)
)
go
create table t_rm_salespe_info (
    flow_id numeric(16,4),
    flow_no varchar(100),
    branch_no varchar(100),
    pay_way varchar(100),
    cust_name nvarchar(100),
    cust_man varchar(100),
    cust_addr nvarchar(100),
    cust_tel varchar(100),
    cust_other1 varchar(100),
    cust_other2 varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    sale_amt numeric(16,4),
    pay_flag varchar(100),
    pay_no varchar(100),
    pay_amt numeric(16,4),
    pay_oper varchar(100),
    pay_date datetime,
    com_flag varchar(100),
    temp_cust_no varchar(100),
    payed_amt numeric(16,4)
)
go
create table t_rm_spec_price (
    flow_no varchar(100),
    item_no varchar(100),
    branch_no varchar(100),
    special_type varchar(100),
    sheet_no varchar(100),
    pro_des varchar(100),
    sort_no varchar(100),
    port_no varchar(100),
    old_price numeric(16,4),
    spe_price numeric(16,4),
    discount numeric(16,4),
    sale_qty numeric(16,4),
    limited_qty numeric(16,4),
    sold_qty numeric(16,4),
    start_date datetime,
    end_date datetime,
    begin_time varchar(100),
    end_time varchar(100),
    week varchar(100),
    dec_rate numeric(16,4),
    reach_val numeric(16,4),
    add_val numeric(16,4),
    gift_item varchar(100),
    gift_qty varchar(100),
    modify_date datetime,
    com_flag varchar(100),
    gift_price varchar(100),
    reach_vip numeric(16,4),
    vip_type varchar(100),
    cls_flag varchar(100),
    cls_list varchar(100),
    item_name nvarchar(100)
)
go
create table t_rm_tend_add_detail (
    branch_no varchar(50),
    card_id varchar(50),
    card_no varchar(50),
    flow_no varchar(50),
    item_no varchar(50),
    oper_date datetime,
    oper_id varchar(50),
    real_qty numeric(16,4),
    remain_qty numeric(16,4)
)
go
create table t_rm_tend_consume_detail (
    branch_no varchar(50),
    card_id varchar(50),
    card_no varchar(50),
    com_flag varchar(50),
    flow_no varchar(50),
    item_no varchar(50),
    oper_date datetime,
    oper_id varchar(50),
    real_qty numeric(16,4),
    remain_amt numeric(16,4),
    remain_qty numeric(16,4),
    sale_man varchar(50),
    sale_price numeric(16,4)
)
go
create table t_rm_tend_vip_conver_detail (
    flow_id numeric(16,4),
    sheet_no varchar(100),
    item_no varchar(100),
    real_qty numeric(16,4),
    sale_price numeric(16,4),
    remain_qty numeric(16,4),
    remain_amt numeric(16,4),
    num1 numeric(16,4),
    comments varchar(100),
    old_qty numeric(16,4),
    old_amt numeric(16,4),
    other_amt numeric(16,4),
    spec_price numeric(16,4),
    real_operdate datetime,
    begin_date datetime
)
go
create table t_rm_tend_vip_conver_master (
    sheet_no varchar(100),
    card_id varchar(100),
    card_no varchar(100),
    oper_date datetime,
    work_date datetime,
    oper_id varchar(100),
    confirm_man varchar(100),
    ori_item_no varchar(100),
    ori_qty numeric(16,4),
    remain_qty numeric(16,4),
    sale_price numeric(16,4),
    sheet_amt numeric(16,4),
    approve_flag varchar(100),
    com_flag varchar(100),
    comments varchar(100),
    branch_no varchar(100),
    sale_man_id varchar(100),
    print_num int,
    pay_way varchar(100),
    trans_no varchar(100)
)
go
create table t_rm_tend_vip_info (
    card_id varchar(100),
    card_no varchar(100),
    item_no varchar(100),
    limit_qty numeric(16,4),
    real_qty numeric(16,4),
    sale_price numeric(16,4),
    limit_amt numeric(16,4),
    comments varchar(100),
    com_flag varchar(100),
    real_operdate datetime,
    use_qty numeric(16,4)
)
go
create table t_rm_tend_vip_type (
    type_id varchar(100),
    item_no varchar(100),
    sale_price numeric(16,4),
    comments varchar(100),
    com_flag varchar(100)
)
go
create table t_rm_vip_acclist (
    flow_id numeric(16,4),
    card_id varchar(100),
    card_no varchar(100),
    card_type varchar(100),
    branch_no varchar(100),
    oper_type varchar(100),
    oper_id varchar(100),
    ope_date datetime,
    flow_no varchar(100),
    consum_amt numeric(16,4),
    ralvibex_num numeric(16,4),
    new_cardno varchar(100),
    oper_des varchar(100),
    memo nvarchar(100),
    com_flag varchar(100),
    birthday datetime,
    item_clsno varchar(50),
    item_name nvarchar(100),
    item_no varchar(50),
    mobile varchar(50),
    oper_date datetime,
    real_qty numeric(16,4),
    sale_id varchar(50),
    type_id varchar(50),
    up_flag varchar(50),
    vip_name nvarchar(100),
    vip_tel varchar(50)
)
go
create table t_rm_vip_discount (
    vip_type varchar(100),
    ralvibex_num numeric(16,4),
    ralvibex_disc numeric(16,4),
    memo nvarchar(100)
)
go
create table t_rm_vip_good (
    vg_no varchar(100),
    vg_num int,
    vg_vip_num numeric(16,4),
    vg_bdate datetime,
    vg_edate datetime,
    vg_branch_no varchar(100),
    vg_limit_num int
)
go
create table t_rm_vip_good_flow (
    branch_no varchar(50),
    card_id varchar(50),
    com_flag varchar(50),
    flow_no varchar(50),
    item_no varchar(50),
    item_num numeric(16,4),
    memo nvarchar(100),
    oper_date datetime,
    oper_id varchar(50),
    vip_no varchar(50),
    vip_num numeric(16,4)
)
go
-- The member file's extension fields (FrmMemberInfo: sys_var_id vip_pro_code1..10 and the caption).
create table t_rm_vip_extend (
    sys_var_id nvarchar(100),
    property_value nvarchar(100)
)
go
create table t_rm_vip_info (
    vip_no varchar(100),
    vip_name nvarchar(100),
    vip_type varchar(100),
    lang varchar(100),
    dec_rate numeric(16,4),
    balance numeric(16,4),
    birthday datetime,
    sex varchar(100),
    tel varchar(100),
    bp varchar(100),
    address nvarchar(100),
    zip varchar(100),
    email varchar(100),
    feild_date datetime,
    start_date datetime,
    end_date datetime,
    init_branch_no varchar(100),
    com_oper varchar(100),
    com_worker varchar(100),
    flag varchar(100),
    flow_no varchar(100),
    memo nvarchar(100),
    gift_branchno varchar(100),
    card_id varchar(100),
    card_no varchar(100),
    card_type varchar(100),
    vip_sex varchar(100),
    vip_add varchar(100),
    vip_zip varchar(100),
    vip_tel varchar(100),
    vip_email varchar(100),
    vip_tax numeric(16,4),
    card_status varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    vip_start_date datetime,
    vip_end_date datetime,
    use_num int,
    social_id varchar(100),
    save_amt numeric(16,4),
    residual_amt varchar(100),
    consum_amt numeric(16,4),
    consum_count int,
    company varchar(100),
    duty varchar(100),
    degree varchar(100),
    mobile varchar(100),
    homeplace varchar(100),
    reg_place varchar(100),
    live_place varchar(100),
    marriage varchar(100),
    salary_level varchar(100),
    nation varchar(100),
    height numeric(16,4),
    weight numeric(16,4),
    blood_type varchar(100),
    favor varchar(100),
    now_ralvibex_num numeric(16,4),
    ralvibex_num numeric(16,4),
    dec_num numeric(16,4),
    pass varchar(100),
    modify_date datetime,
    com_flag varchar(100),
    photo varchar(100),
    father_card varchar(100),
    item_amt numeric(16,4),
    branch_no varchar(100),
    sav_start_date datetime,
    sav_end_date datetime,
    source_card_id varchar(100),
    vip_add1 varchar(100),
    vip_add2 varchar(100),
    annex_property1 varchar(100),
    annex_property2 varchar(100),
    annex_property3 varchar(100),
    annex_property4 varchar(100),
    annex_property5 varchar(100),
    annex_property6 varchar(100),
    annex_property7 varchar(100),
    annex_property8 varchar(100),
    annex_property9 varchar(100),
    annex_property10 varchar(100),
    picture_type varchar(100),
    vip_spec_date1 datetime,
    vip_spec_date2 datetime,
    vip_spec_date3 datetime,
    bth_flag varchar(100),
    vip_credentials varchar(100),
    vip_work varchar(100),
    vip_intent varchar(100),
    pur_hobbies varchar(100),
    characteristics varchar(100),
    vip_trade varchar(100),
    vip_rem varchar(100),
    oper_id_make varchar(100),
    oper_date_make datetime,
    oper_date_gi datetime,
    oper_id_gi varchar(100),
    is_makecard varchar(100),
    type_name nvarchar(100),
    sale_way varchar(100),
    price_type int,
    saving_flag varchar(100),
    discount numeric(16,4),
    discount2 numeric(16,4),
    remain_amt numeric(16,4),
    ralvibex_amt numeric(16,4),
    sale_amt numeric(16,4),
    item_flag varchar(100),
    ralvibex_flag varchar(100),
    last_remain_amt numeric(16,4),
    limit_times numeric(16,4),
    ic_type varchar(100),
    update_ralvibex numeric(16,4),
    update_amt numeric(16,4),
    send_amt numeric(16,4),
    send_start_date datetime,
    send_end_date datetime,
    isalive varchar(50),
    item_no varchar(50)
)
go
create table t_rm_vip_info_breakpoint (
    card_id varchar(50),
    change_type varchar(50),
    com_no varchar(50),
    tempno varchar(50)
)
go
create table t_rm_vip_motherhood_identity (
    card_id varchar(100),
    baby_sex varchar(100),
    baby_birthday_date datetime,
    brand1 varchar(100),
    brand2 varchar(100),
    baby_name nvarchar(100),
    baby_rem varchar(100),
    baby_property1 varchar(100),
    baby_property2 varchar(100),
    baby_property3 varchar(100),
    motherhood_identity_1 varchar(100),
    motherhood_identity_2 varchar(100),
    motherhood_identity_3 varchar(100),
    motherhood_identity_4 varchar(100),
    motherhood_identity_5 varchar(100)
)
go
create table t_rm_vip_reference (
    branch_no varchar(50),
    memo nvarchar(100),
    oper_id varchar(50),
    posid varchar(50),
    sys_var_id varchar(50),
    sys_var_name nvarchar(100),
    sys_var_value numeric(16,4),
    vip_type varchar(50)
)
go
create table t_rm_vip_savelist (
    branch_no varchar(50),
    card_id varchar(50),
    card_no varchar(50),
    card_type varchar(50),
    com_flag varchar(50),
    consum_amt numeric(16,4),
    flow_id int,
    flow_no varchar(50),
    memo nvarchar(100),
    new_cardno varchar(50),
    ope_date datetime,
    oper_des varchar(50),
    oper_id varchar(50),
    oper_type varchar(50),
    payway varchar(50),
    ralvibex_num numeric(16,4),
    real_amt numeric(16,4),
    residue_amt varchar(100),
    sav_amt numeric(16,4)
)
go
create table t_rm_vip_set (
    vip_type varchar(100),
    jf_type varchar(100),
    vip_item_cls varchar(100),
    low_amt numeric(16,4),
    high_amt numeric(16,4),
    vip_amt numeric(16,4),
    vip_num int,
    memo nvarchar(100)
)
go
create table t_rm_vip_type (
    type_id varchar(100),
    type_name nvarchar(100),
    sale_way varchar(100),
    discount numeric(16,4),
    discount2 numeric(16,4),
    oper_id varchar(100),
    oper_date datetime,
    ralvibex_flag varchar(100),
    ralvibex_amt numeric(16,4),
    sale_amt numeric(16,4),
    limit_times numeric(16,4),
    card_type varchar(100),
    ic_type varchar(100),
    saving_flag varchar(100),
    memo nvarchar(100),
    price_type int,
    item_flag varchar(100),
    update_ralvibex numeric(16,4),
    update_amt numeric(16,4),
    sheet_id varchar(50)
)
go
create table t_sys_cm_breakpoint (
    bk_flag varchar(50),
    com_table varchar(50),
    maxflowid varchar(50),
    pos_id varchar(50),
    posid varchar(50)
)
go
create table t_sys_columns (
    frm_id varchar(100),
    table_id int,
    frm_name nvarchar(100),
    page_size int,
    def_page_size int,
    col_id varchar(100),
    col_order varchar(100),
    col_name nvarchar(100),
    col_flag varchar(100),
    col_format varchar(100),
    col_defname nvarchar(100),
    col_width varchar(100),
    col_defwidth varchar(100),
    col_visible varchar(100),
    col_print varchar(100),
    col_defvisible varchar(100),
    oper_id varchar(50),
    col_checkbox varchar(1),
    col_combobox varchar(100)
)
go
create table t_sys_customer (
    name nvarchar(100),
    branch_no varchar(100),
    man varchar(100),
    address nvarchar(100),
    zip varchar(100),
    email varchar(100),
    tel varchar(100),
    fax varchar(100),
    acct_back varchar(100),
    acct_no varchar(100),
    tax_no varchar(100)
)
go
create table t_sys_gift_item_cls (
    flow_id int,
    item_clsno varchar(20)
)
go
create table t_sys_mailmsg_info (
    msg_from varchar(100),
    msg_branch varchar(100),
    msg_oper varchar(100),
    msg_subject varchar(100),
    msg_detail varchar(100),
    oper_date datetime,
    flow_id numeric(16,4),
    msg_type varchar(100),
    msg_flag varchar(100),
    oper_id varchar(100),
    com_flag varchar(100)
)
go
create table t_sys_menu (
    menu_id varchar(100),
    menu_name nvarchar(100),
    menu_code varchar(100),
    menu_type varchar(100),
    open_type varchar(100),
    open_parameter varchar(100),
    branch_flag varchar(100),
    normal_flag varchar(100),
    flag1 varchar(100),
    flag2 varchar(100),
    flag3 varchar(100),
    memo nvarchar(100),
    net_flag varchar(100),
    net_menu_code varchar(100),
    net_open_parameter varchar(100),
    net_parent_mode varchar(100)
)
go
create table t_sys_menu_branch_desktop (
    branch_no varchar(100),
    menu_id varchar(100),
    sort_no int,
    memo nvarchar(100)
)
go
create table t_sys_oper_data_grant (
    oper_id varchar(100),
    item_no varchar(100),
    grant_type varchar(100)
)
go
create table t_sys_oper_grant (
    oper_id varchar(100),
    func_id varchar(100),
    grant0 varchar(100),
    grant1 varchar(100),
    grant2 varchar(100),
    grant3 varchar(100),
    grant4 varchar(100),
    grant5 varchar(100),
    grant6 varchar(100),
    grant7 varchar(100),
    grant8 varchar(100),
    grant9 varchar(100),
    other varchar(100)
)
go
create table t_sys_operator (
    oper_id varchar(100),
    oper_name nvarchar(100),
    oper_pw varchar(100),
    oper_status varchar(100),
    oper_type varchar(100),
    last_time datetime,
    output_rate numeric(16,4),
    branch_no varchar(100),
    data_grant varchar(100),
    confirm_pw varchar(100),
    cash_grant varchar(100),
    limit_discount numeric(16,4),
    save_discount numeric(16,4),
    contral_center varchar(100),
    price_grant varchar(100),
    group_id varchar(100),
    role_id varchar(100),
    charge varchar(100),
    grant_type varchar(100),
    area_manager varchar(100),
    oper_flag varchar(100),
    cashier_pro_id varchar(50),
    cashier_status varchar(50),
    sheet_id varchar(50)
)
go
create table t_sys_operator_breakpoint (
    branch_no varchar(50),
    change_type varchar(50),
    com_no varchar(50),
    oper_id varchar(50),
    tempno varchar(50)
)
go
create table t_sys_operator_log (
    flow_id numeric(16,4),
    oper_date datetime,
    oper_id varchar(100),
    computer_name nvarchar(100),
    trans_no varchar(100),
    description nvarchar(100),
    memo nvarchar(100),
    branch_no varchar(100)
)
go
create table t_sys_plukey (
    item_no varchar(100),
    item_name nvarchar(100),
    plu_key varchar(100),
    memo nvarchar(100),
    branch_no varchar(100),
    code_id varchar(50),
    type_no varchar(50)
)
go
create table t_sys_pos_display (
    disp_light int,
    flowid int,
    branch_no varchar(100),
    dev_name nvarchar(100),
    dev_std int,
    port_type varchar(100),
    baudrate numeric(16,4),
    parity varchar(100),
    databit int,
    stopbit int,
    flag_dtr int,
    flag_rts int,
    disp_lines int,
    disp_lang varchar(100),
    disp_length int,
    init_cmd varchar(100),
    disp_cmd_10 varchar(100),
    disp_cmd_11 varchar(100),
    disp_cmd_12 varchar(100),
    disp_cmd_20 varchar(100),
    disp_cmd_21 varchar(100),
    disp_cmd_22 varchar(100),
    disp_black varchar(100),
    disp_price varchar(100),
    disp_total varchar(100),
    disp_paid varchar(100),
    disp_chge varchar(100),
    func_sound int,
    sound_cmd1 varchar(100),
    sound_cmd2 varchar(100),
    sound_cmd3 varchar(100)
)
go
create table t_sys_pos_downfile_status (
    down_flag varchar(50),
    filename nvarchar(100),
    posid varchar(50)
)
go
create table t_sys_pos_printer (
    flowid int,
    branch_no varchar(100),
    dev_name nvarchar(100),
    dev_std int,
    port_type varchar(100),
    baudrate numeric(16,4),
    databit int,
    stopbit int,
    flag_dtr int,
    flag_rts int,
    printer_hz varchar(100),
    printer_type int,
    printer_delay int,
    printer_init varchar(100),
    printer_big varchar(100),
    printer_cut varchar(100),
    card_no varchar(50),
    cashier_no varchar(50),
    item_no varchar(50),
    memo nvarchar(100),
    oper_date datetime,
    parity varchar(50),
    sheet_no varchar(50)
)
go
create table t_sys_pos_status (
    posid varchar(100),
    posdesc nvarchar(100),
    hostip varchar(100),
    hostname nvarchar(100),
    operdate varchar(100),
    amount numeric(16,4),
    orderqty numeric(16,4),
    lasttime datetime,
    lastcashier varchar(100),
    status varchar(100),
    other varchar(100),
    com_flag varchar(100),
    branch_no varchar(50),
    filename nvarchar(100),
    sys_var_id varchar(50),
    sys_var_value numeric(16,4)
)
go
create table t_sys_scales_type (
    type_id varchar(10),
    type_name nvarchar(40),
    hard_type varchar(50)
)
go
create table t_sys_sheet_no (
    sheet_id varchar(100),
    trans_type varchar(100),
    sheet_name nvarchar(100),
    in_flag varchar(100),
    sheet_value numeric(16,4),
    sheet_type varchar(100),
    sheet_flag varchar(100),
    dw_code varchar(100),
    approve_flag varchar(100),
    w_code varchar(100),
    parm varchar(100),
    master_dwo varchar(100),
    detail_dwo varchar(100),
    current_temp varchar(100),
    default_price1 varchar(100),
    default_price2 varchar(100),
    modify_price varchar(100),
    up_rate numeric(16,4),
    dn_rate numeric(16,4),
    print_num int,
    change_cost varchar(100)
)
go
create table t_sys_sheet_paper_size (
    paper_name nvarchar(100),
    frm_id varchar(100),
    oper_id varchar(100),
    oper_date datetime,
    paper_width numeric(16,4),
    paper_height numeric(16,4),
    paper_top numeric(16,4),
    paper_left numeric(16,4),
    paper_bottom numeric(16,4),
    paper_right numeric(16,4),
    memo nvarchar(100)
)
go
create table t_sys_sheetno_flow (
    branch_no varchar(50),
    datamodel varchar(50),
    entity varchar(50),
    fieldname nvarchar(100),
    fieldvalue varchar(50),
    last_time datetime,
    mastertablename nvarchar(100),
    sheet_id varchar(50),
    sheet_value int,
    sheetflag varchar(50),
    sql varchar(50),
    temp_value int
)
go
create table t_sys_system (
    sys_var_id varchar(100),
    sys_var_name nvarchar(100),
    sys_var_value varchar(100),
    is_changed varchar(100),
    sys_var_desc nvarchar(100),
    sys_ver_flag varchar(100),
    sys_inited varchar(100),
    memo nvarchar(100),
    branch_no varchar(100),
    oper_id varchar(100),
    item_clsno varchar(50),
    vch_file nvarchar(4000)
)
go
create table t_wm_sheet_detail (
    num1 numeric(16,4),
    come_num numeric(16,4),
    flow_id numeric(16,4),
    sheet_no varchar(100),
    item_no varchar(100),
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
    memo nvarchar(100),
    memo1 nvarchar(100),
    item_unitcode varchar(100),
    unit_no2 varchar(100),
    product_date datetime,
    send_large_qty numeric(16,4)
)
go
create table t_wm_sheet_master (
    supcust_name nvarchar(100),
    branch_name nvarchar(100),
    order_name nvarchar(100),
    rc_amt numeric(16,4),
    no_pay_amt numeric(16,4),
    should_amt numeric(16,4),
    already_amt numeric(16,4),
    sheet_no varchar(100),
    trans_no varchar(100),
    db_no varchar(100),
    voucher_no varchar(100),
    branch_no varchar(100),
    supcust_no varchar(100),
    pay_way varchar(100),
    discount numeric(16,4),
    sheet_dct varchar(100),
    coin_no varchar(100),
    paid_amt numeric(16,4),
    order_status varchar(100),
    approve_flag varchar(100),
    oper_id varchar(100),
    oper_name nvarchar(100),
    order_man varchar(100),
    confirm_man varchar(100),
    oper_date datetime,
    work_date datetime,
    valid_date datetime,
    pay_date datetime,
    trans_flag varchar(100),
    acct_flag varchar(100),
    sheet_amt numeric(16,4),
    branch_flag varchar(100),
    com_flag varchar(100),
    memo nvarchar(100),
    print_num int,
    modified_id varchar(100),
    modified_date datetime,
    sale_way varchar(100),
    total_money numeric(16,4)
)
go
create table sys_verfile (
    version varchar(50),
    filename varchar(100),
    filesize int,
    filebody image,
    is_branch_file char(1)
)
go
-- The charge details of the customer and store accounts, and the stock limits the stock alert reads.
create table t_fm_charge_detail (
    flow_id numeric(16,4),
    sheet_no varchar(50),
    charge_no varchar(50),
    sub_amt numeric(16,4),
    remark nvarchar(500),
    oper_id varchar(50),
    oper_date datetime
)
go
create table t_im_stock_target (
    branch_no varchar(50),
    item_no varchar(50),
    max_qty numeric(16,4),
    min_qty numeric(16,4)
)
go
-- The member sheets and the salesmen's item day sums the member and commission reports read.
create table t_vip_sheet_master (
    sheet_no varchar(50),
    db_no varchar(10)
)
go
create table t_vip_sheet_detail (
    sheet_no varchar(50),
    item_no varchar(50),
    real_qty numeric(16,4),
    send_qty numeric(16,4),
    orgi_price numeric(16,4),
    valid_price numeric(16,4),
    sale_price numeric(16,4),
    cost_price numeric(16,4)
)
go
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
go
create view At_Much_Unit as
    select distinct unit_no as unit_no2, unit_no as unit_no1 from t_bd_item_much_unit
go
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
create function dbo.fn_get_sup_name(@supcust_no varchar(20), @supcust_flag varchar(1)) returns nvarchar(100)
as
begin
    return (select sup_name from t_bd_supcust_info where supcust_no = @supcust_no and supcust_flag = @supcust_flag)
end
go
create function dbo.fn_get_item_color(@code_id varchar(20), @type_no varchar(1)) returns nvarchar(100)
as
begin
    return (select code_name from t_bd_base_code where code_id = @code_id and type_no = @type_no)
end
go
create function dbo.fn_get_branch_price(@item_no varchar(20), @price_name varchar(20), @branch_no varchar(20)) returns numeric(16,4)
as
begin
    declare @price numeric(16,4)
    if @price_name = 'vip_price'
        select @price = isnull((select vip_price from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no), (select vip_price from t_bd_item_info where item_no = @item_no))
    else if @price_name = 'price'
        select @price = isnull((select price from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no), (select price from t_bd_item_info where item_no = @item_no))
    else
        select @price = isnull((select sale_price from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no), (select sale_price from t_bd_item_info where item_no = @item_no))
    return @price
end
go
create function dbo.fn_get_valid_price(@item_no varchar(20), @supcust_no varchar(20), @branch_no varchar(20)) returns numeric(16,4)
as
begin
    return isnull((select price from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no), (select price from t_bd_item_info where item_no = @item_no))
end
go
create function dbo.fn_get_base_price(@item_no varchar(20), @supcust_no varchar(20), @branch_no varchar(20)) returns numeric(16,4)
as
begin
    return isnull((select base_price from t_pc_branch_price where item_no = @item_no and branch_no = @branch_no), (select base_price from t_bd_item_info where item_no = @item_no))
end
go
create function dbo.fn_get_scheme_price(@item_no varchar(20), @to_branch_no varchar(20), @from_branch_no varchar(20), @login_branch_no varchar(20)) returns numeric(16,4)
as
begin
    return isnull((select base_price from t_pc_branch_price where item_no = @item_no and branch_no = @to_branch_no), (select base_price from t_bd_item_info where item_no = @item_no))
end
go
create function dbo.fn_is_has_right_of_plan(@oper_id varchar(20), @plan_no varchar(20)) returns int
as
begin
    return 1
end
go
create procedure pr_get_item_info @item_no varchar(20), @branch_no varchar(20)
as
    select i.item_no, i.item_subno, i.item_name, i.item_subname, i.item_clsno, i.unit_no, i.item_picture, i.pro_code1, i.pro_code2,
        isnull(p.price, i.price) as price, isnull(p.sale_price, i.sale_price) as sale_price, isnull(p.vip_price, i.vip_price) as vip_price,
        isnull(p.vip_price2, i.vip_price2) as vip_price2, isnull(p.vip_price3, i.vip_price3) as vip_price3, isnull(p.vip_price4, i.vip_price4) as vip_price4,
        isnull(p.vip_price5, i.vip_price5) as vip_price5, i.measure_flag, i.item_brand, i.combine_sta, i.status, isnull(p.sale_flag, i.sale_flag) as sale_flag,
        i.item_stock, i.en_dis, i.change_price, i.promote_flag, i.dpfm_type, i.return_rate, c.return_rate as clss_rate, b.return_rate as Brand_rate,
        i.vip_ralvibex_flag, i.allow_flag, i.vip_ralvibex_num, i.price as cost_price, i.sup_rate, i.fresh_sque, i.item_size,
        isnull(p.sale_min_price, i.sale_min_price) as sale_min_price
    from t_bd_item_info i left join t_bd_item_cls c on c.item_clsno = i.item_clsno
        left join t_bd_item_brand b on b.item_brandno = i.item_brand
        left join t_pc_branch_price p on p.item_no = i.item_no and p.branch_no = @branch_no
    where i.item_no = @item_no
go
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
        oper_date, shift_no, spec_flag, pref_amt, in_price, ralvibex_num, dec_rate, card_id, card_no, pro_id, clss_rate, brand_rate, sale_rate, sale_duty_rate, plan_no, gift_msg, com_flag)
    values (@flow_no, @flow_id, @branch_no, @item_no, @source_price, @sale_price, @cost_price, @sale_qnty, @sale_money, @sell_way, @oper_id, @sale_man,
        @oper_date, @shift_no, @spec_flag, @pref_amt, @in_price, @ralvibex_num, @dec_rate, @card_id, @card_no, @pro_id, @clss_rate, @Brand_rate, @sale_rate, @sale_duty_rate, @plan_no, @gift_msg, '1')
    set @outParam = ''
go
create procedure p_payflow_upload @flow_no varchar(20), @flow_id numeric(16,4), @sale_amount numeric(16,4), @branch_no varchar(6), @pay_way varchar(3),
    @sell_way varchar(1), @card_no varchar(20), @card_id varchar(20), @vip_no varchar(20), @coin_no varchar(3), @coin_rate numeric(16,4), @pay_amount numeric(16,4),
    @oper_date datetime, @oper_id varchar(4), @sale_man varchar(4), @cashier_no varchar(4), @memo varchar(40), @voucher_no varchar(18), @shift_no numeric(16,4), @rdm_no varchar(30)
as
    if not exists (select 1 from t_rm_payflow where flow_no = @flow_no and flow_id = @flow_id)
        insert into t_rm_payflow (flow_no, flow_id, sale_amount, branch_no, pay_way, sell_way, card_no, card_id, vip_no, coin_no, coin_rate, pay_amount,
            oper_date, oper_id, sale_man, cashier_no, memo, voucher_no, shift_no, rdm_no, com_flag)
        values (@flow_no, @flow_id, @sale_amount, @branch_no, @pay_way, @sell_way, @card_no, @card_id, @vip_no, @coin_no, @coin_rate, @pay_amount,
            @oper_date, @oper_id, @sale_man, @cashier_no, @memo, @voucher_no, @shift_no, @rdm_no, '1')
go
create procedure p_acclist_upload @flow_no varchar(20), @card_id varchar(20), @card_no varchar(20), @card_type varchar(2), @branch_no varchar(6),
    @oper_type varchar(1), @oper_id varchar(4), @ope_date datetime, @consume_amt numeric(16,4), @ralvibex_num numeric(16,4), @oper_des varchar(18), @memo varchar(200)
as
    if not exists (select 1 from t_rm_vip_acclist where flow_no = @flow_no and card_id = @card_id and oper_type = @oper_type)
        insert into t_rm_vip_acclist (flow_no, card_id, card_no, card_type, branch_no, oper_type, oper_id, ope_date, consum_amt, ralvibex_num, oper_des, memo, com_flag)
        values (@flow_no, @card_id, @card_no, @card_type, @branch_no, @oper_type, @oper_id, @ope_date, @consume_amt, @ralvibex_num, @oper_des, @memo, '1')
go
-- A stored-value payment whose sale was never saved: the till's next start finds the card's
-- t_rm_vip_savelist row under the flow number it is about to use (IsExistStorPay) and hands back
-- the balance before that payment (encrypted ×10000, as residual_amt is kept); the flow's rows of
-- the card go, so the money is given back once.
create procedure Pr_Delete_StorPay @flow_no varchar(20), @residuamt varchar(100), @card_id varchar(20)
as
    update t_rm_vip_info set residual_amt = @residuamt where card_id = @card_id
    delete from t_rm_vip_savelist where flow_no = @flow_no and card_id = @card_id
go
-- Rows a new store needs
insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status, zbtg_flag, display_flag, com_grant, account, indep_bal, dec_rate) values ('000', N'总部', '2', '0', '0', '0', '1', '1', '0', '0', 0)
insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status, zbtg_flag, display_flag, com_grant, account, indep_bal, dec_rate) values ('001006', N'生鲜一店', '2', '1', '0', '0', '1', '1', '0', '0', 0)
insert into t_sys_customer (name, branch_no, address, tel) values (N'生鲜一店', '000', N'', '')
insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('MoneyMask', N'金额显示格式', 'N2', '000')
insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('NumberMask', N'数量显示格式', 'N2', '000')
insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('sys_version_no', N'系统版本', '0', '000')
insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('Record_OperLog', N'操作日志记录', '0', '000')
insert into t_sys_system (sys_var_id, sys_var_name, sys_var_value, branch_no) values ('single_login', N'单点登录', '0', '000')
-- The class, brand, supplier and customer area that new items, purchases and customers name until head office sends its own
insert into t_bd_item_cls (item_clsno, item_clsname, cls_parent, display_flag) values ('01', N'生鲜', '', '1')
insert into t_bd_item_brand (item_brandno, item_brandname, brand_parent, display_flag) values ('01', N'散装', '', '1')
insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, display_flag) values ('0001', 'S', N'生鲜供应商', '1')
insert into t_bd_supcust_area (supcust_clsno, supcust_clsname, supcust_flag, supcust_cls_parent, supcust_display_flag, supcust_comp_rate) values ('01', N'本地', 'C', '', '1', 0)
-- The member card type that new members name until head office sends its own
insert into t_rm_vip_type (type_id, type_name, sale_way, discount, discount2, oper_id, oper_date, saving_flag, ralvibex_flag) values ('01', N'储值卡', '1', 1, 1, '1001', getdate(), '1', '1')
-- The first operator: 1001 (系统管理员), password 1001, stored as SIEncrypt.Encrypt writes it
insert into t_sys_operator (oper_id, oper_name, oper_pw, oper_status, branch_no, charge, price_grant, grant_type, area_manager, limit_discount, cashier_status) values ('1001', N'系统管理员', '30.-', N'正常', N'全部', '1', '1111111111', '0', '0', 0, N'退出')
-- The till of this machine: host_name() is the machine the script is loaded on
insert into t_sys_pos_status (posid, posdesc, hostip, hostname, status, com_flag) values ('0101', N'1号收银机', '001006', host_name(), '0', '0')
-- The PC scale types of the standard hardware (hard_type 0) that device settings (4104) lists: 99, no scale bundle
insert into t_sys_scales_type (type_id, type_name, hard_type) values ('99', N'不配置设备', '0')
-- Cash, under the name the receipt's 收款方式 search (GCommonDal.GetPayWaySearchFormData) looks RMB up by
insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate, available, status) values ('RMB', '0', N'人民币现金', 1, '1', '1')
-- The till's keys as the key settings (4102) show them by default: sale keys, then pay keys (type p)
insert into t_rm_function (branch_no, func_id, func_name, func_udname, pos_key, flag, type) values
    ('000', 'plu', N'PLU', N'PLU', 'enter', '1', ''),
    ('000', 'can', N'删除', N'删除', 'u', '1', ''),
    ('000', 'num', N'数量', N'数量', '*', '1', ''),
    ('000', 'prc', N'单价', N'单价', 'w', '1', ''),
    ('000', 'dct', N'折扣', N'折扣', 'o', '1', ''),
    ('000', 'dou', N'营业员', N'营业员', 'l', '1', ''),
    ('000', 'vip', N'会员', N'会员', 'm', '1', ''),
    ('000', 'gdj', N'挂单', N'挂单', 'p', '1', ''),
    ('000', 'ret', N'退货', N'退货', 'a', '1', ''),
    ('000', 'ord', N'订货', N'订货', 'z', '1', ''),
    ('000', 'hhj', N'换货', N'换货', 'h', '1', ''),
    ('000', 'giv', N'赠送', N'赠送', 's', '1', ''),
    ('000', 'wgt', N'重量', N'重量', '/', '1', ''),
    ('000', 'prilevo', N'非交易收入', N'非交易收入', 't', '1', ''),
    ('000', 'djf', N'订金返还', N'订金返还', 'k', '1', ''),
    ('000', 'dsh', N'订金收取', N'订金收取', 'd', '1', ''),
    ('000', 'gsh', N'挂账回款', N'挂账回款', 'g', '1', ''),
    ('000', 'key', N'切换键盘', N'切换键盘', 'q', '1', ''),
    ('000', 'opd', N'开钱箱', N'开钱箱', 'x', '1', ''),
    ('000', 'tot', N'结算', N'结算', '+', '1', ''),
    ('000', 'swe', N'连称', N'连称', 'n', '1', ''),
    ('000', 'wdd', N'微订单', N'微订单', 'b', '1', ''),
    ('000', 'zjm', N'助记码', N'助记码', 'j', '1', ''),
    ('000', 'prepackage', N'预包装', N'预包装', 'e', '1', ''),
    ('000', 'rechg', N'充值', N'充值', 'c', '1', '')
insert into t_rm_function (branch_no, func_id, func_name, func_udname, pos_key, flag, type) values
    ('000', 'rmb', N'人民币', N'人民币', '-', '1', 'p'),
    ('000', 'cdt', N'银行卡', N'银行卡', 'y', '1', 'p'),
    ('000', 'jf', N'积分付款', N'积分付款', 'j', '1', 'p'),
    ('000', 'cek', N'支票', N'支票', 'v', '1', 'p'),
    ('000', 'sav', N'储值卡付款', N'储值卡付款', 'f', '1', 'p'),
    ('000', 'gwq', N'购物券', N'购物券', 'e', '1', 'p'),
    ('000', 'gua', N'挂账', N'挂账', 'i', '1', 'p'),
    ('000', 'order', N'订金', N'订金', 'h', '1', 'p'),
    ('000', 'payother', N'付款方式', N'付款方式', ',', '1', 'p'),
    ('000', 'alldis', N'整单折扣', N'整单折扣', 'z', '1', 'p'),
    ('000', 'allcan', N'整单取消', N'整单取消', 'x', '1', 'p'),
    ('000', 'allprc', N'整单议价', N'整单议价', 'c', '1', 'p'),
    ('000', 'zfb', N'支付宝', N'支付宝', 'b', '1', 'p'),
    ('000', 'wxz', N'微信支付', N'微信支付', 'w', '1', 'p')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4000', N'前台管理', 'MENU', '', '1', '', '', '4000')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4102', N'前台设置', 'FUNC', 'S', '1', 'FrmMivotorSettingForPOS', '', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4102', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4103', N'打印设置', 'FUNC', 'S', '1', 'FrmMivotorSettingForPrint', '', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4103', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4104', N'设备设置', 'FUNC', 'S', '1', 'FrmMivotorSettingForDevice', '', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4104', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4105', N'数据重传', 'FUNC', '', '1', 'FrmReTransfer', '', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4105', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4106', N'销售流水查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorSaleFlow', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4106', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5000', N'批发管理', 'MENU', '', '1', '', '', '5000')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5101', N'批发客户', 'FUNC', '', '1', 'FrmWsmCustomerInput', '', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5101', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5102', N'批发销售单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=SO', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5102', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6000', N'会员管理', 'MENU', '', '1', '', '', '6000')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6101', N'会员档案', 'FUNC', '', '1', 'FrmMemberInfo', '', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6101', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6305', N'储值卡充值', 'FUNC', '', '1', 'FrmValueCardRecharge', '', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6305', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7000', N'库存管理', 'MENU', '', '1', '', '', '7000')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('2102', N'采购收货单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=PI', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '2102', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('2104', N'采购退货单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=RO', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '2104', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7101', N'商品档案', 'FUNC', 'S', '1', 'FrmItemList', '', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7101', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7102', N'存货盘点单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=PD', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7102', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7103', N'商品库存汇总', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=StmStockQuery', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7103', '1', '1', '1', '1', '1', '1', '1', '1')
-- The stocktake batch (FrmStmPDInit) that the stocktake sheet (7102) approves
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7104', N'盘点号申请', 'FUNC', '', '1', 'FrmStmPDInit', '', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7104', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8000', N'配送管理', 'MENU', '', '1', '', '', '8000')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8101', N'调出单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=DO', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8101', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8102', N'调入单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=DI', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8102', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B000', N'系统管理', 'MENU', '', '1', '', '', 'B000')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B101', N'系统设置', 'FUNC', 'S', '1', 'FrmSystemSetting', '', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B101', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B102', N'常用功能设置', 'FUNC', '', '1', 'FrmNormal', '', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B102', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B103', N'操作日志', 'FUNC', 'S', '1', 'FrmSysLog', '', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B103', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B104', N'收银对帐', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorOperPay', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B104', '1', '1', '1', '1', '1', '1', '1', '1')
-- The report groups of FrmRpts that the rows above leave out (each area's sub-menu holds 15 buttons).
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4201', N'促销销售查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorPromoteSale', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4201', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4202', N'促销历史查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorPromoteHistory', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4202', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4203', N'流水查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorSaleFlow', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4203', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4204', N'时段销售分析', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorSaleAnalyze', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4204', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4206', N'销售汇总', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorSaleSum', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4206', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4207', N'营业员销售提成', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorSaleManCommissions', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4207', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5201', N'客户销售查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=WsmCusSale', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5201', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5202', N'业务员销售提成', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=WsmOperCommissions', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5202', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5203', N'团购销售查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=WsmSale', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5203', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5204', N'客户往来帐款', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=FimCustomer', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5204', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6401', N'会员销售查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=VipConsume', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6401', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6402', N'充值卡项目查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=VipProject', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6402', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6403', N'会员卡激活汇总', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=VipAlive', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6403', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6404', N'营业员项目充值提成', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=SaleManSavRate', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6404', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7201', N'库存查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=StmStockQuery', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7201', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7202', N'其它分店库存', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=StmStockQueryBranch', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7202', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7203', N'库存异常告警', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=StmStockQueryExpection', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7203', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7204', N'盘点报表', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=StmPDQuery', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7204', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7205', N'采购查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=StmPmQuery', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7205', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8203', N'机构往来帐款', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=FimBranchAmt', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8203', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B301', N'每日提醒', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=SysAlert', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B301', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B302', N'系统日志', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=SysLog', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B302', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B303', N'毛利汇总报表', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorGrossProfitSum', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B303', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B304', N'商品查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=ItemQuery', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B304', '1', '1', '1', '1', '1', '1', '1', '1')
-- 长短款报表 (FULL OUTER JOIN) and 直调查询, which the SQL Server stand-in now answers, in the numbering they shipped with.
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4205', N'长短款报表', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=MivotorCdkAmt', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4205', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8202', N'直调查询', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=DcmDirectly', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8202', '1', '1', '1', '1', '1', '1', '1', '1')
-- The sheets, the promotion scheme list and the point exchange that the rows above leave out (a sheet's own list opens from it).
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4107', N'缴款单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=JK', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4107', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('4208', N'门店促销方案', 'FUNC', 'S', '1', 'FrmSheetPS', '', '4000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '4208', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5103', N'批发团购退货单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=RI', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5103', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('5104', N'客户结算单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=RP', '5000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '5104', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6301', N'积分兑换', 'FUNC', '', '1', 'FrmPointExchange', '', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6301', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6306', N'储值卡项目充值', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=CF', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6306', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6307', N'储值卡项目维护', 'FUNC', 'S', '1', 'FrmSheetCFMge', '', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6307', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7105', N'库存调整单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=OO', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7105', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7106', N'组合拆分单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=CS', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7106', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('7107', N'调拨差异单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=MD', '7000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '7107', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8103', N'店间直调申请单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=AP', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8103', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8104', N'分店费用单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=BO', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8104', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('B105', N'商品调价单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=PX', 'B000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', 'B105', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '2102', 1)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '8101', 2)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '7101', 3)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '6101', 4)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '6305', 5)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '4106', 6)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', 'B101', 7)
insert into t_sys_menu_branch_desktop (branch_no, menu_id, sort_no) values ('001006', '4105', 8)
go
-- The member card rows FrmMenu's franchise checks name (6204 挂失, 6205 挂失后恢复, 6206 退卡, 6207 作废: FrmVipCardChangeStatus by its parameter;
-- 6208 换卡 as the member flow shows it), the store's requisition sheet (DY) and the replenishment tracking report group.
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6204', N'卡挂失', 'FUNC', '', '1', 'FrmVipCardChangeStatus', 'ToLoss', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6204', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6205', N'卡挂失恢复', 'FUNC', '', '1', 'FrmVipCardChangeStatus', 'ReActive', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6205', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6206', N'退卡', 'FUNC', '', '1', 'FrmVipCardChangeStatus', 'Quit', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6206', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6207', N'卡作废', 'FUNC', '', '1', 'FrmVipCardChangeStatus', 'Cancel', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6207', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('6208', N'换卡', 'FUNC', '', '1', 'FrmVipCardChange', '', '6000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '6208', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8105', N'调货申请单', 'FUNC', 'S', '1', 'FrmSheet', 'TransNo=DY', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8105', '1', '1', '1', '1', '1', '1', '1', '1')
insert into t_sys_menu (menu_id, menu_name, menu_type, open_type, net_flag, net_menu_code, net_open_parameter, net_parent_mode) values ('8204', N'分店补货跟踪', 'FUNC', 'S', '1', 'FrmRpts', 'RptNo=DcmBuyinAnalyze', '8000')
insert into t_sys_oper_grant (oper_id, func_id, grant0, grant1, grant2, grant3, grant4, grant5, grant6, grant7) values ('1001', '8204', '1', '1', '1', '1', '1', '1', '1', '1')
go
