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
