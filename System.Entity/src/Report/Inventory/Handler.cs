/*
 * Answers the receipt and issue report. Execute takes only Inventory Detail or Gather entities,
 * lets chained handlers answer first, and otherwise runs OnDetail or OnGather by command. Both
 * build a Query on the inventory relation through Filter. OnDetail lists the lines; OnGather
 * splits quantity and amount into in and out sums by the sign of dc, per the groups switched on.
 * Errors go onto the context and the connection is always closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Inventory
{
    /// <summary>
    /// 收发货报表: Detail (Inventory.Detail) lists the receipt and issue lines (dc 1 = in, -1 = out) of [system.entity.report].[inventory] that pass the filters,
    /// Gather (Inventory.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Created on first use by the getter; a null value means no chained handlers.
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
                    // Any result other than None from a chained handler ends processing here, so
                    // this handler's own query never runs.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // A result set before Execute was called also skips the query. Unknown commands leave
            // the result None.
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
                // Rows are ordered by date, sn, no and rowno, so each document's lines stay
                // together.
                context.Data = Filter(new Query(connection, "[system.entity.report].[inventory] a"), entity, entity.Posting, entity.Type, entity.Repertory, entity.Item, entity.PN)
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
                // connection is null here if OpenConnection threw.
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
                // The sign of dc decides the side of each line. A line with dc 1 and quantity 5
                // adds 5 to inquantity and 0 to outquantity, and a line with dc 0 counts on
                // neither side. With no By flag set, Gather returns one row of totals.
                context.Data = Filter(new Query(connection, "[system.entity.report].[inventory] a"), entity, entity.Posting, entity.Type, entity.Repertory, entity.Item, entity.PN)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.ByItem, "item", "itemname")
                    .By(entity.ByRepertory, "repertory", "repertoryname")
                    .Gather(Sum("case when a.[dc]>0 then a.[quantity] else 0 end", "inquantity"), Sum("case when a.[dc]<0 then a.[quantity] else 0 end", "outquantity"),
                        Sum("case when a.[dc]>0 then a.[amount] else 0 end", "inamount"), Sum("case when a.[dc]<0 then a.[amount] else 0 end", "outamount"));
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
        /// The report base filters (posted only when Posting), Type (-1 other issue, 0 business, 1 other receipt; other = any),
        /// warehouse, item and PN.
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, int type, string repertory, string item, string pn)
        {
            // Header keeps undeleted lines, posted only when posting is true, plus the
            // organization, employee, auditor and creator filters. Period with false adds both the
            // begin and end bounds, with EndDate's whole day included.
            query.Header(entity, posting).Period(entity, false);
            // Only -1, 0 and 1 add a condition. Type 2 or -5, for example, lists every type.
            if (type >= -1 && type <= 1) query.Add(" and a.[type]=@type", "@type", SqlDbType.Int, type);
            // Warehouse and item match themselves and their descendants, while PN must match
            // exactly. Empty values skip their condition.
            return query.Under("repertory", repertory).Under("item", item).Equal("pn", pn);
        }
        #endregion
    }
}
