/*
 * Answers the bill report. Execute takes only Bill Detail or Gather entities and offers the
 * context to any chained handlers first. If none of them sets a result, it runs OnDetail or
 * OnGather according to the command. Both open a connection, build a Query on the bill relation
 * through the shared Filter, and then either list the rows or sum five amount columns per the
 * groups switched on. Failures are stored on the context instead of being thrown, and the
 * connection is closed in every case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Bill
{
    /// <summary>
    /// 结算单报表: Detail (Bill.Detail) lists the rows of bills (with what posted payments paid of them) of
    /// [system.entity.report].[bill] that pass the filters, Gather (Bill.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Created on first use by the IHandlerCollection getter. Execute treats null as having no
        /// chained handlers.
        /// </summary>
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
            if (!(context.Entity is Detail) && !(context.Entity is Gather)) return context;

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler handler in m_IHandlerCollection)
                {
                    // The first chained handler that sets any result ends the chain, and this
                    // handler then does no work of its own.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // This is checked again because a result may already have been set before Execute was
            // called. Commands other than Detail and Gather leave the result None.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.Detail:
                        context = OnDetail(context);
                        break;
                    case CommandType.Gather:
                        context = OnGather(context);
                        break;
                }
            }
            return context;
        }
        #endregion

        #region Detail/Gather
        private Context OnDetail(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Detail entity = (Detail)context.Entity;
                // The order keeps the lines of one bill together, ordered by rowno within each
                // bill.
                context.Data = Filter(new Query(connection, "[system.entity.report].[bill] a"), entity, entity.Posting, entity.Type, entity.Company, entity.Account, entity.P)
                    .Rows("a.[datetime],a.[sn],a.[no],a.[rowno]");
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                // Data is not assigned on this path, because the exception comes before the
                // assignment.
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                // connection is still null here when OpenConnection itself threw.
                CloseConnection(connection);
            }
            return context;
        }

        private Context OnGather(Context context)
        {
            SqlConnection connection = null;
            try
            {
                connection = OpenConnection(context);
                Gather entity = (Gather)context.Entity;
                // Each By appends its columns only when its flag is set, and this order also
                // becomes the result's grouping and sort order. With no flag set, Gather returns
                // one row of totals over all filtered bills.
                context.Data = Filter(new Query(connection, "[system.entity.report].[bill] a"), entity, entity.Posting, entity.Type, entity.Company, entity.Account, entity.P)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.ByCompany, "company", "companyname")
                    .By(entity.ByAccount, "account", "accountname")
                    .Gather(Sum("amt"), Sum("writeoff"), Sum("net"), Sum("amount"), Sum("paid"));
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
        /// The report base filters (posted only when Posting), Type, company, account (bills with an account line under it)
        /// and P (0 = not paid, 1 = paid; -1 = any).
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, string type, string company, string account, int p)
        {
            // Header keeps undeleted bills, posted ones only when posting is true. Period with
            // false bounds both ends: BeginDate 3 May 15:00 and EndDate 5 May give datetime >= 3
            // May 00:00 and < 6 May 00:00.
            query.Header(entity, posting).Period(entity, false);
            // An empty type or company adds no condition. Company matches the given company and
            // all its descendants.
            query.Equal("type", type).Under("company", company);
            if (!string.IsNullOrEmpty(account))
            {
                // Keeps a bill when any account line of its transaction is on the account or below
                // it. The value is bound as @account.
                query.Add(" and a.[transaction] in (select [transaction] from [system.entity.transaction].[accountlist] where [account] in (select id from [System.Entity].[Descendant](@account,-1)))",
                    "@account", SqlDbType.NVarChar, account);
            }
            // p is sent as a bit, so 0 gives false and any positive value gives true (2 behaves
            // like 1). A negative p adds no condition.
            if (p >= 0) query.Add(" and a.[p]=@p", "@p", SqlDbType.Bit, p != 0);
            return query;
        }
        #endregion
    }
}
