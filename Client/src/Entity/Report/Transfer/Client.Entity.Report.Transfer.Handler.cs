/*
 * Routes report commands for handlers in the Client.Entity.Report.Transfer namespace. The explicit
 * Execute acts only when the context's active handler is declared in this same namespace. It runs
 * registered child handlers first, stops if any returns Cancel, and dispatches to a private method
 * only while Result is None. Every private method clears ActiveHandler, calls Global.Execute, and
 * turns exceptions into an Exception result on the context. Detail and Gather also check an Allow
 * flag on the transfer registry entry, which a field reads at construction.
 */
using System;
using System.Collections.Generic;
using System.Entity;
using System.Entity.Report;
using Infrastructure;

namespace Client.Entity.Report.Transfer
{
    /// <summary>
    /// '调拨'Handler
    /// </summary>
    public sealed class Handler : IHandler
    {
        #region IHandler 实现

        /// <summary>
        /// Stores child handlers. It is null until first read through the interface property, so
        /// Execute skips the loop by default.
        /// </summary>
        List<IHandler> m_IHandlerCollection;
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                // Created lazily; each later read returns the same instance.
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new List<IHandler>();

                return m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            // Returns immediately when nothing has claimed the context, which includes contexts
            // already forwarded by a method below.
            if (context.ActiveHandler == null)
                return context;

            // Any handler type in this namespace may claim the context; contexts from other
            // namespaces pass through.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
                return context;

            if (m_IHandlerCollection != null)
            {
                // Each child sees the same context in insertion order. A Cancel in a returned
                // context ends Execute before dispatch.
                foreach (IHandler handler in m_IHandlerCollection)
                    if (handler.Execute(context).Result == CommandResult.Cancel)
                        return context;
            }

            // A child-set result other than None also prevents dispatch.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.List: context = List(context); break;
                    case CommandType.Search: context = Search(context); break;
                    case CommandType.Create: context = Create(context); break;
                    case CommandType.Load: context = Load(context); break;
                    // Refresh goes to Load.
                    case CommandType.Refresh: context = Load(context); break;
                    case CommandType.Save: context = Save(context); break;
                    // Copy goes to Save.
                    case CommandType.Copy: context = Save(context); break;
                    case CommandType.Delete: context = Delete(context); break;
                    case CommandType.Detail: context = Detail(context); break;
                    case CommandType.Gather: context = Gather(context); break;
                    // Void goes to Move. Commands not listed leave the context as it was.
                    case CommandType.Void: context = Move(context); break;
                }
            }

            return context;
        }

        #endregion

        // 已经定义集中Go登记类
        private Registry.EntityReportWarehouseTransfer _Registry = Global.Registry.Report.Warehouse.Transfer;

        // Delete.
        private Context Delete(Context context)
        {
            try
            {
                context.ActiveHandler = null;  // 避免反复调用.
                // Because ActiveHandler is now null, a context that Global.Execute sends back to
                // this handler stops at Execute's first check.
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                // Failures surface only through Result and Exception on the returned context.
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
                // Serves the Void command, with no permission check.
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
                // bool.Parse requires "True" or "False" (case-insensitive, whitespace trimmed).
                // Other stored text throws FormatException, which is recorded like a denial.
                if (bool.Parse(_Registry.AllowDetail.Value.ToString()) == true)
                {
                    context.ActiveHandler = null;  // 避免反复调用.
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowDetail.Name + "'的权限");
            }
            catch (Exception e)
            {
                // Denials also end here, so the message naming the registry entry reaches the
                // caller through context.Exception.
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
                // Identical rule using AllowGather. When false, Global.Execute is skipped and
                // ActiveHandler is left set.
                if (bool.Parse(_Registry.AllowGather.Value.ToString()) == true)
                {
                    context.ActiveHandler = null;  // 避免反复调用.
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowGather.Name + "'的权限");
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
                // List, Search, Create, Load and Save need no permission; they simply forward.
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
                // Also serves Refresh.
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
                // Also serves Copy. Execute returns the context that Global.Execute produced.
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
