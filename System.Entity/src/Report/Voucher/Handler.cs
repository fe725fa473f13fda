/*
 * Builds the voucher report from the voucher report view. Execute handles only Detail or Gather
 * entities and gives child handlers the first chance at them. Browse is routed with Detail to
 * OnDetail, and Revise with Gather to OnGather. Both narrow the view through the shared Filter by
 * posting state, period and chart-of-account. OnDetail lists lines, while OnGather sums debit and
 * credit per chosen group. Output is placed in context.Data. Errors are captured on the context as
 * Failure, and the connection reaches CloseConnection on every path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Voucher
{
    /// <summary>
    /// 凭证报表: Browse/Detail (Voucher.Detail) lists the voucher lines (debit, credit) of [system.entity.report].[voucher] that pass the filters,
    /// Revise/Gather (Voucher.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Child handlers, created lazily by the IHandlerCollection getter. Execute checks the
        /// field for null so an unused chain allocates nothing.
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
                    // Stops at the first child returning a context whose Result is not None and
                    // returns the original context, skipping the voucher query.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // A context that already has a result is left alone. Browse and Revise are handled
            // like Detail and Gather, and other commands are ignored.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.Browse:
                    case CommandType.Detail:
                        context = OnDetail(context);
                        break;
                    case CommandType.Revise:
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
                // The cast sits in the try, so a Detail command with a Gather entity ends as
                // Failure with the cast exception kept on the context.
                Detail entity = (Detail)context.Entity;
                context.Data = Filter(new Query(connection, "[system.entity.report].[voucher] a"), entity, entity.Posting, entity.ChartOfAccount)
                    .Rows("a.[datetime],a.[sn],a.[no],a.[rowno]");
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                // Runs on both outcomes. If OpenConnection threw, it is handed null.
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
                // Only the account grouping passes a third column, code, alongside account and
                // accountname. Debit and credit are summed separately per group. For example, two
                // lines in one group with debit 100 and credit 100 give totals of 100 and 100.
                context.Data = Filter(new Query(connection, "[system.entity.report].[voucher] a"), entity, entity.Posting, entity.ChartOfAccount)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.ByChartOfAccount, "account", "accountname", "code")
                    .Gather(Sum("debit"), Sum("credit"));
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
        /// The report base filters (posted only when Posting) and the account (and the accounts below it).
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, string chartOfAccount)
        {
            query.Header(entity, posting).Period(entity, false);
            // The entity's ChartOfAccount value is matched against the view's account column
            // through Under. The caller chains Rows or By on what it returns.
            return query.Under("account", chartOfAccount);
        }
        #endregion
    }
}
