/*
 * Builds the assembly and disassembly report from the transform report view. Execute acts only on
 * Detail or Gather entities and offers them to child handlers first. It treats Browse like Detail
 * and Revise like Gather, sending each pair to OnDetail or OnGather. Both filter the view through
 * the shared Filter by warehouse, item and PN. OnDetail lists the lines, and OnGather totals
 * produced and consumed quantities and amounts separately. Results go to context.Data. Exceptions
 * become a Failure result on the context, and the connection is always passed to CloseConnection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Transform
{
    /// <summary>
    /// 组装拆卸报表: Browse/Detail (Transform.Detail) lists the transform lines (flag 1 = produced, other = consumed) of [system.entity.report].[transform] that pass the filters,
    /// Revise/Gather (Transform.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Child handlers, created on demand by the IHandlerCollection getter. Execute checks the
        /// field directly to avoid creating an empty list.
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
                    // The first child whose returned context has a non-None Result ends
                    // processing. The context passed in is returned unchanged by this handler.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // Skipped when a result already exists. Browse and Revise share the Detail and Gather
            // paths, and any other command is ignored.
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
                // The cast is inside the try, so a Revise or Gather command with a Detail entity
                // ends as Failure rather than throwing.
                Detail entity = (Detail)context.Entity;
                context.Data = Filter(new Query(connection, "[system.entity.report].[transform] a"), entity, entity.Posting, entity.Repertory, entity.Item, entity.PN)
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
                // Runs after success or failure. If OpenConnection threw, connection is still
                // null.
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
                // Lines with flag 1 feed the in columns and every other line feeds the out
                // columns. A null flag also counts as out, because the case condition is not true.
                // For a flag 1 line with quantity 4 and amount 40 and a flag 0 line with quantity
                // 3 and amount 25, the totals are inquantity 4, outquantity 3, inamount 40 and
                // outamount 25.
                context.Data = Filter(new Query(connection, "[system.entity.report].[transform] a"), entity, entity.Posting, entity.Repertory, entity.Item, entity.PN)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.ByRepertory, "repertory", "repertoryname")
                    .By(entity.ByItem, "item", "itemname")
                    .Gather(Sum("case when a.[flag]=1 then a.[quantity] else 0 end", "inquantity"), Sum("case when a.[flag]=1 then 0 else a.[quantity] end", "outquantity"),
                        Sum("case when a.[flag]=1 then a.[amount] else 0 end", "inamount"), Sum("case when a.[flag]=1 then 0 else a.[amount] end", "outamount"));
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
        /// The report base filters (posted only when Posting), warehouse, item and PN.
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, string repertory, string item, string pn)
        {
            // Header and Period run first on the query. Warehouse and item are then narrowed with
            // Under and PN with Equal, and the caller chains on the result.
            query.Header(entity, posting).Period(entity, false);
            return query.Under("repertory", repertory).Under("item", item).Equal("pn", pn);
        }
        #endregion
    }
}
