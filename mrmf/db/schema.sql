-- Schema of the program's database (PostgreSQL). Types are chosen so that the program's
-- SQL Server statements run unchanged through the stand-in in stubs/SqlServer.
create function getdate() returns timestamp language sql as $$ select localtimestamp(0) $$;

create table 权限表 (caozuoyuan text, moban text, tf boolean);
create table yuangong (序号 serial primary key, 员工姓名 text not null, 联系电话 text);
create table yuangongticheng (序号 serial primary key, ygname integer, 会员 text, 金额 numeric, 日期 timestamp);
create table hyka (编号 serial primary key, 会员卡级别 text not null);
create table yhzl (序号 serial primary key, 会员卡名称 text not null);
create sequence member_xh;
create table member (
  序号 text primary key default nextval('member_xh')::text,
  会员卡号 text not null unique, 姓名 text not null, 性别 text, 加入日期 timestamp default getdate(),
  会员卡等级 integer, 优惠方式 integer, 会员积分 numeric default 0, 累计消费 numeric default 0,
  卡内余额 numeric default 0, 剩余次数 integer default 0, 联系地址 text, 其他信息 text, 证件号码 text,
  出生日期 timestamp, 单位职业 text, 电子邮件 text, 介绍人 text default '');
create table 积分设置表 (序号 serial primary key, 默认积分 boolean, 消费多少元积一分 numeric);
create table shangpin (序号 serial primary key, 商品名称 text not null, 单价 numeric);
create table 单项折扣 (spid integer, classid integer, zhekou numeric, zhehoudanjia numeric, biaoshi boolean);
create table teshusp (序号 serial primary key, 商品主键 integer, 获得积分 numeric);
create table dhspin (序号 serial primary key, 编号 text, 商品名称 text, 兑换积分 integer, 库存数量 integer);
create table 兑换商品记录 (序号 serial primary key, 商品编号 integer, 兑换日期 timestamp, 兑换数量 integer, 兑换分数 numeric, 会员 text, 剩余积分 numeric);
create table 预约管理 (编号 serial primary key, 预约时间 timestamp, 预约员工 integer, 详细信息 text, 接待状态 text);
create table 报表文件 (xname text primary key, wenjiang bytea);
create table xiaofei (序号 serial primary key, 会员 text, 商品 integer, 数量 numeric, 单价 numeric, 金额 numeric, 付款方式 text, 员工 integer, 日期 timestamp);
create table chongzhi (序号 serial primary key, 会员 text, 金额 numeric, 日期 timestamp);

-- Receipts that PrintClass prints: the member just added, and a bill paid by count.
create view 添加会员一 as
  select m.序号, m.会员卡号, m.姓名, h.会员卡级别, y.会员卡名称 as 优惠方式, m.卡内余额, m.剩余次数, m.会员积分, m.加入日期
  from member m left join hyka h on m.会员卡等级 = h.编号 left join yhzl y on m.优惠方式 = y.序号;
create view 计次一 as
  select x.序号, x.会员, m.会员卡号, m.姓名, s.商品名称, x.数量, x.日期, m.剩余次数
  from xiaofei x join member m on x.会员 = m.序号 join shangpin s on x.商品 = s.序号;
