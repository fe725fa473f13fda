/*
 * Drives Client.Global the way the UI does. It logs in, then creates, saves and searches a
 * currency in stand-alone mode. It then starts Services.Host.exe under mono and repeats the login
 * and the search over the network, and a second test runs a report through its client handler
 * against the host. Both tests share Client.Global's static state: they set StandAlone to false
 * while the host runs and set it back to true in finally, so code after them is in local mode
 * again. Before any network call, each test waits for the host's first output line, which must
 * mention service.svc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>Through Client.Global as the UI calls it, in local mode and against the service host.</summary>
    [Collection("ServiceHost")]
    public class ClientTests
    {
        /// <summary>Logs in as the Welcome screen does: asynchronously, then the session takes the user.</summary>
        static Context Login(string password)
        {
            // The password goes into the entity already passed through Utility.MD5, so "wrong" and
            // "admin" give different values.
            System.Entity.User.General user = new System.Entity.User.General { UserName = "admin", Password = Utility.MD5(password, true) };
            Context context = new Context { Database = "Default", Command = CommandType.Scanning, User = user, Entity = user };
            ManualResetEvent done = new ManualResetEvent(false);
            // Execute answers through the callback, which replaces the local context with the
            // result and signals the event; the test fails if no answer comes within 60 seconds.
            Client.Global.Execute(context, c => { context = c; done.Set(); });
            Assert.True(done.WaitOne(60000));
            if (context.Result == CommandResult.Success)
            {
                // Only a successful login changes the session: the user's registry fills Registry
                // and Profile, is then cleared on the user, and the user and database become
                // Client.Global's.
                Client.Global.Registry.Load(context.User.Registry);
                Client.Global.Profile.Load(context.User.Registry);
                context.User.Registry.Clear();
                Client.Global.Context.User = context.User;
                Client.Global.Context.Database = context.Database;
            }
            return context;
        }

        [Fact]
        public void LoginSaveAndListInLocalModeThenInNetworkModeThroughTheServiceHost()
        {
            // Local mode first, with no host process running.
            Client.Global.Context.Client.StandAlone = true;
            Context login = Login("admin");
            Assert.True(login.Result == CommandResult.Success, "local login " + login.Exception);
            Assert.Equal(System.Entity.User.General.ADMIN, Client.Global.Context.User.ID);

            // a currency through its client handler, as its editor does
            Context created = Client.Global.Execute(new Context { ActiveHandler = new Client.Entity.Currency.Handler(Client.Global.Session), Command = CommandType.Create, Entity = new System.Entity.Currency.General { ID = "" }, Parameter = false });
            Assert.True(created.Result == CommandResult.Success, "create " + created.Result + created.Exception);
            // Create answers with a new entity in Data. The tick count makes each run's name
            // differ, so the search by name looks for this run's currency.
            System.Entity.Currency.General currency = (System.Entity.Currency.General)created.Data;
            currency.Name = "客户端币" + DateTime.Now.Ticks; currency.Code = "CLI";
            Assert.Equal(CommandResult.Success, Client.Global.Execute(new Context { ActiveHandler = new Client.Entity.Currency.Handler(Client.Global.Session), Command = CommandType.Save, Entity = currency }).Result);
            Context listed = Client.Global.Execute(new Context { ActiveHandler = new Client.Entity.Currency.Handler(Client.Global.Session), Command = CommandType.Search, Entity = new System.Entity.Currency.General { ID = "" }, Parameter = Server.Page(1, 20, currency.Name) });
            Assert.Contains((IEnumerable<System.Entity.Currency.General>)listed.Data, c => c.ID == currency.ID);

            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Services.Host.exe");
            // The host's standard output is redirected so the test can read its first line.
            using (Process service = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // ReadLine blocks until the host prints that line.
                    Assert.Contains("service.svc", service.StandardOutput.ReadLine());
                    Client.Global.Context.Client.StandAlone = false;
                    // CheckVersion must return false for version 1.0.
                    Assert.False(Client.Global.CheckVersion(new Version(1, 0)));
                    Context again = Login("admin");
                    Assert.True(again.Result == CommandResult.Success, "network login " + again.Exception);
                    // A failed login leaves the session's user and database as the previous
                    // successful login set them.
                    Assert.NotEqual(CommandResult.Success, Login("wrong").Result);
                    listed = Client.Global.Execute(new Context { ActiveHandler = new Client.Entity.Currency.Handler(Client.Global.Session), Command = CommandType.Search, Entity = new System.Entity.Currency.General { ID = "" }, Parameter = Server.Page(1, 20, currency.Name) });
                    Assert.Equal(CommandResult.Success, listed.Result);
                    // The currency saved in local mode must also be listed through the host.
                    Assert.Contains((IEnumerable<System.Entity.Currency.General>)listed.Data, c => c.ID == currency.ID);
                    Assert.NotNull(Client.Global.Receive("admin@Default"));
                }
                finally
                {
                    // Stopping the host and restoring stand-alone mode run even when an assertion
                    // fails.
                    service.Kill();
                    Client.Global.Context.Client.StandAlone = true;
                }
            }
        }

        [Fact]
        public void AReportRunsThroughItsClientHandlerAgainstTheServiceHost()
        {
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Services.Host.exe");
            using (Process service = Process.Start(new ProcessStartInfo("mono", "\"" + host + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    Assert.Contains("service.svc", service.StandardOutput.ReadLine());
                    Client.Global.Context.Client.StandAlone = false;
                    // This test logs in over the network itself, so it does not depend on the
                    // other test having run.
                    Context login = Login("admin");
                    Assert.True(login.Result == CommandResult.Success, "network login " + login.Exception);
                    // the criteria travel as a data contract (ICGather is none of the Letter's known types), the answer as the DataTable "Data"
                    Context report = Client.Global.Execute(new Context { ActiveHandler = new Client.Entity.Report.Handler(), Command = CommandType.Cross, Tag = "ReportICGather", Entity = new System.Entity.Report.ICGather { ByItem = true } });
                    Assert.True(report.Result == CommandResult.Success, "report " + report.Result + report.Exception);
                    // Assert.IsType fails unless Data is a DataTable, and it returns the table for
                    // the name check.
                    Assert.Equal("Data", Assert.IsType<System.Data.DataTable>(report.Data).TableName);
                }
                finally
                {
                    service.Kill();
                    Client.Global.Context.Client.StandAlone = true;
                }
            }
        }
    }
}
