-- ERP schema for PostgreSQL 15 (tables, views, functions). Load order: stubs/SqlServer/helpers.sql, then schema.sql, then seed.sql.
-- Naming: every T-SQL [schema].[name] is the lowercased quoted "schema"."name"; ids are varchar(38).

create schema if not exists "system.entity";
create schema if not exists "system.entity.user";
create schema if not exists "system.entity.employee";
create schema if not exists "system.registry";
create schema if not exists "system.entity.chartofaccount";
create schema if not exists "system.entity.chartofaccount.account";
create schema if not exists "system.entity.chartofaccount.expense";
create schema if not exists "system.entity.company";
create schema if not exists "system.entity.currency";
create schema if not exists "system.entity.item";
create schema if not exists "system.entity.mall";
create schema if not exists "system.entity.organization";
create schema if not exists "system.entity.repertory";
create schema if not exists "system.entity.schedule";
create schema if not exists "system.entity.task";
create schema if not exists "system.entity.transaction";
create schema if not exists "system.entity.transaction.adjustment";
create schema if not exists "system.entity.transaction.expense";
create schema if not exists "system.entity.transaction.inventory";
create schema if not exists "system.entity.transaction.invoice";
create schema if not exists "system.entity.transaction.order";
create schema if not exists "system.entity.transaction.payment";
create schema if not exists "system.entity.transaction.stock";
create schema if not exists "system.entity.transaction.transfer";
create schema if not exists "system.entity.transaction.transform";
create schema if not exists "system.entity.transaction.voucher";
create schema if not exists "system.entity.transaction.trade";
create schema if not exists "system.entity.transaction.writeoff";

------------------------------------------------------------------------------------------------
-- common record of every entity (System.Entity.General); type = .NET class full name (Item, Brand, Color and
-- Size share one namespace); views show it as entitytype since companies and documents have a "type" of their own
create table "system.entity"."general" (
  id varchar(38) primary key,
  name varchar(200) not null default '',
  parent varchar(38) not null default '',
  namespace varchar(200) not null default '',
  type varchar(200) not null default '',
  "index" integer not null default 0,
  createtime timestamp not null default now(),
  updatetime timestamp not null default now(),
  creator varchar(38) not null default '',
  editor varchar(38) not null default '',
  description text not null default '',
  enable boolean not null default true,
  deleted boolean not null default false,
  visible boolean not null default true,
  locked boolean not null default false,
  suspended boolean not null default false,
  "grouping" boolean not null default false,
  shared boolean not null default false,
  attachments integer not null default 0
);

-- users granted to see an entity outside their data scope
create table "system.entity"."visibility" (
  entityid varchar(38) not null,
  userid varchar(38) not null
);

-- custom properties of an entity (System.Entity.General.PropertyEntry, edited in 自定义属性); id numbers them in order
create table "system.entity"."property" (
  entityid varchar(38) not null,
  id integer not null,
  category varchar(200) not null default '',
  name varchar(200) not null default '',
  type varchar(20) not null default '',
  value text not null default '',
  primary key (entityid, id)
);

-- list-column definitions (System.Entity.General.FieldEntry) read by the base handler's LoadFields
create table "system.entity"."field" (
  id varchar(200) not null,
  namespace varchar(200) not null,
  name varchar(200) not null default '',
  width integer not null default 0,
  "index" integer not null default 0,
  visible boolean not null default true,
  "user" varchar(38) not null default '',
  type varchar(10) not null default '',
  language varchar(10) not null default '',
  primary key (namespace, id, "user", language)
);

-- work log of an entity (日志 tab): one entry per command that changed it, written by the root handler
create table "system.entity"."worklog" (
  sn serial primary key,
  entityid varchar(38) not null,
  datetime timestamp not null default now(),
  "user" varchar(200) not null default '',
  source varchar(200) not null default '',
  description text not null default ''
);

-- general + names of creator, editor and parent
create view "system.entity"."view" as
select g.id, g.name, g.parent, g.namespace, g.type as entitytype, g."index", g.createtime, g.updatetime, g.creator,
  g.editor, g.description, g.enable, g.deleted, g.visible, g.locked, g.suspended, g."grouping", g.shared, g.attachments,
  coalesce(c.name, '') as creatorname, coalesce(e.name, '') as editorname, coalesce(p.name, '') as parentname
from "system.entity"."general" g
left join "system.entity"."general" c on c.id = g.creator
left join "system.entity"."general" e on e.id = g.editor
left join "system.entity"."general" p on p.id = g.parent;

-- [System.Entity].[Descendant](@organization,-1): the organization and all rows below it (depth < 0 = unlimited)
create function "system.entity"."descendant"(organization varchar, depth integer)
returns table(id varchar) language sql stable as $$
with recursive t(id, lvl) as (
  select $1::varchar, 0
  union
  select g.id, t.lvl + 1 from "system.entity"."general" g join t on g.parent = t.id
  where g.id <> '' and ($2 < 0 or t.lvl < $2)
)
select distinct t.id from t
$$;

------------------------------------------------------------------------------------------------
-- users (System.Entity.User.General; name etc. in "system.entity"."general"); password = MD5 upper-case hex
create table "system.entity.user"."general" (
  id varchar(38) primary key,
  username varchar(38) not null default '',
  password varchar(100) not null default '',
  employee varchar(38) not null default '',
  organization varchar(38) not null default '',
  currency varchar(38) not null default 'system.currency.rmb',
  datascope integer not null default 0,
  language varchar(10) not null default 'CN',
  startup varchar(200) not null default '',
  logintime timestamp not null default now(),
  logintimes integer not null default 0,
  comment text not null default ''
);

create view "system.entity.user"."view" as
select v.*, coalesce(o.name, '') as organizationname, coalesce(e.name, '') as employeename, coalesce(c.name, '') as currencyname
from ("system.entity"."view" join "system.entity.user"."general" using (id)) v
left join "system.entity"."general" o on o.id = v.organization
left join "system.entity"."general" e on e.id = v.employee
left join "system.entity"."general" c on c.id = v.currency;

-- System.Registry.Record rows per owner (a user id): rights registry and profile; no key, the client may repeat an id
create table "system.registry"."record" (
  owner varchar(38) not null,
  id varchar(200) not null,
  parent varchar(200) not null default '',
  name varchar(200) not null default '',
  "grouping" boolean not null default false,
  type varchar(200) not null default '',
  value text
);

------------------------------------------------------------------------------------------------
-- employees (System.Entity.Employee.General); the running balances are kept by posting, not by the handler
create table "system.entity.employee"."general" (
  id varchar(38) primary key,
  title varchar(100) not null default '', sex varchar(10) not null default '', education varchar(100) not null default '',
  code varchar(100) not null default '', address varchar(200) not null default '', phone varchar(100) not null default '',
  mobile varchar(100) not null default '', email varchar(100) not null default '', im varchar(100) not null default '',
  qq varchar(100) not null default '', msn varchar(100) not null default '', fetion varchar(100) not null default '',
  contact varchar(100) not null default '', postcode varchar(100) not null default '', fax varchar(100) not null default '',
  url varchar(200) not null default '', manager varchar(38) not null default '', organization varchar(38) not null default '',
  comment text not null default '',
  ar numeric not null default 0, ap numeric not null default 0, pts numeric not null default 0, afc numeric not null default 0,
  purchase numeric not null default 0, sale numeric not null default 0,
  cost numeric not null default 0, _cost numeric not null default 0, cost_ numeric not null default 0,
  expense numeric not null default 0, income numeric not null default 0, accept numeric not null default 0,
  issue numeric not null default 0, art numeric not null default 0, apt numeric not null default 0,
  rfar numeric not null default 0, rfap numeric not null default 0,
  ar_max numeric not null default 0, ap_max numeric not null default 0, pts_max numeric not null default 0,
  afc_max numeric not null default 0, rp_max numeric not null default 0,
  lts timestamp not null default now(), ltp timestamp not null default now()
);

create view "system.entity.employee"."view" as
select v.*, coalesce(o.name, '') as organizationname, coalesce(m.name, '') as managername
from ("system.entity"."view" join "system.entity.employee"."general" using (id)) v
left join "system.entity"."general" o on o.id = v.organization
left join "system.entity"."general" m on m.id = v.manager;

------------------------------------------------------------------------------------------------
-- chart of accounts
create table "system.entity.chartofaccount"."general" (
  id varchar(38) primary key,
  category varchar(100) not null default '',
  code varchar(100) not null default '',
  dc integer not null default 1,
  initial numeric not null default 0,
  debit numeric not null default 0,
  credit numeric not null default 0,
  temp numeric not null default 0,
  balance numeric not null default 0
);
create view "system.entity.chartofaccount"."view" as
select * from "system.entity"."view" join "system.entity.chartofaccount"."general" using (id);

create table "system.entity.chartofaccount.account"."general" (
  id varchar(38) primary key,
  bank varchar(100) not null default '',
  no varchar(100) not null default '',
  overdraft numeric not null default 0,
  currency varchar(38) not null default ''
);
create view "system.entity.chartofaccount.account"."view" as
select * from "system.entity.chartofaccount"."view" join "system.entity.chartofaccount.account"."general" using (id);

create table "system.entity.chartofaccount.expense"."general" (
  id varchar(38) primary key,
  no varchar(100) not null default ''
);
create view "system.entity.chartofaccount.expense"."view" as
select * from "system.entity.chartofaccount"."view" join "system.entity.chartofaccount.expense"."general" using (id);

------------------------------------------------------------------------------------------------
-- companies (customers and suppliers)
create table "system.entity.company"."general" (
  id varchar(38) primary key,
  aor varchar(38) not null default '', aop varchar(38) not null default '',
  aopts varchar(38) not null default '', aoafc varchar(38) not null default '',
  quotation varchar(38) not null default '',
  employee varchar(38) not null default '', employeename varchar(100) not null default '',
  organization varchar(38) not null default '', currency varchar(38) not null default '',
  "database" varchar(38) not null default '',
  code varchar(100) not null default '', address varchar(200) not null default '',
  phone varchar(100) not null default '', mobile varchar(100) not null default '',
  contact varchar(100) not null default '', postcode varchar(100) not null default '',
  fax varchar(100) not null default '', email varchar(100) not null default '',
  im varchar(100) not null default '', qq varchar(100) not null default '',
  msn varchar(100) not null default '', fetion varchar(100) not null default '',
  url varchar(200) not null default '',
  username varchar(100) not null default '', password varchar(100) not null default '',
  question varchar(200) not null default '', answer varchar(200) not null default '',
  taxcode varchar(100) not null default '', bankname varchar(100) not null default '',
  bankno varchar(100) not null default '', fullname varchar(200) not null default '',
  source varchar(100) not null default '', vocation varchar(100) not null default '',
  region varchar(100) not null default '', status varchar(100) not null default '',
  creditrating varchar(100) not null default '',
  type integer not null default 0, level integer not null default 0,
  ar numeric not null default 0, ar_original numeric not null default 0,
  ap numeric not null default 0, ap_original numeric not null default 0,
  pts numeric not null default 0, pts_original numeric not null default 0,
  afc numeric not null default 0, afc_original numeric not null default 0,
  ar_max numeric not null default 0, ap_max numeric not null default 0, afc_max numeric not null default 0,
  pts_max numeric not null default 0, rp_max numeric not null default 0,
  art numeric not null default 0, apt numeric not null default 0,
  rfar numeric not null default 0, rfap numeric not null default 0,
  purchase numeric not null default 0, sale numeric not null default 0,
  cost numeric not null default 0, _cost numeric not null default 0, cost_ numeric not null default 0,
  stock numeric not null default 0,
  tlr integer not null default 0, tlp integer not null default 0,
  logintimes integer not null default 0, clients integer not null default 0,
  lifecycle integer not null default 0, commercialno integer not null default 0,
  logintime timestamp not null default now(), lts timestamp not null default now(),
  ltp timestamp not null default now(), startdate timestamp not null default now(),
  lastvisit timestamp not null default now(), nextvisit timestamp not null default now(),
  comment text
);
create view "system.entity.company"."view" as
select v.*, coalesce(o.name, '') as organizationname
from ("system.entity"."view" join "system.entity.company"."general" using (id)) v
left join "system.entity"."general" o on o.id = v.organization;

------------------------------------------------------------------------------------------------
create table "system.entity.currency"."general" (
  id varchar(38) primary key,
  code varchar(100) not null default '',
  symbol varchar(100) not null default '',
  exchangerate numeric not null default 1,
  "local" boolean not null default false
);
create view "system.entity.currency"."view" as
select * from "system.entity"."view" join "system.entity.currency"."general" using (id);

------------------------------------------------------------------------------------------------
-- items, their price/associate/company lists, brands, colors, sizes, stock
create table "system.entity.item"."general" (
  id varchar(38) primary key,
  aos varchar(38) not null default '', aoi varchar(38) not null default '', aoc varchar(38) not null default '',
  brand varchar(38) not null default '', brandname varchar(100) not null default '',
  color varchar(38) not null default '', colorname varchar(100) not null default '',
  size varchar(38) not null default '', sizename varchar(100) not null default '',
  spec varchar(100) not null default '', method varchar(4) not null default '',
  code varchar(100) not null default '', barcode varchar(100) not null default '',
  organization varchar(38) not null default '',
  tax numeric not null default 0, taxrate numeric not null default 0,
  price_for_supplier numeric not null default 0, price_for_customer numeric not null default 0,
  price_for_supplier_max numeric not null default 0, price_for_customer_min numeric not null default 0,
  price_for_web_medium numeric not null default 0, price_for_web_member numeric not null default 0,
  _price numeric not null default 0, price numeric not null default 0,
  quantity numeric not null default 0, inventory numeric not null default 0,
  reserve numeric not null default 0, afloat numeric not null default 0,
  ar numeric not null default 0, ap numeric not null default 0,
  quantity_min numeric not null default 0, quantity_max numeric not null default 0,
  inventory_min numeric not null default 0, inventory_max numeric not null default 0,
  ar_max numeric not null default 0, ap_max numeric not null default 0,
  irp_max numeric not null default 0, rp_max numeric not null default 0,
  purchase numeric not null default 0, sale numeric not null default 0,
  cost numeric not null default 0, _cost numeric not null default 0, cost_ numeric not null default 0,
  ltsp numeric not null default 0, ltpp numeric not null default 0,
  rfar numeric not null default 0, rfap numeric not null default 0, stock numeric not null default 0,
  tle integer not null default 0, clickcount integer not null default 0,
  show_on_web boolean not null default false,
  lts timestamp not null default now(), ltp timestamp not null default now(),
  pointrate numeric, commissionrate numeric,
  choice boolean, cheep boolean, recommend boolean, popular boolean,
  imagepath text, category varchar(100), comment text, "database" varchar(38)
);
create view "system.entity.item"."view" as
select * from "system.entity"."view" join "system.entity.item"."general" using (id);

create table "system.entity.item"."pricelist" (
  item varchar(38) not null, type varchar(100) not null default '',
  value numeric not null default 0, explanation text not null default ''
);
create table "system.entity.item"."associatelist" (
  id varchar(38) not null, item varchar(38) not null default '',
  itemname varchar(100) not null default '', type varchar(100) not null default ''
);
create table "system.entity.item"."companylist" (
  item varchar(38) not null, itemname varchar(100) not null default '',
  company varchar(38) not null default '', companyname varchar(100) not null default '',
  type varchar(100) not null default ''
);

create table "system.entity.item"."brand" (
  id varchar(38) primary key, code varchar(100) not null default '', organization varchar(38) not null default ''
);
create table "system.entity.item"."color" (
  id varchar(38) primary key, code varchar(100) not null default '', organization varchar(38) not null default ''
);
create table "system.entity.item"."size" (
  id varchar(38) primary key, code varchar(100) not null default '', organization varchar(38) not null default ''
);
create view "system.entity.item"."brandview" as
select * from "system.entity"."view" join "system.entity.item"."brand" using (id);
create view "system.entity.item"."colorview" as
select * from "system.entity"."view" join "system.entity.item"."color" using (id);
create view "system.entity.item"."sizeview" as
select * from "system.entity"."view" join "system.entity.item"."size" using (id);

-- stock per organization / warehouse / item / PN, kept by "system.entity.transaction"."posting"
create table "system.entity.item"."@inventory" (
  organization varchar(38) not null,
  repertory varchar(38) not null,
  item varchar(38) not null,
  pn varchar(38) not null default '',
  organizationname varchar(200) not null default '',
  repertoryname varchar(200) not null default '',
  itemname varchar(200) not null default '',
  quantity numeric not null default 0,
  price numeric not null default 0,
  amount numeric not null default 0,
  reserve numeric not null default 0,
  afloat numeric not null default 0,
  primary key (organization, repertory, item, pn)
);

------------------------------------------------------------------------------------------------
create table "system.entity.mall"."general" (
  id varchar(38) primary key,
  "database" varchar(38) not null default '',
  region varchar(38) not null default '', regionname varchar(100) not null default '',
  vocation varchar(38) not null default '', vocationname varchar(100) not null default '',
  currency varchar(38) not null default '', currencyname varchar(100) not null default '',
  language varchar(38) not null default '', languagename varchar(100) not null default ''
);
create view "system.entity.mall"."view" as
select * from "system.entity"."view" join "system.entity.mall"."general" using (id);

create table "system.entity.organization"."general" (
  id varchar(38) primary key,
  manager varchar(38) not null default '',
  inventory numeric not null default 0, ar numeric not null default 0, ap numeric not null default 0,
  pts numeric not null default 0, afc numeric not null default 0,
  inventory_max numeric not null default 0, inventory_min numeric not null default 0,
  ar_max numeric not null default 0, ap_max numeric not null default 0,
  pts_max numeric not null default 0, afc_max numeric not null default 0,
  irp_max numeric not null default 0, rp_max numeric not null default 0,
  purchase numeric not null default 0, sale numeric not null default 0,
  cost numeric not null default 0, _cost numeric not null default 0, cost_ numeric not null default 0,
  rfar numeric not null default 0, rfap numeric not null default 0,
  afloat numeric not null default 0, reserve numeric not null default 0
);
create view "system.entity.organization"."view" as
select * from "system.entity"."view" join "system.entity.organization"."general" using (id);

create table "system.entity.repertory"."general" (
  id varchar(38) primary key,
  inventory numeric not null default 0,
  inventory_max numeric not null default 0, inventory_min numeric not null default 0,
  reserve numeric not null default 0, afloat numeric not null default 0,
  ar numeric not null default 0, ap numeric not null default 0,
  ar_max numeric not null default 0, ap_max numeric not null default 0,
  irp_max numeric not null default 0, rp_max numeric not null default 0,
  purchase numeric not null default 0, sale numeric not null default 0,
  cost numeric not null default 0, _cost numeric not null default 0, cost_ numeric not null default 0
);
create view "system.entity.repertory"."view" as
select * from "system.entity"."view" join "system.entity.repertory"."general" using (id);

create table "system.entity.schedule"."general" (
  id varchar(38) primary key,
  "date" timestamp not null default now(),
  begintime integer not null default 0,
  endtime integer not null default 0,
  content text not null default '',
  private boolean not null default false
);
create view "system.entity.schedule"."view" as
select * from "system.entity"."view" join "system.entity.schedule"."general" using (id);

create table "system.entity.task"."general" (
  id varchar(38) primary key,
  begindate timestamp not null default now(),
  enddate timestamp not null default now(),
  status varchar(100) not null default '',
  prior varchar(100) not null default '',
  progress varchar(100) not null default '',
  content text not null default '',
  private boolean not null default false,
  checked boolean not null default false
);
create view "system.entity.task"."view" as
select * from "system.entity"."view" join "system.entity.task"."general" using (id);

------------------------------------------------------------------------------------------------
-- documents: common header, account/element lines
create table "system.entity.transaction"."general" (
  id varchar(38) primary key,
  no varchar(38) not null default '',
  sn integer not null default 0,
  datetime timestamp not null default now(),
  employee varchar(38) not null default '', employeename varchar(100) not null default '',
  organization varchar(38) not null default '', organizationname varchar(100) not null default '',
  auditor varchar(38) not null default '', auditorname varchar(100) not null default '',
  voucher varchar(38) not null default '',
  comment text not null default '',
  posting boolean not null default false,
  tickoff boolean not null default false,
  printed boolean not null default false,
  approved boolean not null default false
);
create view "system.entity.transaction"."view" as
select * from "system.entity"."view" join "system.entity.transaction"."general" using (id);

create table "system.entity.transaction"."accountlist" (
  id varchar(38) not null, transaction varchar(38) not null,
  account varchar(38) not null default '', accountname varchar(100) not null default '',
  dc integer not null default 0, amount numeric not null default 0, mem varchar(200) not null default '',
  rowno integer not null default 0, currency varchar(38) not null default '',
  currencyname varchar(100) not null default '', exchangerate numeric not null default 1
);
create table "system.entity.transaction"."elementlist" (
  id varchar(38) not null, transaction varchar(38) not null,
  element varchar(38) not null default '', elementname varchar(100) not null default '',
  dc integer not null default 0, amount numeric not null default 0, mem varchar(200) not null default '',
  rowno integer not null default 0, currency varchar(38) not null default '',
  currencyname varchar(100) not null default '', exchangerate numeric not null default 1
);

-- document subtypes: header table, view, line table
create table "system.entity.transaction.adjustment"."general" (
  id varchar(38) primary key, repertory varchar(38) not null default '', repertoryname varchar(100) not null default '',
  amount numeric not null default 0, io boolean not null default false
);
create table "system.entity.transaction.adjustment"."list" (
  id varchar(38) not null, transaction varchar(38) not null, item varchar(38) not null default '',
  pn varchar(38) not null default '', explanation varchar(100) not null default '', spec varchar(100) not null default '',
  _quantity numeric not null default 0, quantity numeric not null default 0, _price numeric not null default 0,
  price numeric not null default 0, _amount numeric not null default 0, amount numeric not null default 0,
  rowno integer not null default 0
);

create table "system.entity.transaction.expense"."general" (
  id varchar(38) primary key, amount numeric not null default 0, assign numeric not null default 0,
  assignaccount varchar(38) not null default '', assignaccountname varchar(100) not null default ''
);
create table "system.entity.transaction.expense"."list" (
  id varchar(38) not null, transaction varchar(38) not null, expense varchar(38) not null default '',
  expensename varchar(100) not null default '', explanation varchar(100) not null default '',
  amount numeric not null default 0, assign numeric not null default 0
);
-- no "expense" column here: the Expense handler adds one itself (select *, cast(0 as money) Expense into #temp)
create table "system.entity.transaction.expense"."assignlist" (
  transaction varchar(38) not null, reference varchar(38) not null default '',
  explanation varchar(100) not null default '', item varchar(38) not null default '',
  repertory varchar(38) not null default '', organization varchar(38) not null default '',
  pn varchar(38) not null default '', dc integer not null default 1,
  quantity numeric not null default 0, amount numeric not null default 0, assign numeric not null default 0
);

create table "system.entity.transaction.inventory"."general" (
  id varchar(38) primary key, repertory varchar(38) not null default '', repertoryname varchar(100) not null default '',
  amount numeric not null default 0, type integer not null default 0
);
create table "system.entity.transaction.inventory"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  item varchar(38) not null default '', pn varchar(38) not null default '',
  explanation varchar(100) not null default '', spec varchar(100) not null default '',
  dc integer not null default 1, quantity numeric not null default 0, price numeric not null default 0,
  amount numeric not null default 0, rowno integer not null default 0
);

create table "system.entity.transaction.invoice"."general" (
  id varchar(38) primary key, company varchar(38) not null default '', companyname varchar(100) not null default '',
  type varchar(10) not null default '', note varchar(100) not null default '', amount numeric not null default 0
);
create table "system.entity.transaction.invoice"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  type varchar(10) not null default '', explanation varchar(100) not null default '', mem varchar(100) not null default '',
  amt numeric not null default 0, invoiced numeric not null default 0, amount numeric not null default 0,
  rowno integer not null default 0, flag integer not null default 1
);

create table "system.entity.transaction.order"."general" (
  id varchar(38) primary key, company varchar(38) not null default '', companyname varchar(100) not null default '',
  enduser varchar(38) not null default '', endusername varchar(100) not null default '',
  contact text not null default '', status varchar(100) not null default '', taxcode integer not null default 0,
  quantity numeric not null default 0, total numeric not null default 0, tax numeric not null default 0,
  discount numeric not null default 0, amount numeric not null default 0,
  arr numeric not null default 0, apr numeric not null default 0,
  web boolean not null default false, completed boolean not null default false,
  currency varchar(38) not null default '', currencyname varchar(100) not null default '',
  exchangerate numeric not null default 1
);
create table "system.entity.transaction.order"."list" (
  id varchar(38) not null, transaction varchar(38) not null, item varchar(38) not null default '',
  pn varchar(38) not null default '', explanation varchar(100) not null default '', spec varchar(100) not null default '',
  quantity numeric not null default 0, price numeric not null default 0, total numeric not null default 0,
  tax numeric not null default 0, taxrate numeric not null default 0, discount numeric not null default 0,
  arr numeric not null default 0, apr numeric not null default 0, amount numeric not null default 0,
  currency varchar(38) not null default '', currencyname varchar(100) not null default '',
  exchangerate numeric not null default 1, rowno integer not null default 0, "database" varchar(38) not null default '',
  color varchar(38) not null default '', colorname varchar(100) not null default '',
  size varchar(38) not null default '', sizename varchar(100) not null default ''
);

create table "system.entity.transaction.payment"."general" (
  id varchar(38) primary key, company varchar(38) not null default '', companyname varchar(100) not null default '',
  amount numeric not null default 0, type integer not null default 0
);
create table "system.entity.transaction.payment"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  account varchar(38) not null default '', accountname varchar(100) not null default '',
  explanation varchar(100) not null default '', dc integer not null default 0, amount numeric not null default 0,
  rowno integer not null default 0, currency varchar(38) not null default '',
  currencyname varchar(100) not null default '', exchangerate numeric not null default 1
);

create table "system.entity.transaction.stock"."general" (
  id varchar(38) primary key, repertory varchar(38) not null default '', repertoryname varchar(100) not null default '',
  company varchar(38) not null default '', companyname varchar(100) not null default '', type integer not null default 0
);
create table "system.entity.transaction.stock"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  item varchar(38) not null default '', pn varchar(38) not null default '',
  explanation varchar(100) not null default '', spec varchar(100) not null default '',
  dc integer not null default 0, quantity numeric not null default 0, rowno integer not null default 0
);

create table "system.entity.transaction.transfer"."general" (
  id varchar(38) primary key,
  sourceorganization varchar(38) not null default '', targetorganization varchar(38) not null default '',
  sourcerepertory varchar(38) not null default '', targetrepertory varchar(38) not null default '',
  sourceorganizationname varchar(100) not null default '', targetorganizationname varchar(100) not null default '',
  sourcerepertoryname varchar(100) not null default '', targetrepertoryname varchar(100) not null default '',
  fix boolean not null default false, o boolean not null default false, i boolean not null default false,
  amount numeric not null default 0
);
create table "system.entity.transaction.transfer"."list" (
  id varchar(38) not null, transaction varchar(38) not null, item varchar(38) not null default '',
  pn varchar(38) not null default '', explanation varchar(100) not null default '', spec varchar(100) not null default '',
  quantity numeric not null default 0, price numeric not null default 0, amount numeric not null default 0,
  cost numeric not null default 0, rowno integer not null default 0
);

create table "system.entity.transaction.transform"."general" (
  id varchar(38) primary key, repertory varchar(38) not null default '', repertoryname varchar(100) not null default '',
  amount numeric not null default 0, io boolean not null default false
);
-- flag 1 = produced (into stock), other = consumed (out of stock)
create table "system.entity.transaction.transform"."list" (
  id varchar(38) not null, transaction varchar(38) not null, item varchar(38) not null default '',
  pn varchar(38) not null default '', explanation varchar(100) not null default '', spec varchar(100) not null default '',
  quantity numeric not null default 0, price numeric not null default 0, amount numeric not null default 0,
  flag integer not null default 0, rowno integer not null default 0
);

create table "system.entity.transaction.voucher"."general" (
  id varchar(38) primary key, amount numeric not null default 0, word varchar(100) not null default ''
);
create table "system.entity.transaction.voucher"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  account varchar(38) not null default '', accountname varchar(100) not null default '',
  explanation varchar(100) not null default '', dc integer not null default 0, amount numeric not null default 0,
  tickoff boolean not null default false, rowno integer not null default 0
);

-- sales/purchase deliveries and returns (Transaction.Trade.Handler); namespace suffix .PD/.PR/.SD/.SR;
-- type 'AR' (sales) or 'AP' (purchase)
create table "system.entity.transaction.trade"."general" (
  id varchar(38) primary key, company varchar(38) not null default '', companyname varchar(100) not null default '',
  repertory varchar(38) not null default '', repertoryname varchar(100) not null default '',
  io boolean not null default false, contact text not null default '', type varchar(10) not null default '',
  flag integer not null default 1, quantity numeric not null default 0, delivered numeric not null default 0,
  returned numeric not null default 0, total numeric not null default 0, tax numeric not null default 0,
  taxcode integer not null default 0, discount numeric not null default 0, amount numeric not null default 0,
  writeoff numeric not null default 0, w boolean not null default false, writeoffdate timestamp,
  currency varchar(38) not null default '', currencyname varchar(100) not null default '',
  exchangerate numeric not null default 1, orderid varchar(38) not null default ''
);
create table "system.entity.transaction.trade"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  item varchar(38) not null default '', pn varchar(38) not null default '',
  repertory varchar(38) not null default '', repertoryname varchar(100) not null default '',
  quantity numeric not null default 0, price numeric not null default 0, total numeric not null default 0,
  taxrate numeric not null default 0, tax numeric not null default 0, discount numeric not null default 0,
  amount numeric not null default 0, cost numeric not null default 0, _cost numeric not null default 0,
  cost_ numeric not null default 0, expense numeric not null default 0, exchangerate numeric not null default 1,
  explanation varchar(100) not null default '', spec varchar(100) not null default '',
  "database" varchar(38) not null default '', color varchar(38) not null default '',
  colorname varchar(100) not null default '', size varchar(38) not null default '',
  sizename varchar(100) not null default '', rowno integer not null default 0
);
-- invoiced = sum of posted invoice lines referring to the trade
create view "system.entity.transaction.trade"."view" as
select v.*, coalesce((select sum(l.amount) from "system.entity.transaction.invoice"."list" l
  join "system.entity.transaction"."general" t on t.id = l.transaction and t.posting
  where l.reference = v.id), 0) as invoiced
from ("system.entity.transaction"."view" join "system.entity.transaction.trade"."general" using (id)) v;

-- bills (write-off); their receivable/payable details are the bill's account lines
create table "system.entity.transaction.writeoff"."general" (
  id varchar(38) primary key, company varchar(38) not null default '', companyname varchar(100) not null default '',
  type varchar(10) not null default '', note varchar(100) not null default '', amount numeric not null default 0,
  currency varchar(38) not null default '', currencyname varchar(100) not null default '',
  exchangerate numeric not null default 1,
  p boolean not null default false, w boolean not null default false, paymentdate timestamp not null default now()
);
create table "system.entity.transaction.writeoff"."list" (
  id varchar(38) not null, transaction varchar(38) not null, reference varchar(38) not null default '',
  type varchar(10) not null default '', explanation varchar(100) not null default '', mem varchar(100) not null default '',
  amt numeric not null default 0, writeoff numeric not null default 0, net numeric not null default 0,
  amount numeric not null default 0, rowno integer not null default 0, flag integer not null default 1
);
-- the details of a bill row (System.Entity.Transaction.Bill.General.WriteOffRow.WriteOffRowDetail), by row id
create table "system.entity.transaction.writeoff"."rowdetail" (
  writeoffrow varchar(38) not null, transaction varchar(38) not null, id varchar(38) not null default '',
  reference varchar(38) not null default '', explanation varchar(100) not null default '',
  amount numeric not null default 0, amt numeric not null default 0, writeoff numeric not null default 0,
  net numeric not null default 0, rowno integer not null default 0
);
-- paid = sum of posted payment lines referring to the detail
create view "system.entity.transaction.writeoff"."detail" as
select l.id, l.transaction, l.account, l.accountname, l.currency, l.currencyname, l.exchangerate, l.dc,
  l.amount, l.mem, t.datetime, t.posting,
  coalesce((select sum(p.amount) from "system.entity.transaction.payment"."list" p
    join "system.entity.transaction"."general" pt on pt.id = p.transaction and pt.posting
    where p.reference = l.id), 0) as paid
from "system.entity.transaction"."accountlist" l
join "system.entity.transaction.writeoff"."general" w on w.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction;
create view "system.entity.transaction.adjustment"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.adjustment"."general" using (id);
create view "system.entity.transaction.expense"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.expense"."general" using (id);
create view "system.entity.transaction.inventory"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.inventory"."general" using (id);
create view "system.entity.transaction.invoice"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.invoice"."general" using (id);
create view "system.entity.transaction.order"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.order"."general" using (id);
create view "system.entity.transaction.payment"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.payment"."general" using (id);
create view "system.entity.transaction.stock"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.stock"."general" using (id);
create view "system.entity.transaction.transfer"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.transfer"."general" using (id);
create view "system.entity.transaction.transform"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.transform"."general" using (id);
create view "system.entity.transaction.voucher"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.voucher"."general" using (id);
create view "system.entity.transaction.writeoff"."view" as
select * from "system.entity.transaction"."view" join "system.entity.transaction.writeoff"."general" using (id);

------------------------------------------------------------------------------------------------
-- derived relations

-- item movements of every document, signed (+ into stock, - out of stock); read by posting. Sales, sale returns
-- and purchase returns move stock at the line's cost (filled by posting), purchases at the line's amount
create view "system.entity.transaction"."movement" as
select l.transaction, t.organization, h.repertory, l.item, l.pn,
  case when l.dc < 0 then -l.quantity else l.quantity end as quantity,
  case when l.dc < 0 then -l.amount else l.amount end as amount
from "system.entity.transaction.inventory"."list" l
join "system.entity.transaction.inventory"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction
union all
select l.transaction, h.sourceorganization, h.sourcerepertory, l.item, l.pn, -l.quantity, -l.amount
from "system.entity.transaction.transfer"."list" l
join "system.entity.transaction.transfer"."general" h on h.id = l.transaction
union all
select l.transaction, h.targetorganization, h.targetrepertory, l.item, l.pn, l.quantity, l.amount
from "system.entity.transaction.transfer"."list" l
join "system.entity.transaction.transfer"."general" h on h.id = l.transaction
union all
select l.transaction, t.organization, h.repertory, l.item, l.pn, l.quantity - l._quantity, l.amount - l._amount
from "system.entity.transaction.adjustment"."list" l
join "system.entity.transaction.adjustment"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction
union all
select l.transaction, t.organization, h.repertory, l.item, l.pn,
  case when l.flag = 1 then l.quantity else -l.quantity end,
  case when l.flag = 1 then l.amount else -l.amount end
from "system.entity.transaction.transform"."list" l
join "system.entity.transaction.transform"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction
union all
select l.transaction, t.organization, case when l.repertory = '' then h.repertory else l.repertory end, l.item, l.pn,
  case when g.namespace similar to '%.(SD|PR)%' then -l.quantity else l.quantity end,
  case when g.namespace similar to '%.(SD|PR)%' then -l.cost when g.namespace like '%.SR%' then l.cost else l.amount end
from "system.entity.transaction.trade"."list" l
join "system.entity.transaction.trade"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction
join "system.entity"."general" g on g.id = l.transaction;

-- account entries of every document (voucher, expense, payment); read by posting
create view "system.entity.transaction"."ledger" as
select l.transaction, l.account,
  case when l.dc > 0 then l.amount else 0 end as debit,
  case when l.dc > 0 then 0 else l.amount end as credit
from "system.entity.transaction.voucher"."list" l
union all
select l.transaction, l.expense, l.amount, 0 from "system.entity.transaction.expense"."list" l
union all
select h.id, h.assignaccount, 0, h.amount from "system.entity.transaction.expense"."general" h where h.assignaccount <> ''
union all
select l.transaction, l.account, case when l.dc > 0 then l.amount else 0 end, case when l.dc > 0 then 0 else l.amount end
from "system.entity.transaction.payment"."list" l;

-- document links: a line of [target] refers (reference) to [source] or to one of its lines
create view "system.entity.transaction"."reference" as
with line(id, transaction) as (
  select id, id from "system.entity.transaction"."general"
  union all select id, transaction from "system.entity.transaction"."accountlist"
  union all select id, transaction from "system.entity.transaction.inventory"."list"
  union all select id, transaction from "system.entity.transaction.order"."list"
  union all select id, transaction from "system.entity.transaction.stock"."list"
  union all select id, transaction from "system.entity.transaction.trade"."list"
), ref(transaction, reference) as (
  select transaction, reference from "system.entity.transaction.inventory"."list"
  union all select transaction, reference from "system.entity.transaction.invoice"."list"
  union all select transaction, reference from "system.entity.transaction.payment"."list"
  union all select transaction, reference from "system.entity.transaction.stock"."list"
  union all select transaction, reference from "system.entity.transaction.voucher"."list"
  union all select transaction, reference from "system.entity.transaction.trade"."list"
  union all select transaction, reference from "system.entity.transaction.expense"."assignlist"
)
select distinct l.transaction as source, r.transaction as target
from ref r join line l on l.id = r.reference
where r.reference <> '' and l.transaction <> r.transaction;

-- open lines of posted orders (PO in, SO out) and stock notices; finished = quantity of posted
-- stock/inventory lines that refer to the line
create view "system.entity.item"."@cache" as
with done(reference, quantity) as (
  select l.reference, sum(l.quantity) from (
    select transaction, reference, quantity from "system.entity.transaction.stock"."list"
    union all select transaction, reference, quantity from "system.entity.transaction.inventory"."list") l
  join "system.entity.transaction"."general" t on t.id = l.transaction and t.posting
  where l.reference <> '' group by l.reference
)
select l.transaction, l.id, ''::varchar as repertory, ''::varchar as repertoryname, l.item,
  coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation as mem, t.organization, t.organizationname,
  case when g.namespace like '%.PO%' then 1 else -1 end as dc,
  l.quantity, coalesce(d.quantity, 0) as finished, l.amount, t.datetime
from "system.entity.transaction.order"."list" l
join "system.entity.transaction"."general" t on t.id = l.transaction and t.posting
join "system.entity"."general" g on g.id = l.transaction
left join "system.entity"."general" i on i.id = l.item
left join done d on d.reference = l.id
union all
select l.transaction, l.id, h.repertory, h.repertoryname, l.item,
  coalesce(i.name, l.explanation), l.pn, l.explanation, t.organization, t.organizationname,
  l.dc, l.quantity, coalesce(d.quantity, 0), 0::numeric, t.datetime
from "system.entity.transaction.stock"."list" l
join "system.entity.transaction.stock"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction and t.posting
left join "system.entity"."general" i on i.id = l.item
left join done d on d.reference = l.id;

-- item lines of inventory and trade documents with the expense assigned to them (posted expenses)
create view "system.entity.transaction"."$ic" as
with assigned(reference, expense) as (
  select a.reference, sum(a.assign) from "system.entity.transaction.expense"."assignlist" a
  join "system.entity.transaction"."general" t on t.id = a.transaction and t.posting
  group by a.reference
)
select l.id, l.transaction, l.item, l.explanation, h.repertory, t.organization, l.pn, l.dc,
  l.quantity, l.amount, coalesce(a.expense, 0) as expense
from "system.entity.transaction.inventory"."list" l
join "system.entity.transaction.inventory"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction
left join assigned a on a.reference = l.id
union all
select l.id, l.transaction, l.item, l.explanation, case when l.repertory = '' then h.repertory else l.repertory end,
  t.organization, l.pn, case when g.namespace similar to '%.(SD|PR)%' then -1 else 1 end,
  l.quantity, l.amount, coalesce(a.expense, 0)
from "system.entity.transaction.trade"."list" l
join "system.entity.transaction.trade"."general" h on h.id = l.transaction
join "system.entity.transaction"."general" t on t.id = l.transaction
join "system.entity"."general" g on g.id = l.transaction
left join assigned a on a.reference = l.id;

------------------------------------------------------------------------------------------------
-- procedures

-- [System.Entity.Item].[PickItemByLastTime](@id,@company,@type): the item with the price of its
-- latest order/trade line with that company (type 'AR' = sales, 'AP' = purchase); else its own price
create function "system.entity.item"."pickitembylasttime"(id varchar, company varchar, type varchar)
returns table(id varchar, name varchar, taxrate numeric, price numeric, price_for_supplier numeric,
  price_for_customer numeric, price_for_supplier_max numeric, price_for_customer_min numeric)
language sql stable as $$
select v.id, v.name, v.taxrate,
  coalesce((select p.price from (
      select l.item, l.price, h.company, g.namespace, t.datetime
      from "system.entity.transaction.order"."list" l
      join "system.entity.transaction.order"."general" h on h.id = l.transaction
      join "system.entity.transaction"."general" t on t.id = l.transaction
      join "system.entity"."general" g on g.id = l.transaction
      union all
      select l.item, l.price, h.company, g.namespace, t.datetime
      from "system.entity.transaction.trade"."list" l
      join "system.entity.transaction.trade"."general" h on h.id = l.transaction
      join "system.entity.transaction"."general" t on t.id = l.transaction
      join "system.entity"."general" g on g.id = l.transaction) p
    where p.item = v.id and p.company = pickitembylasttime.company
      and (case when p.namespace similar to '%.(PO|PD|PR)%' then 'AP' else 'AR' end) = upper(coalesce(pickitembylasttime.type, 'AR'))
    order by p.datetime desc limit 1), v.price),
  v.price_for_supplier, v.price_for_customer, v.price_for_supplier_max, v.price_for_customer_min
from "system.entity.item"."view" v
where v.id = pickitembylasttime.id
$$;

-- [system.entity.transaction].[posting]: return_value 1 = posted (or un-posted), else 0 and message says why.
-- A posted document is un-posted (反审核): everything its posting did is applied again with the opposite sign
-- (k = -1) and it is marked unposted and unapproved, so it can be edited and posted again.
-- Stock (inventory, transfer, adjustment, transform, trade lines via "movement"): @inventory and the
-- item/repertory/organization running quantity/inventory; accounts (voucher, expense, payment lines via
-- "ledger"): chart-of-account debit/credit/balance; trade (.SD/.SR/.PD/.PR): company ar/ap, sale/purchase,
-- lts/ltp; payments to or from a company (type <> 0): its ar (received) or ap (paid out) less the payment's lines,
-- as the company accounts report ("system.entity.report"."ca") counts them. Orders and stock notices only become
-- open lines in @cache; invoices and payments show up in the computed invoiced (trade view) and paid (write-off detail).
create function "system.entity.transaction"."posting"(transaction varchar, auditor varchar,
  out return_value integer, out message varchar)
language plpgsql as $$
#variable_conflict use_column
declare
  ns varchar;
  posted boolean;
  tx varchar := posting.transaction;
  k integer;
begin
  select g.namespace, t.posting into ns, posted
  from "system.entity"."general" g join "system.entity.transaction"."general" t on t.id = g.id
  where g.id = tx;
  if not found then
    return_value := 0; message := '单据不存在: ' || coalesce(tx, ''); return;
  end if;
  k := case when posted then -1 else 1 end;

  -- the cost of outgoing lines (sale, purchase return): the stock's average price before the document; of a
  -- sale return: the unit cost of the sale line it refers to (the line, or the document's line of the item)
  if not posted and ns similar to '%.(SD|SR|PR)%' then
    update "system.entity.transaction.trade"."list" l set cost = round(l.quantity * coalesce(
      case when ns like '%.SR%' then (select o.cost / o.quantity from "system.entity.transaction.trade"."list" o
        where (o.id = l.reference or o.transaction = l.reference) and o.item = l.item and o.quantity <> 0
        order by o.id = l.reference desc limit 1) end,
      (select s.price from "system.entity.item"."@inventory" s
        where s.organization = t.organization and s.repertory = case when l.repertory = '' then h.repertory else l.repertory end
          and s.item = l.item and s.pn = coalesce(l.pn, '')), 0), 2)
    from "system.entity.transaction.trade"."general" h, "system.entity.transaction"."general" t
    where l.transaction = tx and h.id = tx and t.id = tx;
  end if;

  insert into "system.entity.item"."@inventory" as s
    (organization, repertory, item, pn, organizationname, repertoryname, itemname, quantity, amount, price)
  select m.organization, m.repertory, m.item, m.pn, coalesce(o.name, ''), coalesce(r.name, ''), coalesce(i.name, ''),
    m.quantity, m.amount, case when m.quantity <> 0 then m.amount / m.quantity else 0 end
  from (select organization, repertory, item, coalesce(pn, '') as pn, k * sum(quantity) as quantity, k * sum(amount) as amount
        from "system.entity.transaction"."movement" where transaction = tx
        group by organization, repertory, item, coalesce(pn, '')) m
  left join "system.entity"."general" o on o.id = m.organization
  left join "system.entity"."general" r on r.id = m.repertory
  left join "system.entity"."general" i on i.id = m.item
  on conflict (organization, repertory, item, pn) do update set
    quantity = s.quantity + excluded.quantity,
    amount = s.amount + excluded.amount,
    price = case when s.quantity + excluded.quantity <> 0 then (s.amount + excluded.amount) / (s.quantity + excluded.quantity) else s.price end;

  update "system.entity.item"."general" x set quantity = x.quantity + k * m.q, inventory = x.inventory + k * m.a
  from (select item, sum(quantity) q, sum(amount) a from "system.entity.transaction"."movement"
        where transaction = tx group by item) m where x.id = m.item;
  update "system.entity.repertory"."general" x set inventory = x.inventory + k * m.a
  from (select repertory, sum(amount) a from "system.entity.transaction"."movement"
        where transaction = tx group by repertory) m where x.id = m.repertory;
  update "system.entity.organization"."general" x set inventory = x.inventory + k * m.a
  from (select organization, sum(amount) a from "system.entity.transaction"."movement"
        where transaction = tx group by organization) m where x.id = m.organization;

  update "system.entity.chartofaccount"."general" x set debit = x.debit + k * m.d, credit = x.credit + k * m.c,
    balance = x.balance + k * (m.d - m.c) * case when x.dc < 0 then -1 else 1 end
  from (select account, sum(debit) d, sum(credit) c from "system.entity.transaction"."ledger"
        where transaction = tx group by account) m where x.id = m.account;

  if ns similar to '%.(SD|SR|PD|PR)%' then
    update "system.entity.company"."general" x set
      ar = x.ar + k * case when ns like '%.SD%' then h.amount when ns like '%.SR%' then -h.amount else 0 end,
      sale = x.sale + k * case when ns like '%.SD%' then h.amount when ns like '%.SR%' then -h.amount else 0 end,
      ap = x.ap + k * case when ns like '%.PD%' then h.amount when ns like '%.PR%' then -h.amount else 0 end,
      purchase = x.purchase + k * case when ns like '%.PD%' then h.amount when ns like '%.PR%' then -h.amount else 0 end,
      lts = case when ns like '%.SD%' and not posted then t.datetime else x.lts end,
      ltp = case when ns like '%.PD%' and not posted then t.datetime else x.ltp end
    from "system.entity.transaction.trade"."general" h, "system.entity.transaction"."general" t
    where h.id = tx and t.id = tx and x.id = h.company;
  end if;
  update "system.entity.company"."general" x set
    ar = x.ar - k * case when p.type > 0 then l.amount else 0 end,
    ap = x.ap - k * case when p.type < 0 then l.amount else 0 end
  from "system.entity.transaction.payment"."general" p,
    (select coalesce(sum(amount), 0) as amount from "system.entity.transaction.payment"."list" where transaction = tx) l
  where p.id = tx and p.type <> 0 and x.id = p.company;

  update "system.entity.transaction"."general" set posting = not posted, approved = not posted,
    auditor = case when posted then '' else posting.auditor end,
    auditorname = case when posted then '' else coalesce((select name from "system.entity"."general" where id = posting.auditor), '') end
  where id = tx;
  if posted and ns similar to '%.(SD|SR|PR)%' then
    update "system.entity.transaction.trade"."list" set cost = 0 where transaction = tx;
  end if;
  update "system.entity"."general" set updatetime = now() where id = tx;
  return_value := 1; message := '';
end
$$;

-- [X].[update] upserts: insert the type row if missing, then set every argument given (null keeps the value)
create function "system.entity.chartofaccount"."update"(
  id varchar,
  "category" varchar default null,
  "code" varchar default null,
  "dc" integer default null)
returns void language sql as $$
insert into "system.entity.chartofaccount"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.chartofaccount"."general" t set
  "category" = coalesce("update"."category", t."category"),
  "code" = coalesce("update"."code", t."code"),
  "dc" = coalesce("update"."dc", t."dc")
where t.id = "update".id;
$$;

create function "system.entity.chartofaccount.account"."update"(
  id varchar,
  "bank" varchar default null,
  "no" varchar default null,
  "overdraft" numeric default null,
  "currency" varchar default null)
returns void language sql as $$
insert into "system.entity.chartofaccount.account"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.chartofaccount.account"."general" t set
  "bank" = coalesce("update"."bank", t."bank"),
  "no" = coalesce("update"."no", t."no"),
  "overdraft" = coalesce("update"."overdraft", t."overdraft"),
  "currency" = coalesce("update"."currency", t."currency")
where t.id = "update".id;
$$;

create function "system.entity.chartofaccount.expense"."update"(
  id varchar,
  "no" varchar default null)
returns void language sql as $$
insert into "system.entity.chartofaccount.expense"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.chartofaccount.expense"."general" t set
  "no" = coalesce("update"."no", t."no")
where t.id = "update".id;
$$;

create function "system.entity.company"."update"(
  id varchar,
  "aor" varchar default null,
  "aop" varchar default null,
  "aopts" varchar default null,
  "aoafc" varchar default null,
  "employee" varchar default null,
  "code" varchar default null,
  "address" varchar default null,
  "phone" varchar default null,
  "mobile" varchar default null,
  "contact" varchar default null,
  "postcode" varchar default null,
  "fax" varchar default null,
  "email" varchar default null,
  "im" varchar default null,
  "qq" varchar default null,
  "msn" varchar default null,
  "fetion" varchar default null,
  "url" varchar default null,
  "ar_max" numeric default null,
  "ap_max" numeric default null,
  "rp_max" numeric default null,
  "pts_max" numeric default null,
  "afc_max" numeric default null,
  "tlr" integer default null,
  "tlp" integer default null,
  "username" varchar default null,
  "password" varchar default null,
  "comment" text default null,
  "clients" integer default null,
  "lifecycle" integer default null,
  "startdate" timestamp default null,
  "taxcode" varchar default null,
  "bankname" varchar default null,
  "bankno" varchar default null,
  "fullname" varchar default null,
  "source" varchar default null,
  "type" integer default null,
  "vocation" varchar default null,
  "region" varchar default null,
  "lastvisit" timestamp default null,
  "nextvisit" timestamp default null,
  "status" varchar default null,
  "creditrating" varchar default null,
  "level" integer default null,
  "currency" varchar default null,
  "organization" varchar default null)
returns void language sql as $$
insert into "system.entity.company"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.company"."general" t set
  "aor" = coalesce("update"."aor", t."aor"),
  "aop" = coalesce("update"."aop", t."aop"),
  "aopts" = coalesce("update"."aopts", t."aopts"),
  "aoafc" = coalesce("update"."aoafc", t."aoafc"),
  "employee" = coalesce("update"."employee", t."employee"),
  "code" = coalesce("update"."code", t."code"),
  "address" = coalesce("update"."address", t."address"),
  "phone" = coalesce("update"."phone", t."phone"),
  "mobile" = coalesce("update"."mobile", t."mobile"),
  "contact" = coalesce("update"."contact", t."contact"),
  "postcode" = coalesce("update"."postcode", t."postcode"),
  "fax" = coalesce("update"."fax", t."fax"),
  "email" = coalesce("update"."email", t."email"),
  "im" = coalesce("update"."im", t."im"),
  "qq" = coalesce("update"."qq", t."qq"),
  "msn" = coalesce("update"."msn", t."msn"),
  "fetion" = coalesce("update"."fetion", t."fetion"),
  "url" = coalesce("update"."url", t."url"),
  "ar_max" = coalesce("update"."ar_max", t."ar_max"),
  "ap_max" = coalesce("update"."ap_max", t."ap_max"),
  "rp_max" = coalesce("update"."rp_max", t."rp_max"),
  "pts_max" = coalesce("update"."pts_max", t."pts_max"),
  "afc_max" = coalesce("update"."afc_max", t."afc_max"),
  "tlr" = coalesce("update"."tlr", t."tlr"),
  "tlp" = coalesce("update"."tlp", t."tlp"),
  "username" = coalesce("update"."username", t."username"),
  "password" = coalesce("update"."password", t."password"),
  "comment" = coalesce("update"."comment", t."comment"),
  "clients" = coalesce("update"."clients", t."clients"),
  "lifecycle" = coalesce("update"."lifecycle", t."lifecycle"),
  "startdate" = coalesce("update"."startdate", t."startdate"),
  "taxcode" = coalesce("update"."taxcode", t."taxcode"),
  "bankname" = coalesce("update"."bankname", t."bankname"),
  "bankno" = coalesce("update"."bankno", t."bankno"),
  "fullname" = coalesce("update"."fullname", t."fullname"),
  "source" = coalesce("update"."source", t."source"),
  "type" = coalesce("update"."type", t."type"),
  "vocation" = coalesce("update"."vocation", t."vocation"),
  "region" = coalesce("update"."region", t."region"),
  "lastvisit" = coalesce("update"."lastvisit", t."lastvisit"),
  "nextvisit" = coalesce("update"."nextvisit", t."nextvisit"),
  "status" = coalesce("update"."status", t."status"),
  "creditrating" = coalesce("update"."creditrating", t."creditrating"),
  "level" = coalesce("update"."level", t."level"),
  "currency" = coalesce("update"."currency", t."currency"),
  "organization" = coalesce("update"."organization", t."organization")
where t.id = "update".id;
update "system.entity.company"."general" t set employeename = coalesce((select g.name from "system.entity"."general" g where g.id = t.employee), '')
where t.id = "update".id;
$$;

create function "system.entity.currency"."update"(
  id varchar,
  "code" varchar default null,
  "symbol" varchar default null,
  "exchangerate" numeric default null,
  "local" boolean default null)
returns void language sql as $$
insert into "system.entity.currency"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.currency"."general" t set
  "code" = coalesce("update"."code", t."code"),
  "symbol" = coalesce("update"."symbol", t."symbol"),
  "exchangerate" = coalesce("update"."exchangerate", t."exchangerate"),
  "local" = coalesce("update"."local", t."local")
where t.id = "update".id;
$$;

create function "system.entity.item"."update"(
  id varchar,
  "aos" varchar default null,
  "aoi" varchar default null,
  "aoc" varchar default null,
  "brand" varchar default null,
  "brandname" varchar default null,
  "color" varchar default null,
  "colorname" varchar default null,
  "size" varchar default null,
  "sizename" varchar default null,
  "taxrate" numeric default null,
  "price_for_supplier" numeric default null,
  "price_for_customer" numeric default null,
  "price_for_supplier_max" numeric default null,
  "price_for_customer_min" numeric default null,
  "price_for_web_medium" numeric default null,
  "price_for_web_member" numeric default null,
  "price" numeric default null,
  "quantity_min" numeric default null,
  "quantity_max" numeric default null,
  "inventory_min" numeric default null,
  "inventory_max" numeric default null,
  "ar_max" numeric default null,
  "ap_max" numeric default null,
  "irp_max" numeric default null,
  "rp_max" numeric default null,
  "tle" integer default null,
  "clickcount" integer default null,
  "show_on_web" boolean default null,
  "choice" boolean default null,
  "cheep" boolean default null,
  "recommend" boolean default null,
  "popular" boolean default null,
  "method" varchar default null,
  "code" varchar default null,
  "barcode" varchar default null,
  "imagepath" text default null,
  "category" varchar default null,
  "comment" text default null,
  "commissionrate" numeric default null,
  "pointrate" numeric default null,
  "spec" varchar default null,
  "organization" varchar default null)
returns void language sql as $$
insert into "system.entity.item"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.item"."general" t set
  "aos" = coalesce("update"."aos", t."aos"),
  "aoi" = coalesce("update"."aoi", t."aoi"),
  "aoc" = coalesce("update"."aoc", t."aoc"),
  "brand" = coalesce("update"."brand", t."brand"),
  "brandname" = coalesce("update"."brandname", t."brandname"),
  "color" = coalesce("update"."color", t."color"),
  "colorname" = coalesce("update"."colorname", t."colorname"),
  "size" = coalesce("update"."size", t."size"),
  "sizename" = coalesce("update"."sizename", t."sizename"),
  "taxrate" = coalesce("update"."taxrate", t."taxrate"),
  "price_for_supplier" = coalesce("update"."price_for_supplier", t."price_for_supplier"),
  "price_for_customer" = coalesce("update"."price_for_customer", t."price_for_customer"),
  "price_for_supplier_max" = coalesce("update"."price_for_supplier_max", t."price_for_supplier_max"),
  "price_for_customer_min" = coalesce("update"."price_for_customer_min", t."price_for_customer_min"),
  "price_for_web_medium" = coalesce("update"."price_for_web_medium", t."price_for_web_medium"),
  "price_for_web_member" = coalesce("update"."price_for_web_member", t."price_for_web_member"),
  "price" = coalesce("update"."price", t."price"),
  "quantity_min" = coalesce("update"."quantity_min", t."quantity_min"),
  "quantity_max" = coalesce("update"."quantity_max", t."quantity_max"),
  "inventory_min" = coalesce("update"."inventory_min", t."inventory_min"),
  "inventory_max" = coalesce("update"."inventory_max", t."inventory_max"),
  "ar_max" = coalesce("update"."ar_max", t."ar_max"),
  "ap_max" = coalesce("update"."ap_max", t."ap_max"),
  "irp_max" = coalesce("update"."irp_max", t."irp_max"),
  "rp_max" = coalesce("update"."rp_max", t."rp_max"),
  "tle" = coalesce("update"."tle", t."tle"),
  "clickcount" = coalesce("update"."clickcount", t."clickcount"),
  "show_on_web" = coalesce("update"."show_on_web", t."show_on_web"),
  "choice" = coalesce("update"."choice", t."choice"),
  "cheep" = coalesce("update"."cheep", t."cheep"),
  "recommend" = coalesce("update"."recommend", t."recommend"),
  "popular" = coalesce("update"."popular", t."popular"),
  "method" = coalesce("update"."method", t."method"),
  "code" = coalesce("update"."code", t."code"),
  "barcode" = coalesce("update"."barcode", t."barcode"),
  "imagepath" = coalesce("update"."imagepath", t."imagepath"),
  "category" = coalesce("update"."category", t."category"),
  "comment" = coalesce("update"."comment", t."comment"),
  "commissionrate" = coalesce("update"."commissionrate", t."commissionrate"),
  "pointrate" = coalesce("update"."pointrate", t."pointrate"),
  "spec" = coalesce("update"."spec", t."spec"),
  "organization" = coalesce("update"."organization", t."organization")
where t.id = "update".id;
$$;

create function "system.entity.item"."updatebrand"(
  id varchar,
  "code" varchar default null)
returns void language sql as $$
insert into "system.entity.item"."brand" (id) values ("updatebrand".id) on conflict (id) do nothing;
update "system.entity.item"."brand" t set
  "code" = coalesce("updatebrand"."code", t."code")
where t.id = "updatebrand".id;
$$;

create function "system.entity.item"."updatecolor"(
  id varchar,
  "code" varchar default null)
returns void language sql as $$
insert into "system.entity.item"."color" (id) values ("updatecolor".id) on conflict (id) do nothing;
update "system.entity.item"."color" t set
  "code" = coalesce("updatecolor"."code", t."code")
where t.id = "updatecolor".id;
$$;

create function "system.entity.item"."updatesize"(
  id varchar,
  "code" varchar default null)
returns void language sql as $$
insert into "system.entity.item"."size" (id) values ("updatesize".id) on conflict (id) do nothing;
update "system.entity.item"."size" t set
  "code" = coalesce("updatesize"."code", t."code")
where t.id = "updatesize".id;
$$;

create function "system.entity.mall"."update"(
  id varchar,
  "database" varchar default null,
  "region" varchar default null,
  "regionname" varchar default null,
  "vocation" varchar default null,
  "vocationname" varchar default null,
  "currency" varchar default null,
  "currencyname" varchar default null,
  "language" varchar default null,
  "languagename" varchar default null)
returns void language sql as $$
insert into "system.entity.mall"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.mall"."general" t set
  "database" = coalesce("update"."database", t."database"),
  "region" = coalesce("update"."region", t."region"),
  "regionname" = coalesce("update"."regionname", t."regionname"),
  "vocation" = coalesce("update"."vocation", t."vocation"),
  "vocationname" = coalesce("update"."vocationname", t."vocationname"),
  "currency" = coalesce("update"."currency", t."currency"),
  "currencyname" = coalesce("update"."currencyname", t."currencyname"),
  "language" = coalesce("update"."language", t."language"),
  "languagename" = coalesce("update"."languagename", t."languagename")
where t.id = "update".id;
$$;

create function "system.entity.organization"."update"(
  id varchar,
  "inventory_max" numeric default null,
  "inventory_min" numeric default null,
  "ar_max" numeric default null,
  "ap_max" numeric default null,
  "irp_max" numeric default null,
  "rp_max" numeric default null,
  "pts_max" numeric default null,
  "afc_max" numeric default null,
  "manager" varchar default null)
returns void language sql as $$
insert into "system.entity.organization"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.organization"."general" t set
  "inventory_max" = coalesce("update"."inventory_max", t."inventory_max"),
  "inventory_min" = coalesce("update"."inventory_min", t."inventory_min"),
  "ar_max" = coalesce("update"."ar_max", t."ar_max"),
  "ap_max" = coalesce("update"."ap_max", t."ap_max"),
  "irp_max" = coalesce("update"."irp_max", t."irp_max"),
  "rp_max" = coalesce("update"."rp_max", t."rp_max"),
  "pts_max" = coalesce("update"."pts_max", t."pts_max"),
  "afc_max" = coalesce("update"."afc_max", t."afc_max"),
  "manager" = coalesce("update"."manager", t."manager")
where t.id = "update".id;
$$;

create function "system.entity.repertory"."update"(
  id varchar,
  "inventory_max" numeric default null,
  "inventory_min" numeric default null,
  "ar_max" numeric default null,
  "ap_max" numeric default null,
  "irp_max" numeric default null,
  "rp_max" numeric default null)
returns void language sql as $$
insert into "system.entity.repertory"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.repertory"."general" t set
  "inventory_max" = coalesce("update"."inventory_max", t."inventory_max"),
  "inventory_min" = coalesce("update"."inventory_min", t."inventory_min"),
  "ar_max" = coalesce("update"."ar_max", t."ar_max"),
  "ap_max" = coalesce("update"."ap_max", t."ap_max"),
  "irp_max" = coalesce("update"."irp_max", t."irp_max"),
  "rp_max" = coalesce("update"."rp_max", t."rp_max")
where t.id = "update".id;
$$;

create function "system.entity.schedule"."update"(
  id varchar,
  "date" timestamp default null,
  "begintime" integer default null,
  "endtime" integer default null,
  "content" text default null,
  "private" boolean default null)
returns void language sql as $$
insert into "system.entity.schedule"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.schedule"."general" t set
  "date" = coalesce("update"."date", t."date"),
  "begintime" = coalesce("update"."begintime", t."begintime"),
  "endtime" = coalesce("update"."endtime", t."endtime"),
  "content" = coalesce("update"."content", t."content"),
  "private" = coalesce("update"."private", t."private")
where t.id = "update".id;
$$;

create function "system.entity.task"."update"(
  id varchar,
  "begindate" timestamp default null,
  "enddate" timestamp default null,
  "status" varchar default null,
  "prior" varchar default null,
  "progress" varchar default null,
  "content" text default null,
  "private" boolean default null,
  "checked" boolean default null)
returns void language sql as $$
insert into "system.entity.task"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.task"."general" t set
  "begindate" = coalesce("update"."begindate", t."begindate"),
  "enddate" = coalesce("update"."enddate", t."enddate"),
  "status" = coalesce("update"."status", t."status"),
  "prior" = coalesce("update"."prior", t."prior"),
  "progress" = coalesce("update"."progress", t."progress"),
  "content" = coalesce("update"."content", t."content"),
  "private" = coalesce("update"."private", t."private"),
  "checked" = coalesce("update"."checked", t."checked")
where t.id = "update".id;
$$;

create function "system.entity.transaction"."update"(
  id varchar,
  "employee" varchar default null,
  "employeename" varchar default null,
  "organization" varchar default null,
  "organizationname" varchar default null,
  "no" varchar default null,
  "datetime" timestamp default null,
  "comment" text default null,
  "approved" boolean default null,
  "voucher" varchar default null)
returns void language sql as $$
insert into "system.entity.transaction"."general" (id, sn) values ("update".id, (select coalesce(max(x.sn), 0) + 1 from "system.entity.transaction"."general" x)) on conflict (id) do nothing;
update "system.entity.transaction"."general" t set
  "employee" = coalesce("update"."employee", t."employee"),
  "employeename" = coalesce("update"."employeename", t."employeename"),
  "organization" = coalesce("update"."organization", t."organization"),
  "organizationname" = coalesce("update"."organizationname", t."organizationname"),
  "no" = coalesce("update"."no", t."no"),
  "datetime" = coalesce("update"."datetime", t."datetime"),
  "comment" = coalesce("update"."comment", t."comment"),
  "approved" = coalesce("update"."approved", t."approved"),
  "voucher" = coalesce("update"."voucher", t."voucher")
where t.id = "update".id;
$$;

create function "system.entity.transaction.adjustment"."update"(
  id varchar,
  "repertory" varchar default null,
  "repertoryname" varchar default null,
  "amount" numeric default null,
  "io" boolean default null)
returns void language sql as $$
insert into "system.entity.transaction.adjustment"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.adjustment"."general" t set
  "repertory" = coalesce("update"."repertory", t."repertory"),
  "repertoryname" = coalesce("update"."repertoryname", t."repertoryname"),
  "amount" = coalesce("update"."amount", t."amount"),
  "io" = coalesce("update"."io", t."io")
where t.id = "update".id;
$$;

create function "system.entity.transaction.expense"."update"(
  id varchar,
  "amount" numeric default null,
  "assign" numeric default null,
  "assignaccount" varchar default null,
  "assignaccountname" varchar default null)
returns void language sql as $$
insert into "system.entity.transaction.expense"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.expense"."general" t set
  "amount" = coalesce("update"."amount", t."amount"),
  "assign" = coalesce("update"."assign", t."assign"),
  "assignaccount" = coalesce("update"."assignaccount", t."assignaccount"),
  "assignaccountname" = coalesce("update"."assignaccountname", t."assignaccountname")
where t.id = "update".id;
$$;

create function "system.entity.transaction.inventory"."update"(
  id varchar,
  "repertory" varchar default null,
  "repertoryname" varchar default null,
  "amount" numeric default null,
  "type" integer default null)
returns void language sql as $$
insert into "system.entity.transaction.inventory"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.inventory"."general" t set
  "repertory" = coalesce("update"."repertory", t."repertory"),
  "repertoryname" = coalesce("update"."repertoryname", t."repertoryname"),
  "amount" = coalesce("update"."amount", t."amount"),
  "type" = coalesce("update"."type", t."type")
where t.id = "update".id;
$$;

create function "system.entity.transaction.invoice"."update"(
  id varchar,
  "company" varchar default null,
  "companyname" varchar default null,
  "type" varchar default null,
  "note" varchar default null,
  "amount" numeric default null)
returns void language sql as $$
insert into "system.entity.transaction.invoice"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.invoice"."general" t set
  "company" = coalesce("update"."company", t."company"),
  "companyname" = coalesce("update"."companyname", t."companyname"),
  "type" = coalesce("update"."type", t."type"),
  "note" = coalesce("update"."note", t."note"),
  "amount" = coalesce("update"."amount", t."amount")
where t.id = "update".id;
$$;

create function "system.entity.transaction.order"."update"(
  id varchar,
  "company" varchar default null,
  "companyname" varchar default null,
  "enduser" varchar default null,
  "endusername" varchar default null,
  "contact" varchar default null,
  "status" varchar default null,
  "taxcode" integer default null,
  "quantity" numeric default null,
  "total" numeric default null,
  "tax" numeric default null,
  "discount" numeric default null,
  "amount" numeric default null,
  "web" boolean default null,
  "currency" varchar default null,
  "currencyname" varchar default null,
  "exchangerate" numeric default null)
returns void language sql as $$
insert into "system.entity.transaction.order"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.order"."general" t set
  "company" = coalesce("update"."company", t."company"),
  "companyname" = coalesce("update"."companyname", t."companyname"),
  "enduser" = coalesce("update"."enduser", t."enduser"),
  "endusername" = coalesce("update"."endusername", t."endusername"),
  "contact" = coalesce("update"."contact", t."contact"),
  "status" = coalesce("update"."status", t."status"),
  "taxcode" = coalesce("update"."taxcode", t."taxcode"),
  "quantity" = coalesce("update"."quantity", t."quantity"),
  "total" = coalesce("update"."total", t."total"),
  "tax" = coalesce("update"."tax", t."tax"),
  "discount" = coalesce("update"."discount", t."discount"),
  "amount" = coalesce("update"."amount", t."amount"),
  "web" = coalesce("update"."web", t."web"),
  "currency" = coalesce("update"."currency", t."currency"),
  "currencyname" = coalesce("update"."currencyname", t."currencyname"),
  "exchangerate" = coalesce("update"."exchangerate", t."exchangerate")
where t.id = "update".id;
$$;

create function "system.entity.transaction.payment"."update"(
  id varchar,
  "amount" numeric default null,
  "type" integer default null,
  "company" varchar default null,
  "companyname" varchar default null)
returns void language sql as $$
insert into "system.entity.transaction.payment"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.payment"."general" t set
  "amount" = coalesce("update"."amount", t."amount"),
  "type" = coalesce("update"."type", t."type"),
  "company" = coalesce("update"."company", t."company"),
  "companyname" = coalesce("update"."companyname", t."companyname")
where t.id = "update".id;
$$;

create function "system.entity.transaction.stock"."update"(
  id varchar,
  "repertory" varchar default null,
  "repertoryname" varchar default null,
  "company" varchar default null,
  "companyname" varchar default null,
  "type" integer default null)
returns void language sql as $$
insert into "system.entity.transaction.stock"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.stock"."general" t set
  "repertory" = coalesce("update"."repertory", t."repertory"),
  "repertoryname" = coalesce("update"."repertoryname", t."repertoryname"),
  "company" = coalesce("update"."company", t."company"),
  "companyname" = coalesce("update"."companyname", t."companyname"),
  "type" = coalesce("update"."type", t."type")
where t.id = "update".id;
$$;

create function "system.entity.transaction.transfer"."update"(
  id varchar,
  "sourceorganization" varchar default null,
  "targetorganization" varchar default null,
  "sourcerepertory" varchar default null,
  "targetrepertory" varchar default null,
  "sourceorganizationname" varchar default null,
  "targetorganizationname" varchar default null,
  "sourcerepertoryname" varchar default null,
  "targetrepertoryname" varchar default null,
  "fix" boolean default null,
  "o" boolean default null,
  "i" boolean default null,
  "amount" numeric default null)
returns void language sql as $$
insert into "system.entity.transaction.transfer"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.transfer"."general" t set
  "sourceorganization" = coalesce("update"."sourceorganization", t."sourceorganization"),
  "targetorganization" = coalesce("update"."targetorganization", t."targetorganization"),
  "sourcerepertory" = coalesce("update"."sourcerepertory", t."sourcerepertory"),
  "targetrepertory" = coalesce("update"."targetrepertory", t."targetrepertory"),
  "sourceorganizationname" = coalesce("update"."sourceorganizationname", t."sourceorganizationname"),
  "targetorganizationname" = coalesce("update"."targetorganizationname", t."targetorganizationname"),
  "sourcerepertoryname" = coalesce("update"."sourcerepertoryname", t."sourcerepertoryname"),
  "targetrepertoryname" = coalesce("update"."targetrepertoryname", t."targetrepertoryname"),
  "fix" = coalesce("update"."fix", t."fix"),
  "o" = coalesce("update"."o", t."o"),
  "i" = coalesce("update"."i", t."i"),
  "amount" = coalesce("update"."amount", t."amount")
where t.id = "update".id;
$$;

create function "system.entity.transaction.transform"."update"(
  id varchar,
  "repertory" varchar default null,
  "repertoryname" varchar default null,
  "io" boolean default null,
  "amount" numeric default null)
returns void language sql as $$
insert into "system.entity.transaction.transform"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.transform"."general" t set
  "repertory" = coalesce("update"."repertory", t."repertory"),
  "repertoryname" = coalesce("update"."repertoryname", t."repertoryname"),
  "io" = coalesce("update"."io", t."io"),
  "amount" = coalesce("update"."amount", t."amount")
where t.id = "update".id;
$$;

create function "system.entity.transaction.voucher"."update"(
  id varchar,
  "amount" numeric default null,
  "word" varchar default null)
returns void language sql as $$
insert into "system.entity.transaction.voucher"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.voucher"."general" t set
  "amount" = coalesce("update"."amount", t."amount"),
  "word" = coalesce("update"."word", t."word")
where t.id = "update".id;
$$;

create function "system.entity.transaction.trade"."update"(
  id varchar,
  "company" varchar default null,
  "companyname" varchar default null,
  "repertory" varchar default null,
  "repertoryname" varchar default null,
  "io" boolean default null,
  "contact" text default null,
  "type" varchar default null,
  "flag" integer default null,
  "quantity" numeric default null,
  "delivered" numeric default null,
  "returned" numeric default null,
  "total" numeric default null,
  "tax" numeric default null,
  "taxcode" integer default null,
  "discount" numeric default null,
  "amount" numeric default null,
  "writeoff" numeric default null,
  "w" boolean default null,
  "writeoffdate" timestamp default null,
  "currency" varchar default null,
  "currencyname" varchar default null,
  "exchangerate" numeric default null,
  "orderid" varchar default null)
returns void language sql as $$
insert into "system.entity.transaction.trade"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.trade"."general" t set
  "company" = coalesce("update"."company", t."company"),
  "companyname" = coalesce("update"."companyname", t."companyname"),
  "repertory" = coalesce("update"."repertory", t."repertory"),
  "repertoryname" = coalesce("update"."repertoryname", t."repertoryname"),
  "io" = coalesce("update"."io", t."io"),
  "contact" = coalesce("update"."contact", t."contact"),
  "type" = coalesce("update"."type", t."type"),
  "flag" = coalesce("update"."flag", t."flag"),
  "quantity" = coalesce("update"."quantity", t."quantity"),
  "delivered" = coalesce("update"."delivered", t."delivered"),
  "returned" = coalesce("update"."returned", t."returned"),
  "total" = coalesce("update"."total", t."total"),
  "tax" = coalesce("update"."tax", t."tax"),
  "taxcode" = coalesce("update"."taxcode", t."taxcode"),
  "discount" = coalesce("update"."discount", t."discount"),
  "amount" = coalesce("update"."amount", t."amount"),
  "writeoff" = coalesce("update"."writeoff", t."writeoff"),
  "w" = coalesce("update"."w", t."w"),
  "writeoffdate" = coalesce("update"."writeoffdate", t."writeoffdate"),
  "currency" = coalesce("update"."currency", t."currency"),
  "currencyname" = coalesce("update"."currencyname", t."currencyname"),
  "exchangerate" = coalesce("update"."exchangerate", t."exchangerate"),
  "orderid" = coalesce("update"."orderid", t."orderid")
where t.id = "update".id;
$$;

create function "system.entity.transaction.writeoff"."update"(
  id varchar,
  "company" varchar default null,
  "companyname" varchar default null,
  "type" varchar default null,
  "note" varchar default null,
  "amount" numeric default null,
  "currency" varchar default null,
  "currencyname" varchar default null,
  "exchangerate" numeric default null,
  "p" boolean default null,
  "w" boolean default null,
  "paymentdate" timestamp default null)
returns void language sql as $$
insert into "system.entity.transaction.writeoff"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.transaction.writeoff"."general" t set
  "company" = coalesce("update"."company", t."company"),
  "companyname" = coalesce("update"."companyname", t."companyname"),
  "type" = coalesce("update"."type", t."type"),
  "note" = coalesce("update"."note", t."note"),
  "amount" = coalesce("update"."amount", t."amount"),
  "currency" = coalesce("update"."currency", t."currency"),
  "currencyname" = coalesce("update"."currencyname", t."currencyname"),
  "exchangerate" = coalesce("update"."exchangerate", t."exchangerate"),
  "p" = coalesce("update"."p", t."p"),
  "w" = coalesce("update"."w", t."w"),
  "paymentdate" = coalesce("update"."paymentdate", t."paymentdate")
where t.id = "update".id;
$$;

-- users: the login fields (logintime, logintimes) are written by the login itself; a null password keeps the stored one
create function "system.entity.user"."update"(
  id varchar,
  "username" varchar default null,
  "password" varchar default null,
  "employee" varchar default null,
  "organization" varchar default null,
  "currency" varchar default null,
  "datascope" integer default null,
  "language" varchar default null,
  "startup" varchar default null,
  "comment" text default null)
returns void language sql as $$
insert into "system.entity.user"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.user"."general" t set
  "username" = coalesce("update"."username", t."username"),
  "password" = coalesce("update"."password", t."password"),
  "employee" = coalesce("update"."employee", t."employee"),
  "organization" = coalesce("update"."organization", t."organization"),
  "currency" = coalesce("update"."currency", t."currency"),
  "datascope" = coalesce("update"."datascope", t."datascope"),
  "language" = coalesce("update"."language", t."language"),
  "startup" = coalesce("update"."startup", t."startup"),
  "comment" = coalesce("update"."comment", t."comment")
where t.id = "update".id;
$$;

create function "system.entity.employee"."update"(
  id varchar,
  "title" varchar default null,
  "sex" varchar default null,
  "education" varchar default null,
  "code" varchar default null,
  "address" varchar default null,
  "phone" varchar default null,
  "mobile" varchar default null,
  "email" varchar default null,
  "im" varchar default null,
  "qq" varchar default null,
  "msn" varchar default null,
  "fetion" varchar default null,
  "contact" varchar default null,
  "postcode" varchar default null,
  "fax" varchar default null,
  "url" varchar default null,
  "manager" varchar default null,
  "organization" varchar default null,
  "comment" text default null,
  "ar_max" numeric default null,
  "ap_max" numeric default null,
  "pts_max" numeric default null,
  "afc_max" numeric default null,
  "rp_max" numeric default null)
returns void language sql as $$
insert into "system.entity.employee"."general" (id) values ("update".id) on conflict (id) do nothing;
update "system.entity.employee"."general" t set
  "title" = coalesce("update"."title", t."title"),
  "sex" = coalesce("update"."sex", t."sex"),
  "education" = coalesce("update"."education", t."education"),
  "code" = coalesce("update"."code", t."code"),
  "address" = coalesce("update"."address", t."address"),
  "phone" = coalesce("update"."phone", t."phone"),
  "mobile" = coalesce("update"."mobile", t."mobile"),
  "email" = coalesce("update"."email", t."email"),
  "im" = coalesce("update"."im", t."im"),
  "qq" = coalesce("update"."qq", t."qq"),
  "msn" = coalesce("update"."msn", t."msn"),
  "fetion" = coalesce("update"."fetion", t."fetion"),
  "contact" = coalesce("update"."contact", t."contact"),
  "postcode" = coalesce("update"."postcode", t."postcode"),
  "fax" = coalesce("update"."fax", t."fax"),
  "url" = coalesce("update"."url", t."url"),
  "manager" = coalesce("update"."manager", t."manager"),
  "organization" = coalesce("update"."organization", t."organization"),
  "comment" = coalesce("update"."comment", t."comment"),
  "ar_max" = coalesce("update"."ar_max", t."ar_max"),
  "ap_max" = coalesce("update"."ap_max", t."ap_max"),
  "pts_max" = coalesce("update"."pts_max", t."pts_max"),
  "afc_max" = coalesce("update"."afc_max", t."afc_max"),
  "rp_max" = coalesce("update"."rp_max", t."rp_max")
where t.id = "update".id;
$$;
