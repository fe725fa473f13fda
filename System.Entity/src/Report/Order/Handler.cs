/*
 * Answers the order report. Execute takes only Order Detail or Gather entities, lets chained
 * handlers answer first, and otherwise runs OnDetail or OnGather by command. Both build a Query on
 * the order relation through Filter. OnDetail lists the order lines; OnGather sums quantity,
 * total, tax, discount and amount per the groups switched on, or over all lines when none is set.
 * Errors are stored on the context and the connection is closed either way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Order
{
    /// <summary>
    /// 订单报表: Detail (Order.Detail) lists the order lines (Type AP = purchase, AR = sales orders) of [system.entity.report].[order] that pass the filters,
    /// Gather (Order.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Created on first use by the getter; Execute treats null as an empty chain.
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
                    // The first chained handler to set a result stops the loop, and this handler
                    // does nothing further.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // A result set before the call also skips the query. Commands other than Detail and
            // Gather fall through unchanged.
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
                // Ordered by date, sn, no and rowno, so the lines of each order stay together.
                context.Data = Filter(new Query(connection, "[system.entity.report].[order] a"), entity, entity.Posting, entity.Type, entity.Company, entity.Item, entity.PN, entity.Web, entity.TaxCode)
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
                // The enabled By columns become both the group by list and the order by list, in
                // this sequence.
                context.Data = Filter(new Query(connection, "[system.entity.report].[order] a"), entity, entity.Posting, entity.Type, entity.Company, entity.Item, entity.PN, entity.Web, entity.TaxCode)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.ByCompany, "company", "companyname")
                    .By(entity.ByItem, "item", "itemname")
                    .Gather(Sum("quantity"), Sum("total"), Sum("tax"), Sum("discount"), Sum("amount"));
                context.Result = CommandResult.Success;
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            finally
            {
                // Reached after success or failure; connection is null if opening it threw.
                CloseConnection(connection);
            }
            return context;
        }

        /// <summary>
        /// The report base filters (posted only when Posting), Type (AP/AR), company, item, PN, Web and TaxCode (-1 = any).
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, string type, string company, string item, string pn, int web, int taxcode)
        {
            // Header keeps undeleted orders, posted only when posting is true. Period with false
            // bounds both the start and the end, with EndDate's whole day included.
            query.Header(entity, posting).Period(entity, false);
            // Type and PN match exactly, while company and item include their descendants. Empty
            // values add nothing. Equal and Under name their parameters by column plus the current
            // parameter count, which keeps the names distinct.
            query.Equal("type", type).Under("company", company).Under("item", item).Equal("pn", pn);
            // web is sent as a bit, so 0 gives false and any positive value true. A negative value
            // means any.
            if (web >= 0) query.Add(" and a.[web]=@web", "@web", SqlDbType.Bit, web != 0);
            // taxcode is compared as an integer; any negative value skips the condition.
            if (taxcode >= 0) query.Add(" and a.[taxcode]=@taxcode", "@taxcode", SqlDbType.Int, taxcode);
            return query;
        }
        #endregion
    }
}
