-- Rows the self-order kiosk reads on the branch database (after 005's DatabaseInitTask), in the
-- plainest form: the branch, an operator, one series with one type, two dishes, the aggregated
-- scan-code pay mode (ZU) and its mobile-pay settings (pay server at 127.0.0.1), and member pay's cashier parameters.
insert into t_hq_branch_info(ch_branchno, vch_company, ch_regflag) values ('0001', '自助点餐一店', 'Y');
insert into selrofen_sys_operator(vch_operID, vch_operator, vch_password) values ('1001', '自助', '');
insert into selrofen_bt_dish_series(ch_seriesno, vch_seriesname) values ('01', '热菜');
insert into selrofen_bt_dish_type(ch_typeno, vch_typename, ch_seriesno) values ('0101', '小炒', '01');
insert into selrofen_bt_dish_unit(ch_unitno, vch_unitname) values ('01', '份');
insert into selrofen_bt_dish(ch_dishno, vch_dishname, vch_spell, ch_seriesno, ch_typeno, ch_unitno, num_price1, num_m_price1)
  values ('10001', '宫保鸡丁', 'GBJD', '01', '0101', '01', 28, 28), ('10002', '鱼香肉丝', 'YXRS', '01', '0101', '01', 24, 24);
insert into selrofen_bt_paymode(ch_paymodeno, vch_paymode, ch_type) values ('ZU', '云汇Pay', '1');
insert into selrofen_sys_parameter(vch_parameter, vch_value) values ('ZalreNo_ID', '1'), ('EvmetorServerip', 'localhost:34080'), ('alipay_dis_mode', '1');
-- The branch's cashier parameters that member pay reads (Rank_Pub c: cash value of one point,
-- f: amount of a rounding coupon).
create table if not exists selrofen_sys_rank_pub(ch_branchno varchar(4) not null, Rank_Pub varchar(2) not null, pub_Value numeric(12, 2) not null default 0, primary key (ch_branchno, Rank_Pub));
insert into selrofen_sys_rank_pub(ch_branchno, Rank_Pub, pub_Value) values ('0001', 'c', 0.5), ('0001', 'f', 1);
