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
            Context created = Server.Run(CommandType.Create, new System.Entity.Currency.General { ID = "" }, false);
            Assert.Equal(CommandResult.Success, created.Result);
            System.Entity.Currency.General currency = (System.Entity.Currency.General)created.Data;
            currency.Name = "美元"; currency.Code = "USD"; currency.Symbol = "$"; currency.ExchangeRate = 6.5m;
            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Save, currency).Result);

            System.Entity.Currency.General loaded = (System.Entity.Currency.General)Server.Run(CommandType.Load, new System.Entity.Currency.General { ID = currency.ID }).Data;
            Assert.Equal("USD", loaded.Code);
            Assert.Equal(6.5m, loaded.ExchangeRate);

            Context list = Server.Run(CommandType.List, new System.Entity.Currency.General { ID = "" }, Server.Page(1, 20));
            Assert.Contains(((List<System.Entity.Currency.General>)list.Data), c => c.ID == currency.ID);
            Context found = Server.Run(CommandType.Search, new System.Entity.Currency.General { ID = "" }, Server.Page(1, 20, "美"));
            Assert.Contains(((List<System.Entity.Currency.General>)found.Data), c => c.ID == currency.ID);

            Assert.Equal(CommandResult.Success, Server.Run(CommandType.Delete, loaded).Result);
            list = Server.Run(CommandType.List, new System.Entity.Currency.General { ID = "" }, Server.Page(1, 20));
            Assert.DoesNotContain(((List<System.Entity.Currency.General>)list.Data), c => c.ID == currency.ID);
        }
    }
}
