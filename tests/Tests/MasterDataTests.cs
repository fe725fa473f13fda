/*
 * Tests master-data entities against the server through the Server test helpers. Most tests give
 * Server.Cycle a template entity with an empty or root ID and a false flag, a setter that fills in
 * a unique name and a few fields, that name again, and a check to run on the entity it gets back.
 * The other tests call Server.Run step by step: Create returns an entity to fill in, Save stores
 * it, and Load, List or CloudFramework read back what was stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using Xunit;

namespace Tests
{
    public class MasterDataTests
    {
        [Fact]
        public void CurrencyIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("美元");
            // The false flag is the same one the Create calls below use for a plain record, as
            // opposed to a folder. The check reads back only fields the setter wrote, and compares
            // the rate as the decimal 6.5m.
            Server.Cycle(new System.Entity.Currency.General { ID = "" }, false, c => { c.Name = name; c.Code = "USD"; c.Symbol = "$"; c.ExchangeRate = 6.5m; }, name,
                c => { Assert.Equal("USD", c.Code); Assert.Equal(6.5m, c.ExchangeRate); });
        }

        [Fact]
        public void CompanyIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("客户");
            Server.Cycle(new System.Entity.Company.General { ID = "" }, false, c => { c.Name = name; c.Code = "C1"; c.Phone = "555"; c.AR_MAX = 100m; }, name,
                c => { Assert.Equal("555", c.Phone); Assert.Equal(100m, c.AR_MAX); });
        }

        [Fact]
        public void OrganizationIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("部门");
            Server.Cycle(new System.Entity.Organization.General { ID = "" }, false, o => { o.Name = name; o.Description = "d"; }, name, o => Assert.Equal("d", o.Description));
        }

        [Fact]
        public void ItemIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("商品");
            Server.Cycle(new System.Entity.Item.General { ID = "" }, false, i => { i.Name = name; i.Code = "I1"; i.Spec = "10kg"; i.Price = 9.5m; }, name,
                i => { Assert.Equal("10kg", i.Spec); Assert.Equal(9.5m, i.Price); });
        }

        [Fact]
        public void AnItemCreatedNextToAnotherLeavesThatItemsPriceAssociateAndCompanyRowsAlone()
        {
            // Create gives the new item its ID before the first Save, so the child rows added
            // below can point back at it through reference.ID.
            var reference = (System.Entity.Item.General)Server.Run(CommandType.Create, new System.Entity.Item.General { ID = "" }, false).Data;
            reference.Name = Server.Unique("商品");
            reference.PriceList.Add(new System.Entity.Item.General.PriceEntry { Item = reference.ID, Type = "批发价", Value = 8m, Explanation = "" });
            reference.AssociateList.Add(new System.Entity.Item.General.AssociateEntry { ID = reference.ID, Item = "entity.item.default", ItemName = "默认商品", Type = "配件" });
            // The company row links to the predefined Company.General.DEFAULT, and the associate
            // row links to entity.item.default, so both records must already exist in the Default
            // database.
            reference.CompanyList.Add(new System.Entity.Item.General.CompanyEntry { Item = reference.ID, ItemName = reference.Name, Company = System.Entity.Company.General.DEFAULT, CompanyName = "默认单位", Type = "供应商" });
            Server.Run(CommandType.Save, reference);

            // The sibling is created with the reference's ID in the same place a folder's ID goes
            // when children are created under it. Saving the sibling must leave the reference's
            // rows as they are.
            var sibling = (System.Entity.Item.General)Server.Run(CommandType.Create, new System.Entity.Item.General { ID = reference.ID }, false).Data;
            sibling.Name = Server.Unique("商品");
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, sibling).Result);
            var again = (System.Entity.Item.General)Server.Run(CommandType.Load, new System.Entity.Item.General { ID = reference.ID }).Data;
            // Reloading the reference must give exactly one row in each list. Zero rows would mean
            // the sibling's save deleted them, and two would mean it added them again.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { again.PriceList.Count, again.AssociateList.Count, again.CompanyList.Count });
        }

        [Fact]
        public void BrandColourAndSizeAreCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("品牌");
            Server.Cycle(new System.Entity.Item.Brand { ID = "" }, false, b => { b.Name = name; b.Code = "B1"; }, name, b => Assert.Equal("B1", b.Code));
            name = Server.Unique("颜色");
            Server.Cycle(new System.Entity.Item.Color { ID = "" }, false, c => { c.Name = name; c.Code = "R"; }, name, c => Assert.Equal("R", c.Code));
            name = Server.Unique("尺码");
            Server.Cycle(new System.Entity.Item.Size { ID = "" }, false, z => { z.Name = name; z.Code = "XL"; }, name, z => Assert.Equal("XL", z.Code));
        }

        [Fact]
        public void ChartOfAccountsAccountAndExpenseAreCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("科目");
            // Chart-of-account entries start from ChartOfAccount.General.ROOT instead of an empty
            // ID. DC is an sbyte, so the check casts 1 to match its type.
            Server.Cycle(new System.Entity.ChartOfAccount.General { ID = System.Entity.ChartOfAccount.General.ROOT }, false, c => { c.Name = name; c.Code = "1001"; c.DC = 1; }, name,
                c => { Assert.Equal("1001", c.Code); Assert.Equal((sbyte)1, c.DC); });
            name = Server.Unique("账户");
            Server.Cycle(new System.Entity.ChartOfAccount.Account.General { ID = "" }, false, a => { a.Name = name; a.Bank = "工行"; a.No = "6222"; }, name,
                a => { Assert.Equal("工行", a.Bank); Assert.Equal("6222", a.No); });
            name = Server.Unique("费用");
            Server.Cycle(new System.Entity.ChartOfAccount.Expense.General { ID = "" }, false, e => { e.Name = name; e.No = "E1"; }, name, e => Assert.Equal("E1", e.No));
        }

        [Fact]
        public void RepertoryIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("仓库");
            Server.Cycle(new System.Entity.Repertory.General { ID = "" }, false, r => { r.Name = name; r.Description = "d"; }, name, r => Assert.Equal("d", r.Description), CommandType.New);
        }

        [Fact]
        public void MallIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("商城");
            Server.Cycle(new System.Entity.Mall.General { ID = "" }, false, m => { m.Name = name; m.Description = "d"; }, name, m => Assert.Equal("d", m.Description));
        }

        [Fact]
        public void ScheduleIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("日程");
            // The filters argument adds Date set to today, the same date the setter writes, so a
            // listing filtered on it can include the new schedule.
            Server.Cycle(new System.Entity.Schedule.General { ID = "" }, false, s => { s.Name = name; s.Date = DateTime.Today; s.BeginTime = 9; s.Content = "会议"; }, name,
                s => { Assert.Equal("会议", s.Content); Assert.Equal(9, s.BeginTime); },
                filters: new KeyValuePair<string, object>("Date", DateTime.Today));
        }

        [Fact]
        public void TaskIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("任务");
            Server.Cycle(new System.Entity.Task.General { ID = "" }, false, t => { t.Name = name; t.Content = "写报告"; t.BeginDate = DateTime.Today; t.EndDate = DateTime.Today.AddDays(1); }, name,
                t => Assert.Equal("写报告", t.Content));
        }

        [Fact]
        public void ThreeRecordsInPagesOfTwoGiveTwoPages()
        {
            // Passing true creates a folder. Its ID is then the parent ID for the three children
            // created with false, and List with that ID returns just those children.
            System.Entity.Currency.General folder = (System.Entity.Currency.General)Server.Run(CommandType.Create, new System.Entity.Currency.General { ID = "" }, true).Data;
            folder.Name = Server.Unique("币种组");
            Server.Run(CommandType.Save, folder);
            for (int i = 0; i < 3; i++)
            {
                System.Entity.Currency.General child = (System.Entity.Currency.General)Server.Run(CommandType.Create, new System.Entity.Currency.General { ID = folder.ID }, false).Data;
                child.Name = "币" + i;
                child.Index = 2 - i; // shown in the reverse of the order they are stored in
                Server.Run(CommandType.Save, child);
            }
            List<string> shown = new List<string>();
            // With a page size of two, page 1 holds two rows and page 2 holds the last one. Both
            // pages report PageCount 2, which is three rows divided by two, rounded up.
            foreach (int page in new[] { 1, 2 })
            {
                Context list = Server.Run(CommandType.List, new System.Entity.Currency.General { ID = folder.ID }, Server.Page(page, 2));
                Assert.Equal(page == 1 ? 2 : 1, Server.Rows(list).Count);
                Assert.Equal(2, ((List<KeyValuePair<string, object>>)list.Parameter).Single(p => p.Key == "PageCount").Value);
                shown.AddRange(Server.Rows(list).Select(r => r.Name));
            }
            // 币0, 币1 and 币2 got Index 2, 1 and 0. Ascending Index across both pages therefore
            // gives 币2, 币1, 币0, the reverse of the saving order.
            Assert.Equal(new[] { "币2", "币1", "币0" }, shown);
        }

        [Fact]
        public void AnErrorInSqlComesBackAsAFailedResultWithItsException()
        {
            System.Entity.Currency.General currency = (System.Entity.Currency.General)Server.Run(CommandType.Create, new System.Entity.Currency.General { ID = "" }, false).Data;
            currency.Name = Server.Unique("币");
            Server.Run(CommandType.Save, currency);
            currency.Dirty = -1; // stored again as new: the same key twice
            // The context is built by hand and passed straight to Services.Global.Execute. The
            // Result and Exception checked below are therefore exactly what the service returns,
            // and the exception comes back in the context instead of being thrown.
            Context again = Services.Global.Execute(new Context { Command = CommandType.Save, Entity = currency, User = Server.Admin, Database = "Default" });
            Assert.Equal(CommandResult.Failure, again.Result);
            Assert.IsType<System.Data.SqlClient.SqlException>(again.Exception);
        }

        [Fact]
        public void SavesAreInTheWorkLogNewestFirstAndClearRemovesThem()
        {
            System.Entity.Currency.General currency = (System.Entity.Currency.General)Server.Run(CommandType.Create, new System.Entity.Currency.General { ID = "" }, false).Data;
            string first = currency.Name = Server.Unique("币");
            Server.Run(CommandType.Save, currency);
            currency.Name = Server.Unique("币");
            Server.Run(CommandType.Save, currency);
            // CloudFramework with the List tag returns the entity's work log as a DataTable that
            // has Description and User columns.
            System.Data.DataTable log = (System.Data.DataTable)Server.Run(CommandType.CloudFramework, currency, Server.Page(1, 10), "List").Data;
            // The entries come newest first: the second save, described with the current name,
            // comes before the creation entry, which keeps the first name.
            Assert.Equal(new[] { "保存 " + currency.Name, "新建 " + first }, log.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["Description"]));
            Assert.Equal(Server.Admin.Name, log.Rows[0]["User"]);
            // The Delete tag takes no paging parameter and clears this entity's log, so the next
            // List returns no rows.
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.CloudFramework, currency, null, "Delete").Result);
            Assert.Empty(((System.Data.DataTable)Server.Run(CommandType.CloudFramework, currency, Server.Page(1, 10), "List").Data).Rows);
        }
    }
}
