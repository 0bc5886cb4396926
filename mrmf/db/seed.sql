-- Seed data: operator admin may do everything, operator guest nothing.
insert into 权限表 values
  ('admin', '会员卡设置', true), ('admin', '员工设置', true), ('admin', '增加删除修改员工设置', true),
  ('guest', '会员卡设置', false), ('guest', '员工设置', false), ('guest', '增加删除修改员工设置', false);
insert into yuangong (员工姓名, 联系电话) values ('张丽', '13800000001'), ('王强', '13800000002'), ('李娜', '13800000003');
insert into hyka (会员卡级别) values ('普通卡'), ('银卡'), ('金卡');
insert into yhzl (会员卡名称) values ('无折扣'), ('九折'), ('八折');
insert into shangpin (商品名称, 单价) values ('洗剪吹', 30), ('烫发', 200), ('染发', 150), ('护理', 80);
insert into member (会员卡号, 姓名, 性别, 加入日期, 会员卡等级, 优惠方式, 会员积分, 累计消费, 卡内余额, 剩余次数, 联系地址, 介绍人) values
  ('A0001', '赵敏', '女', '2026-01-05', 1, 1, 100, 900, 500, 5, '东大街1号', ''),
  ('A0002', '钱进', '男', '2026-02-10', 2, 2, 50, 200, 300, 0, '西大街2号', '1'),
  ('A0003', '孙悦', '女', '2026-03-15', 3, 3, 0, 0, 1000, 10, '南大街3号', '');
insert into 积分设置表 (默认积分, 消费多少元积一分) values (true, 10), (false, 5);
insert into 单项折扣 values (2, 2, 0.9, 180, true);
insert into teshusp (商品主键, 获得积分) values (4, 5);
insert into dhspin (编号, 商品名称, 兑换积分, 库存数量) values ('D001', '洗发水', 50, 20), ('D002', '护发素', 80, 10), ('D003', '毛巾', 20, 100);
insert into 预约管理 (预约时间, 预约员工, 详细信息, 接待状态) values
  ('2026-12-20 10:00', 1, '赵敏 烫发', '未接待'), ('2026-12-01 15:30', 2, '钱进 洗剪吹', '已接待');
insert into 报表文件 values
  ('添加会员一', convert_to('<Report Title="会员入会单"/>', 'UTF8')),
  ('计次一', convert_to('<Report Title="计次消费单"/>', 'UTF8'));
-- Some history: bills, top-ups, employees' work and a redemption.
insert into xiaofei (会员, 商品, 数量, 单价, 金额, 付款方式, 员工, 日期) values
  ('1', 1, 1, 30, 30, '卡内余额', 1, '2026-12-01 10:00'), ('1', 3, 1, 150, 150, '现金', 2, '2026-12-02 11:00'),
  ('2', 2, 1, 180, 180, '卡内余额', 1, '2026-12-03 14:00');
insert into yuangongticheng (ygname, 会员, 金额, 日期) values
  (1, '1', 30, '2026-12-01 10:00'), (2, '1', 150, '2026-12-02 11:00'), (1, '2', 180, '2026-12-03 14:00');
insert into chongzhi (会员, 金额, 日期) values ('1', 500, '2026-11-20 09:00'), ('3', 1000, '2026-11-25 16:00');
insert into 兑换商品记录 (商品编号, 兑换日期, 兑换数量, 兑换分数, 会员, 剩余积分) values (3, '2026-12-05 12:00', 1, 20, '1', 100);
