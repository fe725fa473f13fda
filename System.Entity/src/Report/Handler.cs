using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report
{
    /// <summary>
    /// 报表: the Cross reports named by context.Tag (inventory, open lines, stock queue, stock ledger, company
    /// accounts, journal and their gathers, and the finance statements), and the base of the Detail/Gather
    /// handlers of the document families. Every answer is a DataTable "Data" in context.Data, its columns those of
    /// the relations in Database/report.sql (lower-case names).
    /// </summary>
    public class Handler : System.Entity.Handler, IHandler
    {
        private List<IHandler> m_IHandlerCollection;

        #region IHandler
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null) m_IHandlerCollection = new List<IHandler>();
                return m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            //实体类型不正确，放弃处理权
            if (!(context.Entity is General)) return context;

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    // The client sends Cross; the documents' stock tooltips send Query with Tag "ReportInventory".
                    case CommandType.Cross:
                    case CommandType.Query:
                        context = OnCross(context);
                        break;
                }
            }
            return context;
        }
        #endregion

        #region Cross
        /// <summary>
        /// The report named by Tag; without a Tag the statement named by the entity's class (BalanceSheet,
        /// IncomeStatement, Cashflow). An unknown name leaves the result unset.
        /// </summary>
        private Context OnCross(Context context)
        {
            string tag = string.Format("{0}", context.Tag);
            if (tag == string.Empty) tag = context.Entity.GetType().Name;
            switch (tag)
            {
                case "ReportInventory":
                case "ReportInventoryCache":
                case "ReportInventoryQueue":
                case "ReportIC":
                case "ReportICGather":
                case "ReportCA":
                case "ReportCAGather":
                case "ReportJL":
                case "ReportJLGather":
                case "BalanceSheet":
                case "IncomeStatement":
                case "Cashflow":
                    break;
                default:
                    return context;
            }

            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                General entity = (General)context.Entity;
                DataTable table = null;
                switch (tag)
                {
                    case "ReportInventory": table = Inventory(connection, context); break;
                    case "ReportInventoryCache": table = InventoryCache(connection, context); break;
                    case "ReportInventoryQueue": table = InventoryQueue(connection, context); break;
                    case "ReportIC": table = IC(connection, entity, false); break;
                    case "ReportICGather": table = IC(connection, entity, true); break;
                    case "ReportCA": table = CA(connection, context, false); break;
                    case "ReportCAGather": table = CA(connection, context, true); break;
                    case "ReportJL": table = JL(connection, entity, false); break;
                    case "ReportJLGather": table = JL(connection, entity, true); break;
                    case "BalanceSheet": table = Statement(connection, entity, tag); break;
                    case "IncomeStatement": table = Statement(connection, entity, tag); break;
                    case "Cashflow": table = Statement(connection, entity, tag); break;
                }
                context.Data = table;
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// Stock per organization, warehouse, item and PN ([@inventory]). Filters from an Inv entity, or from the
        /// parameters Organization, Repertory, Item, PN and HideWhenZero (the documents' tooltips).
        /// </summary>
        private DataTable Inventory(SqlConnection connection, Context context)
        {
            Inv inv = context.Entity as Inv ?? new Inv { Organization = ((General)context.Entity).Organization };
            bool hide = Parameter(context, "HideWhenZero") == null ? inv.HideWhenZero : bool.Parse(Parameter(context, "HideWhenZero"));
            Query query = new Query(connection, "[system.entity.item].[@inventory] a")
                .Under("organization", Parameter(context, "Organization") ?? inv.Organization)
                .Under("repertory", Parameter(context, "Repertory") ?? inv.Repertory)
                .Under("item", Parameter(context, "Item") ?? inv.Item)
                .Equal("pn", Parameter(context, "PN") ?? inv.PN);
            if (hide) query.Add(" and a.[quantity]<>0");
            return query.Rows("a.[organizationname],a.[repertoryname],a.[itemname],a.[pn]");
        }

        /// <summary>
        /// Open lines of posted orders and stock notices ([@cache]): remain = quantity - finished.
        /// </summary>
        private DataTable InventoryCache(SqlConnection connection, Context context)
        {
            InvCache entity = context.Entity as InvCache ?? new InvCache { Organization = ((General)context.Entity).Organization };
            return new Query(connection, "[system.entity.item].[@cache] a", "a.*,a.[quantity]-a.[finished] as [remain]")
                .Add(" and a.[quantity]<>a.[finished]")
                .Under("organization", entity.Organization)
                .Under("repertory", entity.Repertory)
                .Under("item", entity.Item)
                .Equal("pn", entity.PN)
                .Rows("a.[datetime],a.[transaction]");
        }

        /// <summary>
        /// Stock, open incoming and open outgoing quantities per organization, warehouse, item and PN;
        /// available = quantity + incoming - outgoing.
        /// </summary>
        private DataTable InventoryQueue(SqlConnection connection, Context context)
        {
            InvQueue entity = context.Entity as InvQueue ?? new InvQueue { Organization = ((General)context.Entity).Organization };
            return new Query(connection, "[system.entity.report].[queue] a")
                .Under("organization", entity.Organization)
                .Under("repertory", entity.Repertory)
                .Under("item", entity.Item)
                .Equal("pn", entity.PN)
                .By(true, "organization", "organizationname", "repertory", "repertoryname", "item", "itemname", "pn")
                .Gather(Sum("quantity"), Sum("incoming"), Sum("outgoing"), Sum("a.[quantity]+a.[incoming]-a.[outgoing]", "available"));
        }

        /// <summary>
        /// The stock ledger of posted documents: every movement in the period (IC), or per the chosen groups the
        /// opening, in, out and closing quantity and amount (ICGather).
        /// </summary>
        private DataTable IC(SqlConnection connection, General entity, bool gather)
        {
            IC ic = entity as IC ?? new IC();
            ICGather by = entity as ICGather ?? new ICGather();
            Query query = new Query(connection, "[system.entity.report].[ic] a")
                .Header(entity, true)
                .Period(entity, gather)
                .Under("repertory", entity is ICGather ? by.Repertory : ic.Repertory)
                .Under("item", entity is ICGather ? by.Item : ic.Item)
                .Equal("pn", entity is ICGather ? by.PN : ic.PN);
            if (!gather) return query.Rows("a.[datetime],a.[sn],a.[no]");
            return query
                .By(by.ByOrganization, "organization", "organizationname")
                .By(by.ByEmployee, "employee", "employeename")
                .By(by.ByAuditor, "auditor", "auditorname")
                .By(by.ByRepertory, "repertory", "repertoryname")
                .By(by.ByItem, "item", "itemname", "pn")
                .Gather(Opening("quantity", "opening"), Current("inquantity"), Current("outquantity"), Sum("quantity", "closing"),
                    Opening("amount", "openingamount"), Current("inamount"), Current("outamount"), Sum("amount", "closingamount"));
        }

        /// <summary>
        /// Company accounts of posted documents, Type (parameter "Type", else the entity's) AR, RP, AP, AFC or PTS:
        /// every entry in the period with debit (increase) and credit (decrease) (CA), or per the chosen groups the
        /// opening, debit, credit and closing balance (CAGather).
        /// </summary>
        private DataTable CA(SqlConnection connection, Context context, bool gather)
        {
            General entity = (General)context.Entity;
            CA ca = entity as CA ?? new CA();
            CAGather by = entity as CAGather ?? new CAGather();
            string type = Parameter(context, "Type") ?? (entity is CAGather ? by.Type : ca.Type);
            if (string.IsNullOrEmpty(type)) throw new Exception("缺少往来类型(Type)");
            Query query = new Query(connection, "[system.entity.report].[ca] a")
                .Header(entity, true)
                .Period(entity, gather)
                .Equal("type", type)
                .Under("company", entity is CAGather ? by.Company : ca.Company)
                .Under("repertory", entity is CAGather ? by.Repertory : ca.Repertory)
                .Under("item", entity is CAGather ? by.Item : ca.Item);
            if (!gather) return query.Rows("a.[companyname],a.[datetime],a.[sn],a.[no]");
            return query
                .By(by.ByOrganization, "organization", "organizationname")
                .By(by.ByEmployee, "employee", "employeename")
                .By(by.ByAuditor, "auditor", "auditorname")
                .By(by.ByCompany, "company", "companyname")
                .By(by.ByRepertory, "repertory", "repertoryname")
                .By(by.ByItem, "item", "itemname")
                .Gather(Opening("a.[debit]-a.[credit]", "opening"), Current("debit"), Current("credit"),
                    Sum("a.[debit]-a.[credit]", "closing"));
        }

        /// <summary>
        /// The journal of posted documents (voucher, expense and payment entries): every entry in the period (JL),
        /// or per the chosen groups the opening, debit, credit and closing of debit - credit (JLGather).
        /// </summary>
        private DataTable JL(SqlConnection connection, General entity, bool gather)
        {
            JL jl = entity as JL ?? new JL();
            JLGather by = entity as JLGather ?? new JLGather();
            Query query = new Query(connection, "[system.entity.report].[jl] a")
                .Header(entity, true)
                .Period(entity, gather)
                .Under("account", entity is JLGather ? by.ChartOfAccount : jl.ChartOfAccount);
            if (!gather) return query.Rows("a.[datetime],a.[sn],a.[no],a.[code]");
            return query
                .By(by.ByOrganization, "organization", "organizationname")
                .By(by.ByEmployee, "employee", "employeename")
                .By(by.ByAuditor, "auditor", "auditorname")
                .By(by.ByChartOfAccount, "account", "accountname", "code")
                .Gather(Opening("a.[debit]-a.[credit]", "opening"), Current("debit"), Current("credit"),
                    Sum("a.[debit]-a.[credit]", "closing"));
        }

        /// <summary>
        /// Finance statements from the journal of posted documents, one row per account (b = [report].[account]:
        /// class = the top account, balances signed by the account's dc):
        /// BalanceSheet: assets, liabilities and equity, opening at BeginDate, debit and credit in the period,
        /// balance at EndDate; IncomeStatement: revenue accounts, debit, credit and amount in the period;
        /// Cashflow: the bank accounts, opening, inflow (debit), outflow (credit) and closing.
        /// </summary>
        private DataTable Statement(SqlConnection connection, General entity, string statement)
        {
            bool opening = statement != "IncomeStatement";
            Query query = new Query(connection, "[system.entity.report].[jl] a,[system.entity.report].[account] b")
                .Add(" and a.[account]=b.[account]")
                .Header(entity, true)
                .Period(entity, opening);
            if (statement == "BalanceSheet")
            {
                query.Add(" and b.[class] in (@assets,@liability,@equity)", "@assets", SqlDbType.NVarChar, ChartOfAccount.General.ROOT + ".assets")
                    .Add(string.Empty, "@liability", SqlDbType.NVarChar, ChartOfAccount.General.ROOT + ".liability")
                    .Add(string.Empty, "@equity", SqlDbType.NVarChar, ChartOfAccount.General.ROOT + ".equity");
            }
            else if (statement == "IncomeStatement")
            {
                query.Add(" and b.[class]=@revenue", "@revenue", SqlDbType.NVarChar, ChartOfAccount.General.ROOT + ".revenue");
            }
            else
            {
                query.Add(" and b.[account] in (select id from [System.Entity].[Descendant](@bank,-1))", "@bank", SqlDbType.NVarChar, ChartOfAccount.Account.General.ROOT);
            }
            query.By(true, "b.[class]", "b.[classname]", "b.[account]", "b.[accountname]", "b.[code]", "b.[dc]");
            if (statement == "IncomeStatement")
            {
                return query.Gather(Sum("debit"), Sum("credit"), Sum("(a.[debit]-a.[credit])*b.[dc]", "amount"));
            }
            return query.Gather(Opening("(a.[debit]-a.[credit])*b.[dc]", "opening"), Current("debit"), Current("credit"),
                Sum("(a.[debit]-a.[credit])*b.[dc]", statement == "Cashflow" ? "closing" : "balance"));
        }
        #endregion

        #region 查询
        /// <summary>
        /// The value of a key of the List&lt;KeyValuePair&lt;string, object&gt;&gt; parameter as text; null when absent.
        /// </summary>
        protected static string Parameter(Context context, string key)
        {
            List<KeyValuePair<string, object>> parameter = context.Parameter as List<KeyValuePair<string, object>>;
            if (parameter == null) return null;
            KeyValuePair<string, object> item = parameter.Find(delegate (KeyValuePair<string, object> i) { return i.Key == key; });
            return item.Value == null ? null : item.Value.ToString();
        }

        /// <summary>A column of a (or an expression) summed, named alias.</summary>
        protected static string Sum(string column, string alias = null)
        {
            return "coalesce(sum(" + Column(column) + "),0) as [" + (alias ?? column) + "]";
        }

        /// <summary>Summed over the rows before BeginDate (Period with opening).</summary>
        protected static string Opening(string column, string alias)
        {
            return "coalesce(sum(case when a.[datetime]<@begindate then " + Column(column) + " else 0 end),0) as [" + alias + "]";
        }

        /// <summary>Summed over the rows from BeginDate on (Period with opening).</summary>
        protected static string Current(string column, string alias = null)
        {
            return "coalesce(sum(case when a.[datetime]>=@begindate then " + Column(column) + " else 0 end),0) as [" + (alias ?? column) + "]";
        }

        private static string Column(string column)
        {
            return column.IndexOfAny(new char[] { '.', '(', '[' }) < 0 ? "a.[" + column + "]" : column;
        }

        /// <summary>
        /// One report query on a relation aliased a: conditions (values as parameters), then either the rows
        /// (Rows) or the sums per the chosen group columns (By, Gather).
        /// </summary>
        protected class Query
        {
            private readonly SqlCommand m_Command;
            private readonly string m_From;
            private readonly string m_Select;
            private string m_Where = " where 1=1";
            private readonly List<string> m_Groups = new List<string>();

            public Query(SqlConnection connection, string from, string select = "a.*")
            {
                m_Command = connection.CreateCommand();
                m_From = from;
                m_Select = select;
            }

            public Query Add(string condition)
            {
                m_Where += condition;
                return this;
            }

            public Query Add(string condition, string name, SqlDbType type, object value)
            {
                if (!m_Command.Parameters.Contains(name)) m_Command.Parameters.Add(name, type, type == SqlDbType.NVarChar ? 100 : 0).Value = value;
                m_Where += condition;
                return this;
            }

            /// <summary>a.[column]=value when value is given.</summary>
            public Query Equal(string column, string value)
            {
                if (string.IsNullOrEmpty(value)) return this;
                string name = "@" + column + m_Command.Parameters.Count;
                return Add(" and a.[" + column + "]=" + name, name, SqlDbType.NVarChar, value);
            }

            /// <summary>a.[column] is value or below it ([System.Entity].[Descendant]) when value is given.</summary>
            public Query Under(string column, string value)
            {
                if (string.IsNullOrEmpty(value)) return this;
                string name = "@" + column + m_Command.Parameters.Count;
                return Add(" and a.[" + column + "] in (select id from [System.Entity].[Descendant](" + name + ",-1))", name, SqlDbType.NVarChar, value);
            }

            /// <summary>
            /// The document filters of the report base: not deleted, posted (when asked), organization (and below),
            /// employee, auditor and creator (User).
            /// </summary>
            public Query Header(General entity, bool posting)
            {
                Add(" and a.[deleted]=0");
                if (posting) Add(" and a.[posting]=1");
                return Under("organization", entity.Organization)
                    .Equal("employee", entity.Employee)
                    .Equal("auditor", entity.Auditor)
                    .Equal("creator", entity.User);
            }

            /// <summary>
            /// BeginDate's day to EndDate's day inclusive on column; with opening only the end is a condition
            /// (@begindate then divides opening from current in Opening/Current).
            /// </summary>
            public Query Period(General entity, bool opening, string column = "datetime")
            {
                Add(string.Empty, "@begindate", SqlDbType.DateTime, entity.BeginDate.Date);
                Add(string.Empty, "@enddate", SqlDbType.DateTime, entity.EndDate.Date.AddDays(1));
                if (!opening) Add(" and a.[" + column + "]>=@begindate");
                return Add(" and a.[" + column + "]<@enddate");
            }

            /// <summary>Groups by columns (of a, unless qualified) when flag is set.</summary>
            public Query By(bool flag, params string[] columns)
            {
                if (flag) foreach (string column in columns) m_Groups.Add(Column(column));
                return this;
            }

            public DataTable Rows(string order)
            {
                return Fill("select " + m_Select + " from " + m_From + m_Where + " order by " + order);
            }

            public DataTable Gather(params string[] sums)
            {
                string groups = string.Join(",", m_Groups.ToArray());
                string sql = "select " + (groups == string.Empty ? string.Empty : groups + ",") + string.Join(",", sums)
                    + " from " + m_From + m_Where;
                if (groups != string.Empty) sql += " group by " + groups + " order by " + groups;
                return Fill(sql);
            }

            private DataTable Fill(string sql)
            {
                m_Command.CommandText = sql;
                DataTable table = new DataTable("Data");
                using (SqlDataReader reader = m_Command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }
        #endregion
    }
}
