/*
 * Drives the report entities end to end. Each test creates master records and documents through
 * Server.Run, saves and posts them, then runs report commands and reads the DataTable left in
 * Context.Data. The helpers build one-row inventory and trade documents with amount = quantity ×
 * price and post them, so each test knows the exact figures its reports must show. New records get
 * names from Server.Unique, and most reports are filtered by the new item, company or transaction
 * ID. That lets rows belonging to other records stay out of the single-row and sum assertions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infrastructure;
using Xunit;
using CommandType = Infrastructure.CommandType;
using Report = System.Entity.Report;

namespace Tests
{
    /// <summary>Reports on documents the tests save and post, through Services.Global.Execute.</summary>
    public class ReportTests
    {
        /// <summary>The rows of a report answer (a DataTable in Data).</summary>
        private static List<DataRow> Rows(Context context)
        {
            // Result is checked first, so a failed report fails on its result rather than on the
            // DataTable cast below.
            Assert.Equal(CommandResult.Success, context.Result);
            return ((DataTable)context.Data).Rows.Cast<DataRow>().ToList();
        }

        private static T Saved<T>(T entity) where T : System.Entity.General
        {
            // Returns the same instance so a caller can save and keep using the entity in one
            // expression.
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, entity).Result);
            return entity;
        }

        private static void Post(System.Entity.Transaction.General document)
        {
            // The document is saved before the Posting command runs on the same instance, and both
            // steps must return Success.
            Saved(document);
            Context posted = Server.Run(CommandType.Posting, document);
            Assert.Equal(CommandResult.Success, posted.Result);
        }

        private static System.Entity.Transaction.Inventory.General Inventory(string item, int dc, decimal quantity, decimal price)
        {
            // Create returns the document to fill in Data; the row below is tied to it through
            // document.ID.
            var document = (System.Entity.Transaction.Inventory.General)Server.Run(CommandType.Create, new System.Entity.Transaction.Inventory.General { ID = "" }).Data;
            // dc is the direction, set the same on header and row: the test passes 1 for the
            // purchase that brings stock in and -1 for the sale that takes it out.
            document.Type = dc;
            // Header and row amounts are both quantity × price, e.g. 10 × 5 = 50 for the purchase,
            // so the document total matches its single row.
            document.Amount = quantity * price;
            document.List.Add(new System.Entity.Transaction.Inventory.General.InventoryRow
            {
                ID = Utility.NewGUID(), Transaction = document.ID, Item = item, DC = dc, Quantity = quantity, Price = price, Amount = quantity * price
            });
            Post(document);
            return document;
        }

        [Fact]
        public void PurchaseOf10ThenSaleOf4LeavesStock6InTheInventoryReportAndTheStockLedger()
        {
            var item = (System.Entity.Item.General)Server.Run(CommandType.Create, new System.Entity.Item.General { ID = "" }, false).Data;
            item.Name = Server.Unique("报表商品");
            Saved(item);
            // Buying 10 at 5 (50 in) and then selling 4 at 5 (20 out) leaves stock of 6 worth 30,
            // the figures every assertion below expects.
            Inventory(item.ID, 1, 10, 5);
            Inventory(item.ID, -1, 4, 5);

            // Cross reports are named through Tag; the item filter narrows the answer to this
            // item's stock, which must be one row.
            DataRow stock = Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.Inv { Item = item.ID }, null, "ReportInventory")));
            Assert.Equal(6m, (decimal)stock["Quantity"]);
            Assert.Equal(item.Name, (string)stock["ItemName"]);
            // the documents' stock tooltip: Query, a bare report entity and the filters as parameters
            List<KeyValuePair<string, object>> tip = Server.Page(1, 20, null, new KeyValuePair<string, object>("HideWhenZero", true),
                new KeyValuePair<string, object>("Item", item.ID));
            Assert.Equal(6m, (decimal)Assert.Single(Rows(Server.Run(CommandType.Query, new Report.General(), tip, "ReportInventory")))["Quantity"]);

            List<DataRow> ledger = Rows(Server.Run(CommandType.Cross, new Report.IC { Item = item.ID }, null, "ReportIC"));
            // One ledger row per posted document, in posting order: the purchase brings 10 in and
            // takes nothing out, the sale takes 4 out and brings nothing in.
            Assert.Equal(new[] { 10m, 0m }, ledger.Select(r => (decimal)r["inquantity"]).ToArray());
            Assert.Equal(new[] { 0m, 4m }, ledger.Select(r => (decimal)r["outquantity"]).ToArray());
            // ByItem collapses the ledger to one row per item: closing is 10 − 4 = 6 and
            // closingamount 50 − 20 = 30.
            DataRow gather = Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.ICGather { Item = item.ID, ByItem = true }, null, "ReportICGather")));
            Assert.Equal(6m, (decimal)gather["closing"]);
            Assert.Equal(30m, (decimal)gather["closingamount"]);

            // Detail lists both movement rows, and Gather by item sums them to 10 in and 4 out.
            Assert.Equal(2, Rows(Server.Run(CommandType.Detail, new Report.Inventory.Detail { Item = item.ID })).Count);
            DataRow sum = Assert.Single(Rows(Server.Run(CommandType.Gather, new Report.Inventory.Gather { Item = item.ID, ByItem = true })));
            Assert.Equal(10m, (decimal)sum["inquantity"]);
            Assert.Equal(4m, (decimal)sum["outquantity"]);
        }

        private static System.Entity.Transaction.Trade.General Trade(string ns, string company, string item, decimal quantity, decimal price)
        {
            // Namespace sets the kind of trade: the test passes NS_PD for the purchase, which the
            // reports then read as AP, and NS_SD for the sale, read as AR.
            var document = (System.Entity.Transaction.Trade.General)Server.Run(CommandType.Create, new System.Entity.Transaction.Trade.General { ID = "", Namespace = ns }).Data;
            document.Company = company;
            document.Amount = quantity * price;
            document.List.Add(new System.Entity.Transaction.Trade.General.TradeRow { ID = Utility.NewGUID(), Item = item, Quantity = quantity, Price = price, Amount = quantity * price });
            Post(document);
            return document;
        }

        [Fact]
        public void TradesAndTheirBillShowInTheTradeAndBillReportsTheStockAndTheCompanyAccounts()
        {
            var item = (System.Entity.Item.General)Server.Run(CommandType.Create, new System.Entity.Item.General { ID = "" }, false).Data;
            item.Name = Server.Unique("报表商品");
            Saved(item);
            var company = (System.Entity.Company.General)Server.Run(CommandType.Create, new System.Entity.Company.General { ID = "" }, false).Data;
            company.Name = Server.Unique("报表单位");
            Saved(company);
            // Buys 10 at 5 (50) and sells 4 at 8 (32); the bill then writes off the sale's full
            // 32.
            Trade(System.Entity.Transaction.Trade.General.NS_PD, company.ID, item.ID, 10, 5);
            var sold = Trade(System.Entity.Transaction.Trade.General.NS_SD, company.ID, item.ID, 4, 8);
            var bill = (System.Entity.Transaction.Bill.General)Server.Run(CommandType.Create, new System.Entity.Transaction.Bill.General { ID = "" }).Data;
            bill.Company = company.ID;
            bill.Amount = 32;
            // Reference ties the write-off to the sale document, and its amount equals the sale's
            // 32 exactly.
            bill.List.Add(new System.Entity.Transaction.Bill.General.WriteOffRow { ID = Utility.NewGUID(), Reference = sold.ID, Type = "AR", Amount = 32 });
            Post(bill);

            DataRow purchase = Assert.Single(Rows(Server.Run(CommandType.Detail, new Report.Trade.Detail { Type = "AP", Item = item.ID })));
            Assert.Equal(10m, (decimal)purchase["quantity"]);
            DataRow sale = Assert.Single(Rows(Server.Run(CommandType.Gather, new Report.Trade.Gather { Type = "AR", Company = company.ID, ByItem = true })));
            Assert.Equal(4m, (decimal)sale["quantity"]);
            Assert.Equal(32m, (decimal)sale["amount"]);
            // Trades move stock as well: 10 bought less 4 sold leaves 6, the same figure the
            // inventory test reaches.
            Assert.Equal(6m, (decimal)Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.Inv { Item = item.ID }, null, "ReportInventory")))["Quantity"]);

            // The bill's 32 must appear as one row in the detail and once more in the gather by
            // company.
            Assert.Equal(32m, (decimal)Assert.Single(Rows(Server.Run(CommandType.Detail, new Report.Bill.Detail { Company = company.ID, P = 0 })))["amount"]);
            Assert.Equal(32m, (decimal)Assert.Single(Rows(Server.Run(CommandType.Gather, new Report.Bill.Gather { Company = company.ID, ByCompany = true })))["amount"]);

            List<KeyValuePair<string, object>> rp = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Type", "RP") };
            DataRow net = Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.CAGather { Company = company.ID, ByCompany = true }, rp, "ReportCAGather")));
            // The expected closing is written as the sale's 32 less the purchase's 50, that is
            // −18, under the RP type parameter.
            Assert.Equal(32m - 50m, (decimal)net["closing"]);
        }

        [Fact]
        public void PaymentShowsInThePaymentDetailAndTheReceivableReport()
        {
            var company = (System.Entity.Company.General)Server.Run(CommandType.Create, new System.Entity.Company.General { ID = "" }, false).Data;
            company.Name = Server.Unique("报表客户");
            Saved(company);
            var payment = (System.Entity.Transaction.Payment.General)Server.Run(CommandType.Create, new System.Entity.Transaction.Payment.General { ID = "" }).Data;
            payment.Company = company.ID;
            payment.CompanyName = company.Name;
            // Type 1 matches the Type = 1 filter the payment detail report uses below.
            payment.Type = 1;
            payment.Amount = 300;
            payment.List.Add(new System.Entity.Transaction.Payment.General.PaymentRow
            {
                ID = Utility.NewGUID(), Transaction = payment.ID, Account = System.Entity.ChartOfAccount.Account.General.ROOT, DC = 1,
                Amount = 300, ExchangeRate = 1, RowNo = 1
            });
            Post(payment);

            // The detail is filtered only by Type, so other payments can appear; the predicate
            // picks out this payment's single row by its transaction ID.
            DataRow detail = Assert.Single(Rows(Server.Run(CommandType.Detail, new Report.Payment.Detail { Type = 1 })), r => (string)r["transaction"] == payment.ID);
            Assert.Equal(300m, (decimal)detail["amount"]);
            Assert.Equal(company.Name, (string)detail["companyname"]);

            List<KeyValuePair<string, object>> ar = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Type", "AR") };
            // The Type parameter chooses the account view. Under AR the 300 is a credit and the
            // summary closes at −300, while under AFC the same payment shows as a debit of 300.
            DataRow entry = Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.CA { Company = company.ID }, ar, "ReportCA")));
            Assert.Equal(300m, (decimal)entry["credit"]);
            DataRow balance = Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.CAGather { Company = company.ID, ByCompany = true }, ar, "ReportCAGather")));
            Assert.Equal(-300m, (decimal)balance["closing"]);
            List<KeyValuePair<string, object>> afc = new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>("Type", "AFC") };
            Assert.Equal(300m, (decimal)Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.CA { Company = company.ID }, afc, "ReportCA")))["debit"]);
        }

        [Fact]
        public void VoucherDebitAndCreditMeetInTheJournalAndTheBalanceSheet()
        {
            // Both accounts get IDs under ROOT; the asset is given DC 1 and equity DC −1, the
            // sides the voucher rows below post to.
            var asset = (System.Entity.ChartOfAccount.General)Server.Run(CommandType.Create, new System.Entity.ChartOfAccount.General { ID = System.Entity.ChartOfAccount.General.ROOT + ".assets" }, false).Data;
            asset.Name = Server.Unique("现金"); asset.DC = 1;
            Saved(asset);
            var equity = (System.Entity.ChartOfAccount.General)Server.Run(CommandType.Create, new System.Entity.ChartOfAccount.General { ID = System.Entity.ChartOfAccount.General.ROOT + ".equity" }, false).Data;
            equity.Name = Server.Unique("实收资本"); equity.DC = -1;
            Saved(equity);
            var voucher = (System.Entity.Transaction.Voucher.General)Server.Run(CommandType.Create, new System.Entity.Transaction.Voucher.General { ID = "" }).Data;
            voucher.Amount = 100;
            // A balanced voucher: 100 debited to the asset with DC 1 and 100 credited to equity
            // with DC −1.
            voucher.List.Add(new System.Entity.Transaction.Voucher.General.Journalize { ID = Utility.NewGUID(), Transaction = voucher.ID, Account = asset.ID, AccountName = asset.Name, DC = 1, Amount = 100, RowNo = 1 });
            voucher.List.Add(new System.Entity.Transaction.Voucher.General.Journalize { ID = Utility.NewGUID(), Transaction = voucher.ID, Account = equity.ID, AccountName = equity.Name, DC = -1, Amount = 100, RowNo = 2 });
            Post(voucher);

            // Voucher detail is read unfiltered, so rows are narrowed to this voucher before
            // summing; debit and credit must each total 100.
            List<DataRow> lines = Rows(Server.Run(CommandType.Browse, new Report.Voucher.Detail())).Where(r => (string)r["transaction"] == voucher.ID).ToList();
            Assert.Equal(100m, lines.Sum(r => (decimal)r["debit"]));
            Assert.Equal(100m, lines.Sum(r => (decimal)r["credit"]));
            List<DataRow> journal = Rows(Server.Run(CommandType.Cross, new Report.JL(), null, "ReportJL")).Where(r => (string)r["transaction"] == voucher.ID).ToList();
            Assert.Equal(2, journal.Count);
            Assert.Equal(journal.Sum(r => (decimal)r["debit"]), journal.Sum(r => (decimal)r["credit"]));
            // Gathered by account and filtered to the asset, the closing equals the 100 debited to
            // it.
            DataRow account = Assert.Single(Rows(Server.Run(CommandType.Cross, new Report.JLGather { ChartOfAccount = asset.ID, ByChartOfAccount = true }, null, "ReportJLGather")));
            Assert.Equal(100m, (decimal)account["closing"]);

            List<DataRow> sheet = Rows(Server.Run(CommandType.Cross, new Report.BalanceSheet(), null, "BalanceSheet"));
            Assert.Equal(100m, (decimal)Assert.Single(sheet, r => (string)r["account"] == asset.ID)["balance"]);
            // Both accounts are expected at a positive 100, though one was debited and the other
            // credited.
            Assert.Equal(100m, (decimal)Assert.Single(sheet, r => (string)r["account"] == equity.ID)["balance"]);
        }

        [Fact]
        public void EveryDetailAndGatherAndStatementAnswers()
        {
            // Each pair is the command to run and the report entity to run it with. Many grouping
            // and type flags are switched on at once, so each report runs with its groupings
            // active.
            var reports = new List<Tuple<CommandType, Report.General>>
            {
                Tuple.Create(CommandType.Detail, (Report.General)new Report.Order.Detail { Type = "AR" }),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Order.Gather { Type = "AP", ByOrganization = true, ByEmployee = true, ByAuditor = true, ByCompany = true, ByItem = true }),
                Tuple.Create(CommandType.Detail, (Report.General)new Report.Trade.Detail { Type = "AR", Invoiced = 0 }),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Trade.Gather { Type = "AP", Flag = true, ByWriteOffDate = true, ByCompany = true, ByRepertory = true, ByItem = true }),
                Tuple.Create(CommandType.Detail, (Report.General)new Report.Bill.Detail { P = 0 }),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Bill.Gather { ByCompany = true, ByAccount = true }),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Payment.Gather { ByAccount = true, ByOrganization = true }),
                Tuple.Create(CommandType.Revise, (Report.General)new Report.Voucher.Gather { ByChartOfAccount = true }),
                Tuple.Create(CommandType.Detail, (Report.General)new Report.Stock.Detail()),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Stock.Gather { ByItem = true, ByRepertory = true, ByCompany = true }),
                Tuple.Create(CommandType.Detail, (Report.General)new Report.Transfer.Detail()),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Transfer.Gather { BySourceOrganization = true, ByTargetOrganization = true, BySourceRepertory = true, ByTargetRepertory = true, ByItem = true }),
                Tuple.Create(CommandType.Detail, (Report.General)new Report.Adjustment.Detail()),
                Tuple.Create(CommandType.Gather, (Report.General)new Report.Adjustment.Gather { ByRepertory = true, ByItem = true }),
                Tuple.Create(CommandType.Browse, (Report.General)new Report.Transform.Detail()),
                Tuple.Create(CommandType.Revise, (Report.General)new Report.Transform.Gather { ByRepertory = true, ByItem = true }),
                Tuple.Create(CommandType.Cross, (Report.General)new Report.InvCache()),
                Tuple.Create(CommandType.Cross, (Report.General)new Report.InvQueue()),
                Tuple.Create(CommandType.Cross, (Report.General)new Report.IncomeStatement()),
                Tuple.Create(CommandType.Cross, (Report.General)new Report.Cashflow()),
            };
            foreach (var report in reports)
            {
                // Only the inventory cache and queue reports are given a tag name; every other
                // entry runs with a null Tag.
                string tag = report.Item2 is Report.InvCache ? "ReportInventoryCache" : report.Item2 is Report.InvQueue ? "ReportInventoryQueue" : null;
                Context context = Server.Run(report.Item1, report.Item2, null, tag);
                // The report's type name is the failure message, so a failing entry names itself.
                Assert.True(CommandResult.Success == context.Result, report.Item2.GetType().FullName);
                Assert.IsType<DataTable>(context.Data);
            }
        }
    }
}
