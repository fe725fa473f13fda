-- Report relations for PostgreSQL 15 (the server's System.Entity.Report handlers read them). Load order: after schema.sql;
-- safe to run again (create or replace). Naming as in schema.sql: [system.entity.report].[order] is "system.entity.report"."order".
-- Every row carries its document's header (transaction, no, datetime, posting, deleted, namespace, organization, employee,
-- auditor, creator + names); the handlers filter on those and on the family's own columns with parameters.

create schema if not exists "system.entity.report";

-- the header of every document
create or replace view "system.entity.report"."header" as
select t.id as transaction, t.no, t.sn, t.datetime, t.posting, t.deleted, t.namespace,
  t.organization, t.organizationname, t.employee, t.employeename, t.auditor, t.auditorname,
  t.creator, t.creatorname, t.comment
from "system.entity.transaction"."view" t;

-- order lines; type AP = purchase order (.PO), AR = sales order (.SO)
create or replace view "system.entity.report"."order" as
select h.*, case when h.namespace like '%.PO%' then 'AP' else 'AR' end as type,
  o.company, o.companyname, o.taxcode, o.web, o.completed,
  l.id, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec,
  l.quantity, l.price, l.total, l.tax, l.discount, l.amount, l.rowno
from "system.entity.transaction.order"."list" l
join "system.entity.transaction.order"."general" o on o.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- trade lines; type AP = purchase (.PD/.PR), AR = sale (.SD/.SR); flag = return (.SR/.PR); invoiced = posted invoice
-- lines referring to the document
create or replace view "system.entity.report"."trade" as
select h.*, case when h.namespace similar to '%.(PD|PR)%' then 'AP' else 'AR' end as type,
  h.namespace similar to '%.(SR|PR)%' as flag,
  d.company, d.companyname, d.taxcode, d.writeoffdate,
  case when l.repertory = '' then d.repertory else l.repertory end as repertory,
  case when l.repertory = '' then d.repertoryname else l.repertoryname end as repertoryname,
  l.id, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec,
  l.quantity, l.price, l.total, l.tax, l.discount, l.amount, l.cost, l.rowno,
  coalesce((select sum(v.amount) from "system.entity.transaction.invoice"."list" v
    join "system.entity.transaction"."general" vt on vt.id = v.transaction and vt.posting
    where v.reference = l.transaction), 0) as invoiced
from "system.entity.transaction.trade"."list" l
join "system.entity.transaction.trade"."general" d on d.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- bill (write-off) rows; p = the bill is paid; account = the bill's first account line; paid = posted payment
-- lines referring to the row or to the bill
create or replace view "system.entity.report"."bill" as
select h.*, w.type, w.company, w.companyname, w.p, w.paymentdate,
  coalesce((select a.account from "system.entity.transaction"."accountlist" a where a.transaction = l.transaction
    order by a.rowno limit 1), '') as account,
  coalesce((select a.accountname from "system.entity.transaction"."accountlist" a where a.transaction = l.transaction
    order by a.rowno limit 1), '') as accountname,
  l.id, l.reference, l.type as rowtype, l.explanation, l.mem, l.amt, l.writeoff, l.net, l.amount, l.rowno,
  coalesce((select sum(p.amount) from "system.entity.transaction.payment"."list" p
    join "system.entity.transaction"."general" pt on pt.id = p.transaction and pt.posting
    where p.reference = l.id or p.reference = l.transaction), 0) as paid
from "system.entity.transaction.writeoff"."list" l
join "system.entity.transaction.writeoff"."general" w on w.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction;

-- payment lines; type -1 = paid out, 0 = transfer, 1 = received
create or replace view "system.entity.report"."payment" as
select h.*, p.type, p.company, p.companyname,
  l.id, l.reference, l.account, l.accountname, l.explanation, l.dc, l.amount, l.currency, l.currencyname,
  l.exchangerate, l.rowno
from "system.entity.transaction.payment"."list" l
join "system.entity.transaction.payment"."general" p on p.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction;

-- voucher lines
create or replace view "system.entity.report"."voucher" as
select h.*, v.word,
  l.id, l.reference, l.account, coalesce(a.name, l.accountname) as accountname, coalesce(c.code, '') as code,
  l.explanation, l.dc, case when l.dc > 0 then l.amount else 0 end as debit,
  case when l.dc > 0 then 0 else l.amount end as credit, l.amount, l.rowno
from "system.entity.transaction.voucher"."list" l
join "system.entity.transaction.voucher"."general" v on v.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" a on a.id = l.account
left join "system.entity.chartofaccount"."general" c on c.id = l.account;

-- stock notice lines; type -1 = other issue, 0 = business, 1 = other receipt
create or replace view "system.entity.report"."stock" as
select h.*, s.type, s.repertory, s.repertoryname, s.company, s.companyname,
  l.id, l.reference, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec, l.dc, l.quantity,
  l.rowno
from "system.entity.transaction.stock"."list" l
join "system.entity.transaction.stock"."general" s on s.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- inventory receipt/issue lines; type as stock; dc 1 = in, -1 = out
create or replace view "system.entity.report"."inventory" as
select h.*, g.type, g.repertory, g.repertoryname,
  l.id, l.reference, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec, l.dc, l.quantity,
  l.price, l.amount, l.rowno
from "system.entity.transaction.inventory"."list" l
join "system.entity.transaction.inventory"."general" g on g.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- transfer lines
create or replace view "system.entity.report"."transfer" as
select h.*, f.sourceorganization, f.sourceorganizationname, f.targetorganization, f.targetorganizationname,
  f.sourcerepertory, f.sourcerepertoryname, f.targetrepertory, f.targetrepertoryname,
  l.id, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec, l.quantity, l.price,
  l.amount, l.cost, l.rowno
from "system.entity.transaction.transfer"."list" l
join "system.entity.transaction.transfer"."general" f on f.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- adjustment lines: _quantity/_amount before, quantity/amount after, difference = after - before
create or replace view "system.entity.report"."adjustment" as
select h.*, a.repertory, a.repertoryname,
  l.id, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec,
  l._quantity, l.quantity, l.quantity - l._quantity as difference, l._price, l.price, l._amount, l.amount,
  l.amount - l._amount as differenceamount, l.rowno
from "system.entity.transaction.adjustment"."list" l
join "system.entity.transaction.adjustment"."general" a on a.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- transform lines; flag 1 = produced, other = consumed
create or replace view "system.entity.report"."transform" as
select h.*, f.repertory, f.repertoryname,
  l.id, l.item, coalesce(i.name, l.explanation) as itemname, l.pn, l.explanation, l.spec, l.flag, l.quantity,
  l.price, l.amount, l.rowno
from "system.entity.transaction.transform"."list" l
join "system.entity.transaction.transform"."general" f on f.id = l.transaction
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" i on i.id = l.item;

-- the stock ledger: every item movement ("system.entity.transaction"."movement") with its document; the
-- organization is the movement's (a transfer moves between two)
create or replace view "system.entity.report"."ic" as
select h.transaction, h.no, h.sn, h.datetime, h.posting, h.deleted, h.namespace,
  m.organization, coalesce(o.name, '') as organizationname, h.employee, h.employeename, h.auditor, h.auditorname,
  h.creator, h.creatorname, m.repertory, coalesce(r.name, '') as repertoryname, m.item, coalesce(i.name, '') as itemname,
  coalesce(m.pn, '') as pn,
  case when m.quantity > 0 then m.quantity else 0 end as inquantity,
  case when m.quantity < 0 then -m.quantity else 0 end as outquantity,
  case when m.amount > 0 then m.amount else 0 end as inamount,
  case when m.amount < 0 then -m.amount else 0 end as outamount,
  m.quantity, m.amount
from "system.entity.transaction"."movement" m
join "system.entity.report"."header" h on h.transaction = m.transaction
left join "system.entity"."general" o on o.id = m.organization
left join "system.entity"."general" r on r.id = m.repertory
left join "system.entity"."general" i on i.id = m.item;

-- company accounts: AR (sales +, sales returns -, receipts -), AP (purchases +, purchase returns -, payments out -),
-- AFC (receipts not written off against a bill line), PTS (payments out not written off against a bill line),
-- RP (AR and AP together, AP entries reversed: the net receivable); debit increases, credit decreases
create or replace view "system.entity.report"."ca" as
with entry as (
  select h.*, case when h.namespace similar to '%.(PD|PR)%' then 'AP' else 'AR' end as type, d.company, d.companyname,
    case when l.repertory = '' then d.repertory else l.repertory end as repertory,
    case when l.repertory = '' then d.repertoryname else l.repertoryname end as repertoryname,
    l.item, coalesce(i.name, l.explanation) as itemname, l.explanation,
    case when h.namespace similar to '%.(SR|PR)%' then 0 else l.amount end as debit,
    case when h.namespace similar to '%.(SR|PR)%' then l.amount else 0 end as credit
  from "system.entity.transaction.trade"."list" l
  join "system.entity.transaction.trade"."general" d on d.id = l.transaction
  join "system.entity.report"."header" h on h.transaction = l.transaction
  left join "system.entity"."general" i on i.id = l.item
  where h.namespace similar to '%.(SD|SR|PD|PR)%'
  union all
  select h.*, case when p.type > 0 then 'AR' else 'AP' end, p.company, p.companyname, '', '', '', '', l.explanation,
    0, l.amount
  from "system.entity.transaction.payment"."list" l
  join "system.entity.transaction.payment"."general" p on p.id = l.transaction and p.type <> 0 and p.company <> ''
  join "system.entity.report"."header" h on h.transaction = l.transaction
  union all
  select h.*, case when p.type > 0 then 'AFC' else 'PTS' end, p.company, p.companyname, '', '', '', '', l.explanation,
    l.amount, 0
  from "system.entity.transaction.payment"."list" l
  join "system.entity.transaction.payment"."general" p on p.id = l.transaction and p.type <> 0 and p.company <> ''
  join "system.entity.report"."header" h on h.transaction = l.transaction
  where l.reference = ''
)
select * from entry
union all
select transaction, no, sn, datetime, posting, deleted, namespace, organization, organizationname, employee, employeename,
  auditor, auditorname, creator, creatorname, comment, 'RP', company, companyname, repertory, repertoryname, item, itemname,
  explanation, case when type = 'AP' then credit else debit end, case when type = 'AP' then debit else credit end
from entry where type in ('AR', 'AP');

-- the journal: every account entry ("system.entity.transaction"."ledger") with its document
create or replace view "system.entity.report"."jl" as
select h.*, l.account, coalesce(a.name, '') as accountname, coalesce(c.code, '') as code, l.debit, l.credit
from "system.entity.transaction"."ledger" l
join "system.entity.report"."header" h on h.transaction = l.transaction
left join "system.entity"."general" a on a.id = l.account
left join "system.entity.chartofaccount"."general" c on c.id = l.account;

-- every chart-of-account entry with its class (the top account under ROOT: assets, liability, equity, revenue)
create or replace view "system.entity.report"."account" as
with recursive t(id, class) as (
  select g.id, g.id from "system.entity"."general" g where g.parent = 'entity.chartofaccount'
  union all
  select g.id, t.class from "system.entity"."general" g join t on g.parent = t.id
)
select t.id as account, g.name as accountname, c.code, c.dc, g.parent, t.class, coalesce(k.name, '') as classname
from t
join "system.entity"."general" g on g.id = t.id
join "system.entity.chartofaccount"."general" c on c.id = t.id
left join "system.entity"."general" k on k.id = t.class;

-- stock, open incoming and open outgoing lines ("@cache") per organization, warehouse, item and PN
create or replace view "system.entity.report"."queue" as
select organization, organizationname, repertory, repertoryname, item, itemname, pn, quantity,
  0::numeric as incoming, 0::numeric as outgoing
from "system.entity.item"."@inventory"
union all
select organization, organizationname, repertory, repertoryname, item, itemname, coalesce(pn, ''), 0,
  case when dc > 0 then quantity - finished else 0 end, case when dc < 0 then quantity - finished else 0 end
from "system.entity.item"."@cache"
where quantity <> finished;
