/*
 * Builds the purchase and sales report from the trade report view. Execute only acts on Detail or
 * Gather entities. It gives child handlers the first chance to claim the context, then dispatches
 * the Detail and Gather commands to OnDetail and OnGather. Both pass the same ten entity values
 * through Filter before listing rows or grouping and summing. For equal settings, the totals and
 * the listed lines therefore come from the same filtered set. Results land in context.Data.
 * Exceptions are recorded on the context as Failure, and the connection is handed to
 * CloseConnection either way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Infrastructure;
using CommandType = Infrastructure.CommandType;

namespace System.Entity.Report.Trade
{
    /// <summary>
    /// 进货/销售报表: Detail (Trade.Detail) lists the purchase and sales lines (Type AP/AR, Flag = returns) of [system.entity.report].[trade] that pass the filters,
    /// Gather (Trade.Gather) sums them per the chosen groups (one row of totals when none is chosen). The rows are
    /// a DataTable in context.Data.
    /// </summary>
    public class Handler : System.Entity.Report.Handler, IHandler
    {
        /// <summary>
        /// Child handlers, allocated on first access through the IHandlerCollection getter. Execute
        /// checks the field directly so an empty chain costs no allocation.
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
                    // The first child returning a context whose Result is not None ends
                    // processing. The context given to Execute is returned and this handler runs
                    // no query.
                    if (handler.Execute(context).Result != CommandResult.None) return context;
                }
            }

            // A Result set before entry also suppresses the query. Commands other than Detail and
            // Gather do nothing.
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
                // The cast is inside the try, so a mismatched entity and command produce Failure
                // with the cast exception instead of escaping Execute.
                Detail entity = (Detail)context.Entity;
                context.Data = Filter(new Query(connection, "[system.entity.report].[trade] a"), entity, entity.Posting, entity.Type, entity.Flag, entity.Company, entity.Repertory, entity.Item, entity.PN, entity.TaxCode, entity.Invoiced, entity.ByWriteOffDate)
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
                // Runs after either outcome. If OpenConnection threw, it receives null.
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
                // Grouping flags are applied in the order organization, employee, auditor,
                // company, warehouse, item. Six columns are summed per group: quantity, total,
                // tax, discount, amount and cost.
                context.Data = Filter(new Query(connection, "[system.entity.report].[trade] a"), entity, entity.Posting, entity.Type, entity.Flag, entity.Company, entity.Repertory, entity.Item, entity.PN, entity.TaxCode, entity.Invoiced, entity.ByWriteOffDate)
                    .By(entity.ByOrganization, "organization", "organizationname")
                    .By(entity.ByEmployee, "employee", "employeename")
                    .By(entity.ByAuditor, "auditor", "auditorname")
                    .By(entity.ByCompany, "company", "companyname")
                    .By(entity.ByRepertory, "repertory", "repertoryname")
                    .By(entity.ByItem, "item", "itemname")
                    .Gather(Sum("quantity"), Sum("total"), Sum("tax"), Sum("discount"), Sum("amount"), Sum("cost"));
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
        /// The report base filters (posted only when Posting; the period on the write-off date when ByWriteOffDate), Type (AP/AR),
        /// Flag (returns or deliveries), company, warehouse, item, PN, TaxCode and Invoiced (0 = not, 1 = invoiced; -1 = any).
        /// </summary>
        private static Query Filter(Query query, General entity, bool posting, string type, bool flag, string company, string repertory, string item, string pn, int taxcode, int invoiced, bool byWriteOffDate)
        {
            // ByWriteOffDate picks the column that Period compares with the entity's period. When
            // true, lines are selected by writeoffdate; when false, by the line datetime.
            query.Header(entity, posting).Period(entity, false, byWriteOffDate ? "writeoffdate" : "datetime");
            // Type and PN go through Equal; company, warehouse and item go through Under. These
            // calls, and the Add calls below, act on the same query object that the method returns
            // at the end.
            query.Equal("type", type).Under("company", company).Under("repertory", repertory).Under("item", item).Equal("pn", pn);
            // The flag clause is added unconditionally, so one report never mixes lines with flag
            // set and lines without it. Flag false selects only the lines whose flag bit is 0.
            query.Add(" and a.[flag]=@flag", "@flag", SqlDbType.Bit, flag);
            // A negative TaxCode means no tax-code filter. Zero or above selects that exact code;
            // for example, 0 keeps only lines with taxcode 0.
            if (taxcode >= 0) query.Add(" and a.[taxcode]=@taxcode", "@taxcode", SqlDbType.Int, taxcode);
            // Invoiced is three-way. A value of 0 keeps lines with invoiced equal to 0. Any
            // positive value, such as 1 or 5, keeps lines with invoiced not 0. Any negative value,
            // such as -1, adds no clause.
            if (invoiced == 0) query.Add(" and a.[invoiced]=0");
            if (invoiced > 0) query.Add(" and a.[invoiced]<>0");
            return query;
        }
        #endregion
    }
}
