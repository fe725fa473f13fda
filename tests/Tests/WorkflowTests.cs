/*
 * Shows that a currency's Create, Save, Load and Delete give the same outcome with workflow mode
 * switched on and off. SaveAndLoad flips the WorkflowEnabled registry entry around one full round
 * and restores it in finally. The non-parallel collection keeps other tests from running while the
 * entry is changed.
 */
using System;
using Infrastructure;
using Xunit;

namespace Tests
{
    /// <summary>Workflow mode switches a setting every server call reads, so these tests run alone.</summary>
    [CollectionDefinition("Workflow", DisableParallelization = true)]
    public class WorkflowCollection
    {
    }

    [Collection("Workflow")]
    public class WorkflowTests
    {
        [Fact]
        public void SaveAndLoadOfACurrencyGiveTheSameResultWithWorkflowModeOnAsOff()
        {
            Context off = SaveAndLoad(false);
            Context on = SaveAndLoad(true);

            Assert.Equal(off.Command, on.Command);
            Assert.Equal(off.Result, on.Result);
            System.Entity.Currency.General a = (System.Entity.Currency.General)off.Data, b = (System.Entity.Currency.General)on.Data;
            // Names differ by their random Server.Unique suffix, so only the first two characters,
            // the fixed prefix, are compared.
            Assert.Equal(a.Name.Substring(0, 2), b.Name.Substring(0, 2));
            Assert.Equal(a.Parent, b.Parent);
            Assert.Equal(a.Code, b.Code);
            Assert.Equal(a.Symbol, b.Symbol);
            Assert.Equal(a.ExchangeRate, b.ExchangeRate);
            Assert.Equal(a.Local, b.Local);
        }

        /// <summary>Creates, saves and loads back a currency with workflow mode on or off; removes it after.</summary>
        private static Context SaveAndLoad(bool workflow)
        {
            Infrastructure.Registry.Entry<bool> enabled = Infrastructure.Registry.SystemInfo.Instance.WorkflowEnabled;
            // The prior value is kept so finally can put it back even when an assertion throws.
            bool before = enabled.Value;
            enabled.Value = workflow;
            try
            {
                Context created = Server.Run(CommandType.Create, new System.Entity.Currency.General { ID = "" }, false);
                Assert.Equal(CommandResult.Success, created.Result);
                System.Entity.Currency.General currency = (System.Entity.Currency.General)created.Data;
                currency.Name = Server.Unique("欧元");
                currency.Code = "EUR";
                currency.Symbol = "€";
                currency.ExchangeRate = 7.8m;
                Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, currency).Result);
                Context loaded = Server.Run(CommandType.Load, new System.Entity.Currency.General { ID = currency.ID });
                Assert.Equal(CommandResult.Success, loaded.Result);
                Assert.Equal(currency.Name, ((System.Entity.Currency.General)loaded.Data).Name);
                // Deleting the loaded record cleans up, yet the loaded context is still returned
                // for the comparison.
                Assert.Equal(CommandResult.Success, Server.Run(CommandType.Delete, loaded.Data).Result);
                return loaded;
            }
            finally
            {
                enabled.Value = before;
            }
        }
    }
}
