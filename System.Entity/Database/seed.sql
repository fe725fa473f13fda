-- ERP seed rows for PostgreSQL 15 (ROOT/DEFAULT records, admin and guest users, local currency). Load order: helpers.sql, schema.sql, then seed.sql.
-- Passwords are MD5 in upper-case hex, as Utility.MD5 writes them: admin = MD5('admin'), guest = MD5('').

insert into "system.entity"."general" (id, name, parent, namespace, type, "grouping", creator, editor) values
('entity.chartofaccount', '会计科目', '', 'System.Entity.ChartOfAccount', 'System.Entity.ChartOfAccount.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.assets', '资产', 'entity.chartofaccount', 'System.Entity.ChartOfAccount', 'System.Entity.ChartOfAccount.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.liability', '负债', 'entity.chartofaccount', 'System.Entity.ChartOfAccount', 'System.Entity.ChartOfAccount.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.equity', '所有者权益', 'entity.chartofaccount', 'System.Entity.ChartOfAccount', 'System.Entity.ChartOfAccount.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.revenue', '损益', 'entity.chartofaccount', 'System.Entity.ChartOfAccount', 'System.Entity.ChartOfAccount.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.revenue.cost.s', '销售成本', 'entity.chartofaccount.revenue', 'System.Entity.ChartOfAccount', 'System.Entity.ChartOfAccount.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.assets.account', '银行账户', 'entity.chartofaccount.assets', 'System.Entity.ChartOfAccount.Account', 'System.Entity.ChartOfAccount.Account.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.revenue.expense', '费用', 'entity.chartofaccount.revenue', 'System.Entity.ChartOfAccount.Expense', 'System.Entity.ChartOfAccount.Expense.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.chartofaccount.expense.purchase', '采购费用', 'entity.chartofaccount.revenue.expense', 'System.Entity.ChartOfAccount.Expense', 'System.Entity.ChartOfAccount.Expense.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.company', '往来单位', '', 'System.Entity.Company', 'System.Entity.Company.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.company.default', '默认单位', 'entity.company', 'System.Entity.Company', 'System.Entity.Company.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.currency', '货币', '', 'System.Entity.Currency', 'System.Entity.Currency.General', true, 'entity.user.admin', 'entity.user.admin'),
('system.currency.rmb', '人民币', 'entity.currency', 'System.Entity.Currency', 'System.Entity.Currency.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.item', '商品', '', 'System.Entity.Item', 'System.Entity.Item.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.item.default', '默认商品', 'entity.item', 'System.Entity.Item', 'System.Entity.Item.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.brand', '品牌', '', 'System.Entity.Item', 'System.Entity.Item.Brand', true, 'entity.user.admin', 'entity.user.admin'),
('entity.color', '颜色', '', 'System.Entity.Item', 'System.Entity.Item.Color', true, 'entity.user.admin', 'entity.user.admin'),
('entity.size', '尺码', '', 'System.Entity.Item', 'System.Entity.Item.Size', true, 'entity.user.admin', 'entity.user.admin'),
('entity.mall', '商城', '', 'System.Entity.Mall', 'System.Entity.Mall.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.mall.default', '默认商城', 'entity.mall', 'System.Entity.Mall', 'System.Entity.Mall.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.organization', '组织机构', '', 'System.Entity.Organization', 'System.Entity.Organization.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.organization.default', '总部', 'entity.organization', 'System.Entity.Organization', 'System.Entity.Organization.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.repertory', '仓库', '', 'System.Entity.Repertory', 'System.Entity.Repertory.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.repertory.default', '默认仓库', 'entity.repertory', 'System.Entity.Repertory', 'System.Entity.Repertory.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.schedule', '日程', '', 'System.Entity.Schedule', 'System.Entity.Schedule.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.task', '任务', '', 'System.Entity.Task', 'System.Entity.Task.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.employee', '员工', '', 'System.Entity.Employee', 'System.Entity.Employee.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.employee.default', '默认员工', 'entity.employee', 'System.Entity.Employee', 'System.Entity.Employee.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.user', '用户', '', 'System.Entity.User', 'System.Entity.User.General', true, 'entity.user.admin', 'entity.user.admin'),
('entity.user.admin', '系统管理员', 'entity.user', 'System.Entity.User', 'System.Entity.User.General', false, 'entity.user.admin', 'entity.user.admin'),
('entity.user.guest', '来宾', 'entity.user', 'System.Entity.User', 'System.Entity.User.General', false, 'entity.user.admin', 'entity.user.admin');

insert into "system.entity.chartofaccount"."general" (id, category, dc) values
('entity.chartofaccount', '', 1), ('entity.chartofaccount.assets', '资产', 1),
('entity.chartofaccount.liability', '负债', -1), ('entity.chartofaccount.equity', '所有者权益', -1),
('entity.chartofaccount.revenue', '损益', -1), ('entity.chartofaccount.revenue.cost.s', '损益', 1),
('entity.chartofaccount.assets.account', '资产', 1), ('entity.chartofaccount.revenue.expense', '损益', 1),
('entity.chartofaccount.expense.purchase', '损益', 1);
insert into "system.entity.chartofaccount.account"."general" (id, currency) values ('entity.chartofaccount.assets.account', 'system.currency.rmb');
insert into "system.entity.chartofaccount.expense"."general" (id) values ('entity.chartofaccount.revenue.expense'), ('entity.chartofaccount.expense.purchase');
insert into "system.entity.company"."general" (id, currency, organization) values
('entity.company', 'system.currency.rmb', ''), ('entity.company.default', 'system.currency.rmb', '');
insert into "system.entity.currency"."general" (id, code, symbol, exchangerate, "local") values
('entity.currency', '', '', 1, false), ('system.currency.rmb', 'RMB', '¥', 1, true);
insert into "system.entity.item"."general" (id) values ('entity.item'), ('entity.item.default');
insert into "system.entity.item"."brand" (id) values ('entity.brand');
insert into "system.entity.item"."color" (id) values ('entity.color');
insert into "system.entity.item"."size" (id) values ('entity.size');
insert into "system.entity.mall"."general" (id, currency, currencyname) values
('entity.mall', 'system.currency.rmb', '人民币'), ('entity.mall.default', 'system.currency.rmb', '人民币');
insert into "system.entity.organization"."general" (id) values ('entity.organization'), ('entity.organization.default');
insert into "system.entity.repertory"."general" (id) values ('entity.repertory'), ('entity.repertory.default');
insert into "system.entity.schedule"."general" (id) values ('entity.schedule');
insert into "system.entity.task"."general" (id) values ('entity.task');
insert into "system.entity.employee"."general" (id, organization) values
('entity.employee', ''), ('entity.employee.default', 'entity.organization.default');

insert into "system.entity.user"."general" (id, username, password, employee, organization, currency, datascope, language) values
('entity.user.admin', 'admin', '21232F297A57A5A743894A0E4A801FC3', '', 'entity.organization', 'system.currency.rmb', 0, 'CN'),
('entity.user.guest', 'guest', 'D41D8CD98F00B204E9800998ECF8427E', '', 'entity.organization.default', 'system.currency.rmb', 2, 'CN');

-- the warehouse list's columns: the name and the stock value that posted documents leave in it
insert into "system.entity"."field" (id, namespace, name, width, "index", visible, type) values
('Name', 'System.Entity.Repertory', '名称', 3900, 0, true, 'S'),
('Inventory', 'System.Entity.Repertory', '库存金额', 1300, 1, true, 'N');

-- the schedule and task lists' columns (OA → 日程, 任务)
insert into "system.entity"."field" (id, namespace, name, width, "index", visible, type) values
('Name', 'System.Entity.Schedule', '主题', 3900, 0, true, 'S'),
('Date', 'System.Entity.Schedule', '日期', 1300, 1, true, 'S'),
('BeginTime', 'System.Entity.Schedule', '开始时间', 1000, 2, true, 'N'),
('EndTime', 'System.Entity.Schedule', '结束时间', 1000, 3, true, 'N'),
('Name', 'System.Entity.Task', '主题', 3900, 0, true, 'S'),
('BeginDate', 'System.Entity.Task', '开始日期', 1300, 1, true, 'S'),
('EndDate', 'System.Entity.Task', '结束日期', 1300, 2, true, 'S'),
('Status', 'System.Entity.Task', '状态', 1000, 3, true, 'S'),
('Progress', 'System.Entity.Task', '进度', 1000, 4, true, 'S');

-- the document lists' columns: caption, number, date, amount and posted for every document type, then each
-- type's company or warehouse (the stock list has no amount)
insert into "system.entity"."field" (id, namespace, name, width, "index", visible, type)
select f.id, n.namespace, f.name, f.width, f."index", true, f.type
from (values ('System.Entity.Transaction.Order.PO'), ('System.Entity.Transaction.Order.SO'),
  ('System.Entity.Transaction.Trade.PD'), ('System.Entity.Transaction.Trade.PR'), ('System.Entity.Transaction.Trade.SD'),
  ('System.Entity.Transaction.Trade.SR'), ('System.Entity.Transaction.Invoice'), ('System.Entity.Transaction.Bill'),
  ('System.Entity.Transaction.Payment'), ('System.Entity.Transaction.Expense'), ('System.Entity.Transaction.Voucher'),
  ('System.Entity.Transaction.Adjustment'), ('System.Entity.Transaction.Inventory'), ('System.Entity.Transaction.Stock'),
  ('System.Entity.Transaction.Transfer'), ('System.Entity.Transaction.Transform')) as n(namespace)
cross join (values ('Name', '名称', 2600, 0, 'S'), ('SN', '编号', 800, 1, 'N'), ('Datetime', '日期', 2600, 2, 'S'),
  ('Amount', '金额', 1300, 5, 'N'), ('Approved', '已审核', 800, 6, 'S')) as f(id, name, width, "index", type)
where not (n.namespace = 'System.Entity.Transaction.Stock' and f.id = 'Amount');
insert into "system.entity"."field" (id, namespace, name, width, "index", visible, type) values
('CompanyName', 'System.Entity.Transaction.Order.PO', '供应商', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Order.SO', '客户', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Trade.PD', '供应商', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Trade.PR', '供应商', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Trade.SD', '客户', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Trade.SR', '客户', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Invoice', '往来单位', 2600, 3, true, 'S'),
('CompanyName', 'System.Entity.Transaction.Bill', '往来单位', 2600, 3, true, 'S'),
('RepertoryName', 'System.Entity.Transaction.Adjustment', '仓库', 2000, 3, true, 'S'),
('RepertoryName', 'System.Entity.Transaction.Inventory', '仓库', 2000, 3, true, 'S'),
('RepertoryName', 'System.Entity.Transaction.Stock', '仓库', 2000, 3, true, 'S'),
('RepertoryName', 'System.Entity.Transaction.Transform', '仓库', 2000, 3, true, 'S'),
('SourceRepertoryName', 'System.Entity.Transaction.Transfer', '调出仓库', 2000, 3, true, 'S'),
('TargetRepertoryName', 'System.Entity.Transaction.Transfer', '调入仓库', 2000, 4, true, 'S');
