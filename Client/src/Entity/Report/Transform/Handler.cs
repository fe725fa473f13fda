/*
 * Handles commands for contexts whose active handler is in Client.Entity.Report.Transform, using
 * the same namespace gate and sub-handler loop as the parent report handler. Browse is routed to
 * Detail and Revise to Gather. Each of these forwards only when the matching flag in the warehouse
 * transform registry section parses as true. The other listed commands forward to Global.Execute
 * without a check. Every forwarding method clears ActiveHandler first and records any exception as
 * a Failure result instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace Client.Entity.Report.Transform
{
    public class Handler : Infrastructure.IHandler
    {
        /// <summary>
        /// Points at the warehouse transform section, whose AllowDetail and AllowGather flags gate
        /// Browse and Revise. It is read once per instance.
        /// </summary>
        private Client.Registry.EntityReportWarehouseTransform _Registry = Global.Registry.Report.Warehouse.Transform;

        /// <summary>
        /// Null until the IHandlerCollection property is first read, so Execute skips the loop
        /// without allocating a list.
        /// </summary>
        private List<Infrastructure.IHandler> m_IHandlerCollection = null;
        List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                {
                    m_IHandlerCollection = new List<Infrastructure.IHandler>();
                }
                return m_IHandlerCollection;
            }
        }

        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // No ActiveHandler means nothing to do. The command methods clear it before
            // Global.Execute, so a context routed back here is not handled twice.
            if (context.ActiveHandler == null)
            {
                return context;
            }
            // Only an exact match with Client.Entity.Report.Transform passes. Contexts meant for
            // the parent report handler or the voucher handler go through unchanged.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (Infrastructure.IHandler element in m_IHandlerCollection)
                {
                    // The first sub-handler reporting Fail ends Execute before any command runs.
                    if (element.Execute(context).Result == Infrastructure.CommandResult.Fail)
                    {
                        return context;
                    }
                }
            }

            // Any Result other than Undefined after the loop skips dispatch.
            if (context.Result == Infrastructure.CommandResult.Undefined)
            {
                switch (context.Command)
                {
                    case Infrastructure.CommandType.List:
                        context = List(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = Search(context);
                        break;
                    case Infrastructure.CommandType.Create:
                        context = Create(context);
                        break;
                    case Infrastructure.CommandType.Read:
                    case Infrastructure.CommandType.Load:
                        context = Load(context);
                        break;
                    case Infrastructure.CommandType.Update:
                    case Infrastructure.CommandType.Save:
                        context = Save(context);
                        break;
                    case Infrastructure.CommandType.Delete:
                        context = Delete(context);
                        break;
                    // Browse and Revise are the only commands checked against a permission here;
                    // the others forward unconditionally.
                    case Infrastructure.CommandType.Browse:
                        context = Detail(context);
                        break;
                    case Infrastructure.CommandType.Revise:
                        context = Gather(context);
                        break;
                    case Infrastructure.CommandType.Move:
                        context = Move(context);
                        break;
                }
            }

            return context;
        }

        private Infrastructure.Context Delete(Infrastructure.Context context)
        {
            try
            {
                // Cleared first so that, during Global.Execute, every handler gated on
                // ActiveHandler passes this context through.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                // Exceptions from Global.Execute are kept on the context rather than rethrown.
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        private Infrastructure.Context Move(Infrastructure.Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        /// <summary>
        /// Forwards Browse only when AllowDetail's value parses as true. Text other than "True" or
        /// "False" (any case, trimmed) throws FormatException and ends as Failure, the same as a
        /// denial.
        /// </summary>
        private Infrastructure.Context Detail(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowDetail.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // Throwing sends the denial through the catch below, so it is reported as
                    // Failure with this exception. Its message carries the entry's Name.
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowDetail.Name));
                }
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        /// <summary>
        /// Same gate as Detail, applied to Revise and keyed on AllowGather.
        /// </summary>
        private Infrastructure.Context Gather(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowGather.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowGather.Name));
                }
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        /// <summary>
        /// List, Search, Create, Load, Save, Delete and Move all forward with no permission check.
        /// </summary>
        private Infrastructure.Context List(Infrastructure.Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        private Infrastructure.Context Search(Infrastructure.Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        private Infrastructure.Context Create(Infrastructure.Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        /// <summary>
        /// Serves both Read and Load.
        /// </summary>
        private Infrastructure.Context Load(Infrastructure.Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        /// <summary>
        /// Serves both Update and Save.
        /// </summary>
        private Infrastructure.Context Save(Infrastructure.Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }
    }
}
