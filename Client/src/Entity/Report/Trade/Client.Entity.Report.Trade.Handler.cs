/*
 * Routes report commands for handlers in the Client.Entity.Report.Trade namespace. Execute serves
 * only contexts claimed by a handler from this namespace. It runs registered child handlers first,
 * any of which can cancel, then dispatches the command to a private method while no result is set.
 * Each method clears ActiveHandler, forwards to Global.Execute, and stores any exception on the
 * context. Detail and Gather choose one of four registry entries held in fields, from the entity's
 * Type ("AP" or "AR") and Flag (false or true), and forward only if that entry's Allow flag is
 * true.
 */
using System;
using System.Collections.Generic;
using System.Entity;
using System.Entity.Report;
using Infrastructure;

namespace Client.Entity.Report.Trade
{
    /// <summary>
    /// '商业票据'Handler
    /// </summary>
    public class Handler : IHandler
    {
        #region IHandler 实现

        /// <summary>
        /// Child handler list. It stays null until the interface property is read, and Execute does
        /// not create it.
        /// </summary>
        List<IHandler> m_IHandlerCollection;
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                // Built on first access; later reads return the same list.
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new List<IHandler>();

                return m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            // An unclaimed context, or one already forwarded by a method below, is returned
            // untouched.
            if (context.ActiveHandler == null)
                return context;

            // Contexts claimed by handler types outside this namespace are not handled here.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
                return context;

            if (m_IHandlerCollection != null)
            {
                // Children run in order on the shared context. A returned Cancel result stops
                // Execute before dispatch.
                foreach (IHandler handler in m_IHandlerCollection)
                    if (handler.Execute(context).Result == CommandResult.Cancel)
                        return context;
            }

            // Dispatch happens only while Result is still None, so children can pre-empt the
            // command by setting any other result.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.List: context = List(context); break;
                    case CommandType.Search: context = Search(context); break;
                    case CommandType.Create: context = Create(context); break;
                    case CommandType.Load: context = Load(context); break;
                    // Refresh reuses Load.
                    case CommandType.Refresh: context = Load(context); break;
                    case CommandType.Save: context = Save(context); break;
                    // Copy reuses Save.
                    case CommandType.Copy: context = Save(context); break;
                    case CommandType.Delete: context = Delete(context); break;
                    case CommandType.Detail: context = Detail(context); break;
                    case CommandType.Gather: context = Gather(context); break;
                    // Void maps to Move. Commands missing from the switch leave the context
                    // untouched.
                    case CommandType.Void: context = Move(context); break;
                }
            }

            return context;
        }

        #endregion

        // 已经定义集中Go登记类
        private Registry.EntityReportPurchaseDoc _Purchase = Global.Registry.Report.Purchase.Doc;
        /// <summary>
        /// The four entries are read at construction. Type picks purchase ("AP") or sale ("AR"),
        /// and Flag picks the plain doc (false) or the return (true).
        /// </summary>
        private Registry.EntityReportPurchaseReturn _PurchaseReturn = Global.Registry.Report.Purchase.Return;
        private Registry.EntityReportSaleDoc _Sale = Global.Registry.Report.Sale.Doc;
        private Registry.EntityReportSaleReturn _SaleReturn = Global.Registry.Report.Sale.Return;

        // Delete.
        private Context Delete(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                // With ActiveHandler cleared, a context that Global.Execute routes back to this
                // handler stops at Execute's first check.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                // The exception is kept on the context instead of propagating to the caller.
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Move.
        private Context Move(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                // Void arrives here, with no permission check.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Detail.
        private Context Detail(Context context)
        {
            try
            {
                // If no branch matches, for example Type "ap" or an empty Type, bAllow stays false
                // and the thrown message quotes an empty name.
                string strName = string.Empty; bool bAllow = false;

                // The entity must be a trade Detail. Otherwise the cast throws
                // InvalidCastException, and the catch records it.
                System.Entity.Report.Trade.Detail detail = ((System.Entity.Report.Trade.Detail)context.Entity);
                
                // Worked cases: Type "AP", Flag false reads _Purchase; "AP", true reads
                // _PurchaseReturn; "AR", false reads _Sale; "AR", true reads _SaleReturn.
                // Comparisons are exact and case-sensitive.
                if (detail.Type == "AP" && detail.Flag == false)
                {
                    // bool.Parse accepts only "True" or "False" (any case); any other stored value
                    // throws FormatException into the catch.
                    bAllow = bool.Parse(_Purchase.AllowDetail.Value.ToString());
                    strName = _Purchase.AllowDetail.Name;
                }
                else if (detail.Type == "AP" && detail.Flag == true)
                {
                    bAllow = bool.Parse(_PurchaseReturn.AllowDetail.Value.ToString());
                    strName = _PurchaseReturn.AllowDetail.Name;
                }
                else if (detail.Type == "AR" && detail.Flag == false)
                {
                    bAllow = bool.Parse(_Sale.AllowDetail.Value.ToString());
                    strName = _Sale.AllowDetail.Name;
                }
                else if (detail.Type == "AR" && detail.Flag == true)
                {
                    bAllow = bool.Parse(_SaleReturn.AllowDetail.Value.ToString());
                    strName = _SaleReturn.AllowDetail.Name;
                }

                // Forwarding happens only after a granted check. A denial throws before
                // ActiveHandler is cleared.
                if (bAllow == true)
                {
                    context.ActiveHandler = null;  // 避免反复调用.
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + strName + "'的权限");
            }
            catch (Exception e)
            {
                // Cast errors, parse errors and denials all become an Exception result here.
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Gather.
        private Context Gather(Context context)
        {
            try
            {
                string strName = string.Empty; bool bAllow = false;

                // Same cast rule, but for the trade Gather entity.
                System.Entity.Report.Trade.Gather gather = ((System.Entity.Report.Trade.Gather)context.Entity);

                // Same four-way selection as Detail, reading AllowGather on each entry.
                if (gather.Type == "AP" && gather.Flag == false)
                {
                    bAllow = bool.Parse(_Purchase.AllowGather.Value.ToString());
                    strName = _Purchase.AllowGather.Name;
                }
                else if (gather.Type == "AP" && gather.Flag == true)
                {
                    bAllow = bool.Parse(_PurchaseReturn.AllowGather.Value.ToString());
                    strName = _PurchaseReturn.AllowGather.Name;
                }
                else if (gather.Type == "AR" && gather.Flag == false)
                {
                    bAllow = bool.Parse(_Sale.AllowGather.Value.ToString());
                    strName = _Sale.AllowGather.Name;
                }
                else if (gather.Type == "AR" && gather.Flag == true)
                {
                    bAllow = bool.Parse(_SaleReturn.AllowGather.Value.ToString());
                    strName = _SaleReturn.AllowGather.Name;
                }

                // A false flag skips Global.Execute and leaves ActiveHandler set.
                if (bAllow == true)
                {
                    context.ActiveHandler = null;  // 避免反复调用.
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + strName + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // List.
        private Context List(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                // List, Search, Create, Load and Save forward with no permission check.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Search.
        private Context Search(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Create.
        private Context Create(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Load.
        private Context Load(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                // Also used for Refresh.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }

        // Save.
        private Context Save(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                // Also used for Copy. The returned context replaces the caller's reference.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Exception;
                context.Exception = e;
            }

            return context;
        }
    }
}
