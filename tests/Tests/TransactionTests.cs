/*
 * Exercises the server's transaction documents end to end through the Server test helpers. Each
 * document is made with CommandType.Create, named through Server.Unique, filled, saved with
 * CommandType.Save and often posted with CommandType.Posting. The tests then read the effects back
 * through Load, List, Search, Pick and report commands. Document wraps Server.Cycle for the plain
 * create-to-remove round trip of each kind. ItemAndCompany and Trade build the item, company and
 * posted trade documents that the posting and report tests start from. Item and Company reload
 * master records so asserts see the stored values after posting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using Xunit;
using T = System.Entity.Transaction;

namespace Tests
{
    public class TransactionTests
    {
        /// <summary>A document of type D with one row through Server.Cycle; check sees the loaded document.</summary>
        static D Document<D>(Action<D> fill, Action<D> check, CommandType load = CommandType.Load, CommandType search = CommandType.Search)
            where D : T.General, new()
        {
            // The same name is set on the document and handed to Cycle, so Cycle's search step can
            // look the document up by it.
            string name = Server.Unique("单据");
            // The fixed Comment is set before the caller's fill runs, so every kind is also
            // checked for a field it doesn't fill itself. Load and search default to Load and
            // Search; Order passes Query and Voucher passes LoadForEdit.
            return Server.Cycle(new D { ID = "" }, null, d => { d.Name = name; d.Comment = "备注"; fill(d); }, name,
                d => { Assert.Equal("备注", d.Comment); check(d); }, CommandType.Create, load, search);
        }

        [Fact]
        public void AdjustmentIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            // The row carries the document's ID as Transaction. Amount 6 is quantity 2 times price
            // 3, and the check reads that 6 back.
            Document<T.Adjustment.General>(d => d.List = new List<T.Adjustment.General.AdjustmentRow> { new T.Adjustment.General.AdjustmentRow { Transaction = d.ID, Item = "i1", Quantity = 2, Price = 3, Amount = 6 } },
                d => Assert.Equal(6m, d.List.Single().Amount));
        }

        [Fact]
        public void ExpenseIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Expense.General>(d => d.List = new List<T.Expense.General.ExpenseRow> { new T.Expense.General.ExpenseRow { Transaction = d.ID, Expense = "e1", ExpenseName = "差旅", Amount = 50 } },
                d => Assert.Equal("e1", d.List.Single().Expense));
        }

        [Fact]
        public void InventoryIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Inventory.General>(d => d.List = new List<T.Inventory.General.InventoryRow> { new T.Inventory.General.InventoryRow { Transaction = d.ID, Item = "i1", DC = 1, Quantity = 4, Price = 2, Amount = 8 } },
                d => Assert.Equal(4m, d.List.Single().Quantity));
        }

        [Fact]
        public void InvoiceIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            // Reference r1 is a free value here; no trade document stands behind it in this round
            // trip.
            Document<T.Invoice.General>(d => d.List = new List<T.Invoice.General.InvoiceRow> { new T.Invoice.General.InvoiceRow { Transaction = d.ID, Reference = "r1", Amount = 30, Mem = "m" } },
                d => Assert.Equal(30m, d.List.Single().Amount));
        }

        [Fact]
        public void AReceivableInvoiceBuiltFromAPartlyInvoicedSaleAtARateOfTwoOffersItsConvertedOpenAmount()
        {
            // Item2 is the company and Item1 the item.
            var x = ItemAndCompany();
            // The sale is 4 at 8, so Trade sets Amount to 32; the fill then sets Tax to 1 and
            // ExchangeRate to 2 before the row is added and the document posted.
            var sale = Trade(T.Trade.General.NS_SD, x.Item2, x.Item1.ID, 4, 8, d => { d.Tax = 1; d.ExchangeRate = 2; });
            // The empty ID makes Create return a new invoice, whose ID the rows below use as
            // Transaction.
            var invoice = (T.Invoice.General)Server.Run(CommandType.Create, new T.Invoice.General { ID = "" }).Data;
            invoice.Name = Server.Unique("发票"); invoice.Company = x.Item2.ID; invoice.Type = T.Invoice.Type.销应收发票.Key;
            // A receivable invoice row of 30 against the sale, linked by Reference and the sale's
            // Type.
            invoice.List = new List<T.Invoice.General.InvoiceRow> { new T.Invoice.General.InvoiceRow { ID = Utility.NewGUID(), Transaction = invoice.ID, Reference = sale.ID, Type = sale.Type, Amount = 30, RowNo = 1 } };
            Server.Run(CommandType.Save, invoice);
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Posting, invoice).Result);
            // An entity with no ID, loaded with Company, Type and TradeID parameters, returns that
            // trade's open rows rather than a stored invoice.
            var open = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Company", x.Item2.ID),
                new KeyValuePair<string, object>("Type", T.Invoice.Type.销应收发票.Key), new KeyValuePair<string, object>("TradeID", sale.ID) };
            var row = Assert.Single(((T.Invoice.General)Server.Run(CommandType.Load, new T.Invoice.General(), open).Data).List);
            // AMT is the sale's 32 at rate 2, giving 64; Invoiced is the posted 30 at rate 2,
            // giving 60; Net is 64 minus 60, giving 4.
            Assert.Equal(new[] { 64m, 60m, 4m }, new[] { row.AMT, row.Invoiced, row.Net });
        }

        [Fact]
        public void OrderIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Order.General>(d => d.List = new List<T.Order.General.OrderRow> { new T.Order.General.OrderRow { Transaction = d.ID, Item = "i1", Quantity = 5, Price = 2, Total = 10, Amount = 10 } },
                d => Assert.Equal(5m, d.List.Single().Quantity), search: CommandType.Query);
        }

        [Fact]
        public void PaymentIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Payment.General>(d => d.List = new List<T.Payment.General.PaymentRow> { new T.Payment.General.PaymentRow { Transaction = d.ID, Account = "a1", DC = 1, Amount = 20 } },
                d => Assert.Equal("a1", d.List.Single().Account));
        }

        [Fact]
        public void StockIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Stock.General>(d => d.List = new List<T.Stock.General.StockRow> { new T.Stock.General.StockRow { Transaction = d.ID, Item = "i1", DC = 1, Quantity = 7 } },
                d => Assert.Equal(7m, d.List.Single().Quantity));
        }

        [Fact]
        public void AStockDocumentPrefilledFromAPostedNoticeKeepsItsLinesWhenSavedAndLoaded()
        {
            // A posted stock document serves as the notice the next one is prefilled from.
            var notice = (T.Stock.General)Server.Run(CommandType.Create, new T.Stock.General { ID = "" }).Data;
            notice.Name = Server.Unique("通知");
            notice.List = new List<T.Stock.General.StockRow> { new T.Stock.General.StockRow { ID = Utility.NewGUID(), Transaction = notice.ID, Item = "i1", DC = 1, Quantity = 7 } };
            Server.Run(CommandType.Save, notice);
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Posting, notice).Result);

            // Loading an empty stock entity with a TransactionID parameter returns a document
            // built from that notice's lines.
            var prefill = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("TransactionID", notice.ID) };
            var stock = (T.Stock.General)Server.Run(CommandType.Load, new T.Stock.General(), prefill).Data;
            stock.Name = Server.Unique("入库");
            // Only a name is added before saving, so the saved lines are exactly those of the
            // prefill.
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, stock).Result);
            var back = (T.Stock.General)Server.Run(CommandType.Load, new T.Stock.General { ID = stock.ID }).Data;
            // The reloaded line points back at the notice line through Reference, which shows the
            // link survives save and load.
            Assert.Equal(notice.List[0].ID, back.List.Single().Reference);
        }

        [Fact]
        public void TransferIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Transfer.General>(d =>
                {
                    d.List = new List<T.Transfer.General.TransferRow> { new T.Transfer.General.TransferRow { Transaction = d.ID, Item = "i1", Quantity = 3, Price = 1, Amount = 3 } };
                    // Employee and organization are given both as IDs and as names, so the list
                    // check below can tell which of the two each row reports.
                    d.Employee = "entity.employee.default"; d.EmployeeName = "默认员工"; d.Organization = "entity.organization.default"; d.OrganizationName = "总部";
                },
                d =>
                {
                    Assert.Equal(3m, d.List.Single().Quantity);
                    // listed and found rows carry the employee's id and the organization's name
                    foreach (Context rows in new[] { Server.Run(CommandType.List, new T.Transfer.General { ID = "" }, Server.Page(1, 1000)),
                        Server.Run(CommandType.Search, new T.Transfer.General { ID = "" }, Server.Page(1, 1000, d.Name)) })
                    {
                        // Rows must contain this document exactly once, found by ID among the
                        // other rows on the page.
                        T.General row = (T.General)Server.Rows(rows).Single(r => r.ID == d.ID);
                        // Rows report the employee by ID but the organization by name.
                        Assert.Equal(new[] { "entity.employee.default", "总部" }, new[] { row.Employee, row.OrganizationName });
                    }
                });
        }

        [Fact]
        public void TransformIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Transform.General>(d => d.List = new List<T.Transform.General.TransformRow> { new T.Transform.General.TransformRow { Transaction = d.ID, Item = "i1", Quantity = 1, Flag = 1 } },
                d => Assert.Equal(1, d.List.Single().Flag));
        }

        [Fact]
        public void VoucherIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            Document<T.Voucher.General>(d => d.List = new List<T.Voucher.General.Journalize> { new T.Voucher.General.Journalize { Transaction = d.ID, Account = "a1", DC = 1, Amount = 9 } },
                d => Assert.Equal(9m, d.List.Single().Amount), CommandType.LoadForEdit);
        }

        [Fact]
        public void APersonalOrLocalUserSeesOnlyWhatTheDataScopeLetsThrough()
        {
            // The employee and organization values come from Server.Unique, so each user below is
            // set up to match just one of the two documents.
            string[] employees = { Server.Unique("e"), Server.Unique("e") }, organizations = { Server.Unique("o"), Server.Unique("o") };
            string[] ids = new string[2];
            for (int i = 0; i < 2; i++)
            {
                T.Stock.General stock = (T.Stock.General)Server.Run(CommandType.Create, new T.Stock.General { ID = "" }).Data;
                // Document i gets employee i and organization i.
                stock.Name = Server.Unique("通知"); stock.Employee = employees[i]; stock.Organization = organizations[i];
                Server.Run(CommandType.Save, stock);
                ids[i] = stock.ID;
            }
            // The Personally scope user is tied to the first employee, so the list must show the
            // first document and not the second.
            var personal = new System.Entity.User.General { ID = Server.Unique("u"), DataScope = System.Entity.User.DataScope.Personally, Employee = employees[0] };
            // The Local scope user is tied to the second organization, so the list must show the
            // second document and not the first.
            var local = new System.Entity.User.General { ID = Server.Unique("u"), DataScope = System.Entity.User.DataScope.Local, Organization = organizations[1] };
            // The user goes in as the fifth argument, after the page and a null fourth argument.
            var seen = Server.Rows(Server.Run(CommandType.List, new T.Stock.General { ID = "" }, Server.Page(1, 1000), null, personal)).Select(r => r.ID);
            Assert.Contains(ids[0], seen); Assert.DoesNotContain(ids[1], seen);
            seen = Server.Rows(Server.Run(CommandType.List, new T.Stock.General { ID = "" }, Server.Page(1, 1000), null, local)).Select(r => r.ID);
            Assert.Contains(ids[1], seen); Assert.DoesNotContain(ids[0], seen);
        }

        [Fact]
        public void PostingChangesWhatTheStockAndTheLedgerRead()
        {
            var item = (System.Entity.Item.General)Server.Run(CommandType.Create, new System.Entity.Item.General { ID = "" }, false).Data;
            item.Name = Server.Unique("商品");
            Server.Run(CommandType.Save, item);
            var inventory = (T.Inventory.General)Server.Run(CommandType.Create, new T.Inventory.General { ID = "" }).Data;
            inventory.Name = Server.Unique("入库"); inventory.Organization = Server.Unique("o");
            // DC 1 with quantity 4 is an incoming row for the new item, worth 8 at price 2.
            inventory.List = new List<T.Inventory.General.InventoryRow> { new T.Inventory.General.InventoryRow { Transaction = inventory.ID, Item = item.ID, DC = 1, Quantity = 4, Price = 2, Amount = 8 } };
            Server.Run(CommandType.Save, inventory);
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Posting, inventory).Result);
            // Pick with Tag Inventory reads the item's stock for the document's organization
            // (Parameter) and warehouse (Value), which the server fills when it saves the
            // document.
            Context pick = Services.Global.Execute(new Context { Command = CommandType.Pick, Entity = new System.Entity.Item.General { ID = item.ID },
                Parameter = inventory.Organization, Value = inventory.Repertory, Tag = "Inventory", User = Server.Admin, Database = "Default" });
            Assert.Equal(4m, ((System.Entity.Item.General)pick.Entity).Quantity);
            // A plain Load of the item must agree with Pick: both show the 4 that posting added.
            Assert.Equal(4m, ((System.Entity.Item.General)Server.Run(CommandType.Load, new System.Entity.Item.General { ID = item.ID }).Data).Quantity);

            var account = (System.Entity.ChartOfAccount.Account.General)Server.Run(CommandType.Create, new System.Entity.ChartOfAccount.Account.General { ID = "" }, false).Data;
            account.Name = Server.Unique("账户");
            Server.Run(CommandType.Save, account);
            var voucher = (T.Voucher.General)Server.Run(CommandType.Create, new T.Voucher.General { ID = "" }).Data;
            voucher.Name = Server.Unique("凭证");
            // DC 1 books the 9 on the debit side of the new account.
            voucher.List = new List<T.Voucher.General.Journalize> { new T.Voucher.General.Journalize { Transaction = voucher.ID, Account = account.ID, DC = 1, Amount = 9 } };
            Server.Run(CommandType.Save, voucher);
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Posting, voucher).Result);
            var after = (System.Entity.ChartOfAccount.Account.General)Server.Run(CommandType.Load, new System.Entity.ChartOfAccount.Account.General { ID = account.ID }).Data;
            Assert.Equal(9m, after.Debit);
            // The account had no earlier entries, so its balance equals that one debit of 9.
            Assert.Equal(9m, after.Balance);
        }

        /// <summary>A new item and a new company, saved.</summary>
        static Tuple<System.Entity.Item.General, System.Entity.Company.General> ItemAndCompany()
        {
            // Both records are saved before they are returned, so trade documents can name them by
            // ID.
            var item = (System.Entity.Item.General)Server.Run(CommandType.Create, new System.Entity.Item.General { ID = "" }, false).Data;
            item.Name = Server.Unique("商品");
            Server.Run(CommandType.Save, item);
            var company = (System.Entity.Company.General)Server.Run(CommandType.Create, new System.Entity.Company.General { ID = "" }, false).Data;
            company.Name = Server.Unique("单位");
            Server.Run(CommandType.Save, company);
            return Tuple.Create(item, company);
        }

        /// <summary>A trade document of the namespace with one row of the item, saved and posted.</summary>
        static T.Trade.General Trade(string ns, System.Entity.Company.General company, string item, decimal quantity, decimal price, Action<T.Trade.General> fill = null)
        {
            // The namespace picks the trade kind: NS_PD purchase or NS_SD sale, as the tests use
            // them.
            var document = (T.Trade.General)Server.Run(CommandType.Create, new T.Trade.General { ID = "", Namespace = ns }).Data;
            // Amount is set before fill, so a fill can still change it or set other fields such as
            // Tax and ExchangeRate.
            document.Name = Server.Unique("单据"); document.Company = company.ID; document.CompanyName = company.Name; document.Amount = quantity * price;
            if (fill != null) fill(document);
            // The row gets its own GUID and the same quantity times price as the header amount.
            document.List.Add(new T.Trade.General.TradeRow { ID = Utility.NewGUID(), Item = item, Quantity = quantity, Price = price, Amount = quantity * price });
            Server.Run(CommandType.Save, document);
            // Trade fails the calling test unless posting succeeds, so callers always get a posted
            // document.
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Posting, document).Result);
            return document;
        }

        /// <summary>
        /// These reload from the server rather than trust the in-memory copies, which posting does
        /// not change.
        /// </summary>
        static System.Entity.Item.General Item(string id) => (System.Entity.Item.General)Server.Run(CommandType.Load, new System.Entity.Item.General { ID = id }).Data;
        static System.Entity.Company.General Company(string id) => (System.Entity.Company.General)Server.Run(CommandType.Load, new System.Entity.Company.General { ID = id }).Data;

        [Fact]
        public void PostingAPostedDocumentUnPostsItSoItCanBeChangedAndPostedAgain()
        {
            var x = ItemAndCompany();
            // A purchase of 10 at 5 puts stock at quantity 10 and value 50 before the sale.
            Trade(T.Trade.General.NS_PD, x.Item2, x.Item1.ID, 10, 5);
            var sale = Trade(T.Trade.General.NS_SD, x.Item2, x.Item1.ID, 4, 8);
            Assert.True(sale.Approved);
            // Posting a document that is already posted returns it unposted and unapproved.
            var unposted = (T.Trade.General)Server.Run(CommandType.Posting, sale).Data;
            Assert.False(unposted.Posting || unposted.Approved);
            // Unposting the 4-unit sale restores quantity 10 and value 50, and the company's
            // receivable drops to 0.
            Assert.Equal(new[] { 10m, 50m }, new[] { Item(x.Item1.ID).Quantity, Item(x.Item1.ID).Inventory });
            Assert.Equal(0m, Company(x.Item2.ID).AR);
            // The sale drops to 3 at 8, so row amount and header amount both become 24.
            unposted.List[0].Quantity = 3; unposted.List[0].Amount = 24; unposted.Amount = 24;
            Server.Run(CommandType.Save, unposted);
            // Saving an unposted document leaves it unapproved; only posting approves it.
            Assert.False(((T.Trade.General)Server.Run(CommandType.Load, new T.Trade.General { ID = unposted.ID }).Data).Approved);
            var posted = (T.Trade.General)Server.Run(CommandType.Posting, unposted).Data;
            Assert.True(posted.Posting && posted.Approved);
            // Posting again moves the 3 units out, leaving 10 minus 3, which is 7, and books 24 as
            // the receivable.
            Assert.Equal(7m, Item(x.Item1.ID).Quantity);
            Assert.Equal(24m, Company(x.Item2.ID).AR);
        }

        [Fact]
        public void ASaleMovesStockAtTheAveragePriceAndPostingFillsItsCost()
        {
            var x = ItemAndCompany();
            // After the purchase of 10 at 5 the stock is worth 50, so the average price is 5.
            Trade(T.Trade.General.NS_PD, x.Item2, x.Item1.ID, 10, 5);
            var sale = Trade(T.Trade.General.NS_SD, x.Item2, x.Item1.ID, 4, 8);
            // Selling 4 at the average price of 5 leaves quantity 6 and value 50 minus 20, which
            // is 30.
            Assert.Equal(new[] { 6m, 30m }, new[] { Item(x.Item1.ID).Quantity, Item(x.Item1.ID).Inventory });
            // Posting fills the sale row's cost: 4 times 5 gives 20, not the selling price of 8.
            Assert.Equal(20m, ((T.Trade.General)Server.Run(CommandType.Load, new T.Trade.General { ID = sale.ID }).Data).List[0].Cost);
            // A receivable trade gather grouped by item for this company alone, so its first row
            // is this item's.
            var report = (System.Data.DataTable)Server.Run(CommandType.Gather, new System.Entity.Report.Trade.Gather { Type = "AR", Company = x.Item2.ID, ByItem = true }).Data;
            Assert.Equal(20m, (decimal)report.Rows[0]["cost"]);
        }

        [Fact]
        public void APostedPaymentSettlesTheCompanysPayableAsTheCompanyAccountsReportCountsIt()
        {
            var x = ItemAndCompany();
            // A purchase of 10 at 6 leaves the company with a payable of 60.
            Trade(T.Trade.General.NS_PD, x.Item2, x.Item1.ID, 10, 6);
            var payment = (T.Payment.General)Server.Run(CommandType.Create, new T.Payment.General { ID = "" }).Data;
            // Type -1 together with a row of DC -1 on the ROOT account makes the payment pay out
            // the full 60.
            payment.Name = Server.Unique("付款"); payment.Company = x.Item2.ID; payment.CompanyName = x.Item2.Name; payment.Type = -1; payment.Amount = 60;
            payment.List.Add(new T.Payment.General.PaymentRow { ID = Utility.NewGUID(), Transaction = payment.ID, Account = System.Entity.ChartOfAccount.Account.General.ROOT, DC = -1, Amount = 60, ExchangeRate = 1, RowNo = 1 });
            Server.Run(CommandType.Save, payment);
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Posting, payment).Result);
            Assert.Equal(0m, Company(x.Item2.ID).AP);
            var ap = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Type", "AP") };
            // The account type travels as the Type parameter, as ReportEntry.Run sends it, with
            // ReportCAGather as the tag.
            var report = (System.Data.DataTable)Server.Run(CommandType.Cross, new System.Entity.Report.CAGather { Company = x.Item2.ID, ByCompany = true }, ap, "ReportCAGather").Data;
            // The report's closing balance for the company matches the settled payable of 0.
            Assert.Equal(0m, (decimal)report.Rows[0]["closing"]);
            // Posting again unposts the payment, which brings the payable back to 60.
            Server.Run(CommandType.Posting, payment);
            Assert.Equal(60m, Company(x.Item2.ID).AP);
        }
    }
}
