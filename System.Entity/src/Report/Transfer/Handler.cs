/*
 * Builds the transfer report from the transfer report view. Execute handles only Detail or Gather
 * entities. Registered child handlers are tried first; if none claims the context, the Detail
 * command goes to OnDetail and the Gather command to OnGather. Both filter the view through the
 * shared Filter using source and target organization and warehouse, item and PN. They then list
 * rows or group and sum, storing the result in context.Data. A thrown exception becomes a Failure
 * result on the context, and the connection is handed to CloseConnection on both paths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Transfer
{
    /// <summary>
    /// 调拨报表: Detail (Transfer.Detail) lists the transfer lines of [system.entity.report].[transfer] that pass the filters,
    /// Gather (Transfer.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Child handler list, created by the IHandlerCollection getter the first time it is read.
        /// Execute reads the field itself so it never allocates one.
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
                    // Walks children in order and stops at the first whose returned context has a
                    // Result other than None. The original context is returned and no query runs.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // Skips work when the context already has a result. Commands outside Detail and Gather
            // leave it unchanged.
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
                // Cast inside the try, so a Gather entity sent with the Detail command ends as
                // Failure with the cast exception recorded.
                Detail entity = (Detail)context.Entity;
                context.Data = Filter(new Query(connection, "[system.entity.report].[transfer] a"), entity, entity.Posting, entity.SourceOrganization, entity.TargetOrganization, entity.SourceRepertory, entity.TargetRepertory, entity.Item, entity.PN)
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
                // Reached whether the query succeeded or not. If OpenConnection threw, connection
                // is null here.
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
                // Eight group flags are applied in order. Besides organization, employee and
                // auditor, source and target organization and source and target warehouse are
                // separate groups. A transfer can thus be split by where it came from, where it
                // went, or both. Quantity, amount and cost are summed per group.
                context.Data = Filter(new Query(connection, "[system.entity.report].[transfer] a"), entity, entity.Posting, entity.SourceOrganization, entity.TargetOrganization, entity.SourceRepertory, entity.TargetRepertory, entity.Item, entity.PN)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.BySourceOrganization, "sourceorganization", "sourceorganizationname")
                    .By(entity.ByTargetOrganization, "targetorganization", "targetorganizationname")
                    .By(entity.BySourceRepertory, "sourcerepertory", "sourcerepertoryname")
                    .By(entity.ByTargetRepertory, "targetrepertory", "targetrepertoryname")
                    .By(entity.ByItem, "item", "itemname")
                    .Gather(Sum("quantity"), Sum("amount"), Sum("cost"));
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
        /// The report base filters (posted only when Posting), source and target organization and warehouse, item and PN.
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, string sourceOrganization, string targetOrganization, string sourceRepertory, string targetRepertory, string item, string pn)
        {
            // Header and Period are applied before the transfer-specific conditions, on the same
            // query the method returns through the chain below.
            query.Header(entity, posting).Period(entity, false);
            // Each side of a transfer has its own columns. A source organization value restricts
            // only sourceorganization, and a target warehouse value only targetrepertory. Item
            // uses Under while PN uses Equal.
            return query.Under("sourceorganization", sourceOrganization).Under("targetorganization", targetOrganization)
                .Under("sourcerepertory", sourceRepertory).Under("targetrepertory", targetRepertory).Under("item", item).Equal("pn", pn);
        }
        #endregion
    }
}
