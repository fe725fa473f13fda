/*
 * Handles commands for contexts whose active handler is in Client.Entity.Report.Voucher, following
 * the same gate, sub-handler loop and dispatch as the transform handler. Browse goes to Detail and
 * Revise to Gather, and both are gated by flags in the finance voucher registry section. The
 * remaining listed commands reach Global.Execute without a check. Every forwarding method clears
 * ActiveHandler first and converts any exception, including a denial, into a Failure result on the
 * context.
 */
using System;
using System.Collections.Generic;

namespace Client.Entity.Report.Voucher
{
    /// <summary>
    /// Sealed, so the dispatch below cannot be overridden.
    /// </summary>
    public sealed class Handler : Infrastructure.IHandler
    {
        /// <summary>
        /// The finance voucher section, read once per instance. Its AllowDetail and AllowGather
        /// values are read again on each Browse or Revise.
        /// </summary>
        private Client.Registry.EntityReportFinanceVoucher _Registry = Global.Registry.Report.Finance.Voucher;

        /// <summary>
        /// Created lazily by the property below; Execute tests the field, so it never allocates the
        /// list itself.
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
            // A cleared ActiveHandler, as left by the command methods before forwarding, makes
            // this handler pass the context through.
            if (context.ActiveHandler == null)
            {
                return context;
            }
            // The comparison is exact, so Client.Entity.Report or Client.Entity.Report.Transform
            // handlers do not match this namespace.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (Infrastructure.IHandler element in m_IHandlerCollection)
                {
                    // Stops at the first sub-handler whose returned context reports Fail, leaving
                    // the command undispatched.
                    if (element.Execute(context).Result == Infrastructure.CommandResult.Fail)
                    {
                        return context;
                    }
                }
            }

            // Only a context whose Result is still Undefined after the sub-handlers reaches the
            // switch.
            if (context.Result == Infrastructure.CommandResult.Undefined)
            {
                // Read and Load share Load, and Update and Save share Save. Commands not listed,
                // such as Cross, come back unchanged.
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
                // Cleared before forwarding so any handler using this gate ignores the context
                // while Global.Execute runs.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception error)
            {
                // The caller finds the failure on the context; nothing is rethrown.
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
        /// Runs Browse only when AllowDetail parses as true. A value Boolean.Parse rejects throws
        /// FormatException, which is caught and reported as Failure like a denial.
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
                    // The thrown denial is caught a few lines below and stored on the context. Its
                    // message includes the entry's Name.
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
        /// Same pattern as Detail for Revise, keyed on AllowGather.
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
        /// The rest of the commands forward with no permission check.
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
        /// Reached for both Read and Load.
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
        /// Reached for both Update and Save.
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
