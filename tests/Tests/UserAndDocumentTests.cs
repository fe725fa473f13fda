/*
 * Tests of login, password change, profiles and registries, employees and users, trade documents,
 * bills and a plain transaction, all run service-side through the Server helpers. Users come from
 * NewUser, which creates and saves a uniquely named user with a known password. Trade documents
 * come from Trade, which saves, reloads and posts a two-row document and asserts each step on the
 * way. Login outcomes are read from the returned Context: Result, User, and the exception message
 * on failure. Balances of the shared default company are compared with their value at the start of
 * the test, never with a fixed number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure;
using Xunit;
using T = System.Entity.Transaction;
using U = System.Entity.User;

namespace Tests
{
    /// <summary>Users and login, employees, trade documents and bills, through Services.Global.Execute.</summary>
    public class UserAndDocumentTests
    {
        /// <summary>A new user saved with the given password (through Create and Save).</summary>
        static U.General NewUser(string password)
        {
            // Create is asked with an empty ID. The returned user gets a unique user name, reused
            // as Name, and the plain password given. Save must succeed so that callers can log in
            // with UserName and that password.
            U.General user = (U.General)Server.Run(CommandType.Create, new U.General { ID = "" }, false).Data;
            user.UserName = Server.Unique("u");
            user.Name = user.UserName;
            user.Password = password;
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, user).Result);
            return user;
        }

        [Fact]
        public void LoginWithTheRightPasswordReturnsTheUserAndItsRegistry()
        {
            // admin/admin logs in as U.General.ADMIN with organization entity.organization. A
            // loaded registry and LoginTimes above 0 show the login read the user in full.
            Context context = Server.Login("admin", "admin");
            Assert.Equal(CommandResult.Success, context.Result);
            Assert.Equal(U.General.ADMIN, context.User.ID);
            Assert.Equal("entity.organization", context.User.Organization);
            Assert.NotNull(context.User.Registry);
            Assert.True(context.User.LoginTimes > 0);
        }

        [Fact]
        public void AWrongPasswordFailsWithTheMessageTheLoginScreenShows()
        {
            Context context = Server.Login("admin", "wrong");
            Assert.Equal(CommandResult.Failure, context.Result);
            // A failed login carries its reason only as the exception message.
            Assert.Equal("用户名或密码错误", context.Exception.Message);
        }

        [Fact]
        public void AnUnknownUserFailsToLogIn()
        {
            Context context = Server.Login(Server.Unique("nobody"), "admin");
            Assert.Equal(CommandResult.Failure, context.Result);
            // An unknown user gets the same message as a wrong password, so a failure does not
            // tell which part was wrong.
            Assert.Equal("用户名或密码错误", context.Exception.Message);
        }

        [Fact]
        public void AChangedPasswordIsTheOneThatLogsIn()
        {
            U.General user = NewUser("old");
            // The change is sent on a copy whose Password is already Utility.MD5 of new with true,
            // through the GetByCondition command. Afterwards old is refused and only new logs in.
            U.General clone = user.Copy();
            clone.Password = Infrastructure.Utility.MD5("new", true);
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.GetByCondition, clone).Result);
            Assert.Equal(CommandResult.Failure, Server.Login(user.UserName, "old").Result);
            Assert.Equal(CommandResult.Success, Server.Login(user.UserName, "new").Result);
        }

        [Fact]
        public void AProfileWrittenIsReadBack()
        {
            Infrastructure.Registry.Registry profile = new Infrastructure.Registry.Registry();
            profile.Transaction.RowsPerPage.Value = 50;
            // A fresh Registry with RowsPerPage set to 50 is written as its Recordset through
            // WriteProfile, executed directly on the service with the admin user and database
            // Default.
            Context written = Services.Global.Execute(new Context
            {
                Command = CommandType.WriteProfile, Entity = new System.Entity.General(), Value = profile.Recordset, User = Server.Admin, Database = "Default"
            });
            Assert.Equal(CommandResult.Success, written.Result);
            Context read = Server.Run(CommandType.ReadProfile, new System.Entity.General());
            Assert.Equal(CommandResult.Success, read.Result);
            // ReadProfile returns the records in Value. Loading them into a new Registry gives
            // back 50.
            Infrastructure.Registry.Registry back = new Infrastructure.Registry.Registry().Load((List<System.Registry.Record>)read.Value);
            Assert.Equal(50, back.Transaction.RowsPerPage.Value);
        }

        [Fact]
        public void TheRegistryIsLoadedWithTheUser()
        {
            U.General user = NewUser("pw");
            // The record is inserted straight into the registry table through parameters p0 to p6.
            // Its owner is the new user's ID, its type column holds the full type name of int, and
            // its value holds the text 40.
            Server.Sql("insert into [system.registry].[record]([owner],[id],[parent],[name],[grouping],[type],[value]) values(@p0,@p1,@p2,@p3,@p4,@p5,@p6)",
                user.ID, "Client.Registry.Registry.PageSize", "Client.Registry.Registry", "每页", false, typeof(int).FullName, "40");
            Context context = Server.Run(CommandType.LoadRegistry, new U.General { ID = user.ID });
            Assert.Equal(CommandResult.Success, context.Result);
            // LoadRegistry returns the user with Registry filled, and the value comes back as the
            // int 40 rather than the text.
            Assert.Equal(40, ((U.General)context.Data).Registry.Single(r => r.ID == "Client.Registry.Registry.PageSize").Value);
        }

        [Fact]
        public void RightsSavedWithTheUserComeBackAtLoginAndCanBeRestored()
        {
            U.General user = NewUser("pw");
            Client.Registry.Registry rights = new Client.Registry.Registry();
            // Saving false first and then true means the second pass must overwrite a stored
            // value, not merely add one.
            foreach (bool allow in new[] { false, true })
            {
                rights.Basis.Item.AllowCreate.Value = allow;
                // Brand, colour and size are set in one chained assignment, and all three must
                // come back with the same value.
                rights.Basis.ItemBrand.AllowCreate.Value = rights.Basis.ItemColor.AllowCreate.Value = rights.Basis.ItemSize.AllowCreate.Value = allow;
                user.Registry = rights.Recordset;
                Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, user).Result);
                // Logging in again on each pass reads the rights as stored, not the object that
                // was saved.
                U.General login = Server.Login(user.UserName, "pw").User;
                Assert.Equal(allow, new Client.Registry.Registry().Load(login.Registry).Basis.Item.AllowCreate.Value);
                Client.Registry.EntityBasis basis = new Client.Registry.Registry().Load(login.Registry).Basis;
                Assert.Equal(new object[] { allow, allow, allow }, new[] { basis.ItemBrand.AllowCreate.Value, basis.ItemColor.AllowCreate.Value, basis.ItemSize.AllowCreate.Value });
            }
        }

        [Fact]
        public void EmployeeIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("员工");
            // Title and AR_MAX are the fields checked on the loaded employee.
            Server.Cycle(new System.Entity.Employee.General { ID = "" }, false, e => { e.Name = name; e.Title = "经理"; e.Mobile = "139"; e.AR_MAX = 10m; }, name,
                e => { Assert.Equal("经理", e.Title); Assert.Equal(10m, e.AR_MAX); });
        }

        [Fact]
        public void UserIsCreatedSavedLoadedListedFoundAndRemoved()
        {
            string name = Server.Unique("用户");
            // Organization is stored as an ID, and the loaded user must also carry that
            // organization's name 总部.
            Server.Cycle(new U.General { ID = "" }, false, u => { u.Name = name; u.UserName = name; u.DataScope = U.DataScope.Personally; u.Organization = "entity.organization.default"; }, name,
                u => { Assert.Equal(U.DataScope.Personally, u.DataScope); Assert.Equal("总部", u.OrganizationName); });
        }

        /// <summary>A trade document of the namespace with two rows: saved, loaded back with its rows, posted.</summary>
        static T.Trade.General Trade(string ns)
        {
            // Namespace is set on the template before Create, and the loaded document must keep
            // it.
            T.Trade.General document = (T.Trade.General)Server.Run(CommandType.Create, new T.Trade.General { ID = "", Namespace = ns }).Data;
            document.Name = Server.Unique("单据");
            // The header amount 35 is the sum of the two rows: 2 × 10 = 20 and 1 × 15 = 15.
            document.Amount = 35;
            document.List.Add(new T.Trade.General.TradeRow { ID = Infrastructure.Utility.NewGUID(), Item = "entity.item.default", Quantity = 2, Price = 10, Amount = 20 });
            document.List.Add(new T.Trade.General.TradeRow { ID = Infrastructure.Utility.NewGUID(), Item = "entity.item.default", Quantity = 1, Price = 15, Amount = 15 });
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, document).Result);

            T.Trade.General loaded = (T.Trade.General)Server.Run(CommandType.Load, new T.Trade.General { ID = document.ID }).Data;
            Assert.Equal(ns, loaded.Namespace);
            Assert.Equal(new[] { 20m, 15m }, loaded.List.Select(r => r.Amount));
            // Rows come back numbered 1 and 2 in the order they were added, although RowNo was
            // never set.
            Assert.Equal(new[] { 1, 2 }, loaded.List.Select(r => r.RowNo));

            // The loaded copy is posted, not the one that was saved, so posting works on what the
            // service stored.
            T.Trade.General posted = (T.Trade.General)Server.Run(CommandType.Posting, loaded).Data;
            Assert.True(posted.Posting);
            return posted;
        }

        static System.Entity.Company.General DefaultCompany()
        {
            return (System.Entity.Company.General)Server.Run(CommandType.Load, new System.Entity.Company.General { ID = System.Entity.Company.General.DEFAULT }).Data;
        }

        [Fact]
        public void APurchaseDocumentIsSavedWithRowsLoadedAndPostedToThePayable()
        {
            // before is read first because the default company is shared. The purchase of 35 must
            // raise its AP by exactly 35, and the document's Type must be AP.
            decimal before = DefaultCompany().AP;
            Assert.Equal("AP", Trade(T.Trade.General.NS_PD).Type);
            Assert.Equal(before + 35m, DefaultCompany().AP);
        }

        [Fact]
        public void ASaleDocumentIsSavedWithRowsLoadedAndPostedToTheReceivable()
        {
            decimal before = DefaultCompany().AR;
            // Same as the purchase test, but a sale raises AR by 35 and has Type AR.
            Assert.Equal("AR", Trade(T.Trade.General.NS_SD).Type);
            Assert.Equal(before + 35m, DefaultCompany().AR);
        }

        [Fact]
        public void AFinanceBillIsSavedWithRowsLoadedAndPosted()
        {
            T.Bill.General bill = (T.Bill.General)Server.Run(CommandType.Create, new T.Bill.General { ID = "" }).Data;
            bill.Name = Server.Unique("账单");
            bill.Amount = 80;
            // P set to true must survive the round trip.
            bill.P = true;
            T.Bill.General.WriteOffRow row = new T.Bill.General.WriteOffRow { ID = Infrastructure.Utility.NewGUID(), Type = "AR", Amount = 80, Explanation = "货款" };
            // The write-off row owns a detail collection. Reading back the detail's Reference r1
            // shows the bill is stored two levels deep.
            row.WriteOfRowDetailCollection.Add(new T.Bill.General.WriteOffRow.WriteOffRowDetail { ID = Infrastructure.Utility.NewGUID(), Reference = "r1", Amount = 80 });
            bill.List.Add(row);
            // An account row of 80 on DC 1 matches the bill's amount.
            bill.AccountList.Add(new T.General.AccountRow { ID = Infrastructure.Utility.NewGUID(), Transaction = bill.ID, Account = "entity.chartofaccount.assets.account", DC = 1, Amount = 80 });
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, bill).Result);

            T.Bill.General loaded = (T.Bill.General)Server.Run(CommandType.Load, new T.Bill.General { ID = bill.ID }).Data;
            Assert.True(loaded.P);
            Assert.Equal("货款", loaded.List.Single().Explanation);
            Assert.Equal("r1", loaded.List.Single().WriteOfRowDetailCollection.Single().Reference);
            Assert.Equal(80m, loaded.AccountList.Single().Amount);

            Assert.True(((T.Bill.General)Server.Run(CommandType.Posting, loaded).Data).Posting);
        }

        [Fact]
        public void APlainDocumentIsSavedAndLoadedByTheGenericHandler()
        {
            // A plain T.General, not a subclass, is saved without Create. Its account row takes
            // document.ID as it stands before Save.
            T.General document = new T.General { Name = Server.Unique("单据"), Comment = "备注" };
            document.AccountList.Add(new T.General.AccountRow { ID = Infrastructure.Utility.NewGUID(), Transaction = document.ID, Account = "a1", DC = -1, Amount = 5 });
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, document).Result);

            T.General loaded = (T.General)Server.Run(CommandType.Load, new T.General { ID = document.ID }).Data;
            Assert.Equal("备注", loaded.Comment);
            Assert.Equal("a1", loaded.AccountList.Single().Account);

            // loading it for edit returns it and leaves the stored document as it was
            T.General edited = (T.General)Server.Run(CommandType.LoadForEdit, new T.General { ID = document.ID }).Data;
            Assert.Equal("a1", edited.AccountList.Single().Account);
            // Loading again after LoadForEdit shows the stored comment and row unchanged.
            loaded = (T.General)Server.Run(CommandType.Load, new T.General { ID = document.ID }).Data;
            Assert.Equal("备注", loaded.Comment);
            Assert.Equal("a1", loaded.AccountList.Single().Account);
        }
    }
}
