-- Tables of the takeaway host that every product's database gets (run by DatabaseUpdateTask).
-- Meituan dish bindings saved by the configuration tool (047): online dish code and spec of an
-- online restaurant against the local dish.
if object_id('selrofen_bt_dish_online_relation') is null
create table selrofen_bt_dish_online_relation(
    online_branchno varchar(50) not null,
    online_dishEcode varchar(50) not null,
    online_spec nvarchar(50) not null default '',
    dishno varchar(20) not null,
    dishspec nvarchar(50) null,
    vch_dishname nvarchar(100) null
)
go
-- Eleme restaurants bound to local stores (read by the host's order handling, saved by 047),
-- with the order mode of each, and the Eleme dish bindings saved by 047.
if object_id('selrofen_bt_branch_elm_relation') is null
create table selrofen_bt_branch_elm_relation(
    branchno varchar(20) not null,
    elm_branchno varchar(50) not null,
    ordermode varchar(10) null,
    elm_ordermode varchar(10) null
)
go
if object_id('selrofen_bt_dish_elm_relation') is null
create table selrofen_bt_dish_elm_relation(
    elm_branchno varchar(50) not null,
    elm_dishid varchar(50) not null,
    elm_dishname nvarchar(100) null,
    elm_spec nvarchar(50) null,
    dishno varchar(20) not null,
    dishspec nvarchar(50) null,
    vch_dishname nvarchar(100) null
)
go
