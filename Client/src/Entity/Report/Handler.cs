/*
 * Gates and forwards report commands for contexts whose active handler is in this class's
 * namespace, Client.Entity.Report. Execute first lets any registered sub-handlers run in order,
 * then, while the result is still Undefined, dispatches on context.Command to a private method.
 * The plain commands (List, Search, Create, Load, Save, Delete, Move) go straight to
 * Global.Execute. Cross commands are routed by context.Tag to report methods that first read a
 * Boolean flag from the warehouse or finance part of the report registry. Every forwarding method
 * clears ActiveHandler before calling Global.Execute and turns any exception into a Failure result
 * stored on the context.
 */
using System;
using System.Collections.Generic;

namespace Client.Entity.Report
{
    public class Handler : Infrastructure.IHandler
    {
        /// <summary>
        /// Read once when the handler is constructed, so each instance keeps the registry object it
        /// saw then. The individual flag values are still read on every call.
        /// </summary>
        private Client.Registry.EntityReport _Registry = Global.Registry.Report;

        /// <summary>
        /// Stays null until the IHandlerCollection property is first read. Execute checks this
        /// field directly, so a handler with no registered sub-handlers skips the loop without
        /// allocating a list.
        /// </summary>
        private List<Infrastructure.IHandler> m_IHandlerCollection = null;
        /// <summary>
        /// Explicit interface property: sub-handlers are added through an Infrastructure.IHandler
        /// reference, and the list is created on its first read.
        /// </summary>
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

        /// <summary>
        /// Runs the gate, the sub-handler loop and the command dispatch in that order. It returns
        /// either the input context or the one produced by a command method.
        /// </summary>
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            // Contexts with no ActiveHandler pass through untouched. The command methods below
            // clear ActiveHandler before Global.Execute, so a context routed back through here is
            // not handled a second time.
            if (context.ActiveHandler == null)
            {
                return context;
            }
            // The namespace comparison is exact. An active handler from
            // Client.Entity.Report.Transform or Client.Entity.Report.Voucher does not equal
            // Client.Entity.Report, so this handler ignores those contexts.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                // Sub-handlers run in list order. The first whose returned context reports Fail
                // ends Execute before any command is dispatched.
                foreach (Infrastructure.IHandler element in m_IHandlerCollection)
                {
                    if (element.Execute(context).Result == Infrastructure.CommandResult.Fail)
                    {
                        return context;
                    }
                }
            }

            // Dispatch happens only while Result is still Undefined. A context whose result has
            // already been set skips the switch and is returned as is.
            if (context.Result == Infrastructure.CommandResult.Undefined)
            {
                // Read and Load share Load, and Update and Save share Save. A command not listed
                // here leaves the context unchanged, with Result still Undefined.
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
                    case Infrastructure.CommandType.Move:
                        context = Move(context);
                        break;
                    case Infrastructure.CommandType.Cross:
                        // Tag selects the report and must be non-null, because ToString is called
                        // outside any try. Matching is case-sensitive. These cases return the
                        // method's context directly, which has the same effect as assigning it and
                        // breaking.
                        switch (context.Tag.ToString())
                        {
                            case "ReportInventory":
                                return ReportInventory(context);
                            case "ReportInventoryCache":
                                return ReportInventoryCache(context);
                            case "ReportInventoryQueue":
                                return ReportInventoryQueue(context);
                            case "ReportIC":
                                return ReportIC(context);
                            case "ReportICGather":
                                return ReportICGather(context);
                            case "ReportCA":
                                return ReportCA(context);
                            case "ReportCAGather":
                                return ReportCAGather(context);
                            case "ReportJL":
                                return ReportJL(context);
                            case "ReportJLGather":
                                return ReportJLGather(context);
                        }
                        // An unrecognized Tag ends up here. The context comes back unchanged, with
                        // no permission check and nothing forwarded.
                        break;
                }
            }

            return context;
        }

        /// <summary>
        /// Forwards only when the warehouse AllowInventory value parses as true. Boolean.Parse
        /// accepts "True" or "False" in any case, with surrounding whitespace. Any other text
        /// throws FormatException, which the catch turns into Failure just like a denial.
        /// </summary>
        private Infrastructure.Context ReportInventory(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Warehouse.AllowInventory.Value.ToString()))
                {
                    // Cleared before forwarding, so if Global.Execute passes the context back
                    // through the handlers, each one gated on ActiveHandler returns it untouched.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // The denial is thrown so that it goes through the same catch as parse and
                    // execution errors. The message carries the registry entry's Name.
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Warehouse.AllowInventory.Name));
                }
            }
            catch (Exception error)
            {
                // No exception leaves this method: the caller finds Failure and the stored
                // exception instead of a throw.
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }

        /// <summary>
        /// Same gate as ReportInventory, keyed on the warehouse AllowInventoryCache entry.
        /// </summary>
        private Infrastructure.Context ReportInventoryCache(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Warehouse.AllowInventoryCache.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Warehouse.AllowInventoryCache.Name));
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
        /// Same gate as ReportInventory, keyed on the warehouse AllowInventoryQueue entry.
        /// </summary>
        private Infrastructure.Context ReportInventoryQueue(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Warehouse.AllowInventoryQueue.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Warehouse.AllowInventoryQueue.Name));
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
        /// Same gate as ReportInventory, keyed on the warehouse AllowIC entry.
        /// </summary>
        private Infrastructure.Context ReportIC(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Warehouse.AllowIC.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Warehouse.AllowIC.Name));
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
        /// Same gate as ReportInventory, keyed on the warehouse AllowICGather entry.
        /// </summary>
        private Infrastructure.Context ReportICGather(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Warehouse.AllowICGather.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Warehouse.AllowICGather.Name));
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
        /// Chooses the finance detail flag from the "Type" entry of context.Parameter, which must
        /// be a List&lt;KeyValuePair&lt;string, object&gt;&gt;. "AR" and "RP" both use
        /// AllowARDetail, while "AP", "AFC" and "PTS" each use their own entry.
        /// </summary>
        private Infrastructure.Context ReportCA(Infrastructure.Context context)
        {
            try
            {
                string name = String.Empty;
                bool allow = false;
                // If no "Type" key exists, Find returns a default pair whose null Value makes
                // ToString throw. A Parameter of any other type makes the as-cast null and also
                // throws. Both cases end in the catch as Failure.
                string type = (context.Parameter as List<KeyValuePair<string, object>>).Find(i => i.Key == "Type").Value.ToString();
                // Matching is case-sensitive. For example, Type "rp" matches no case, so allow
                // stays false and name stays String.Empty, and the call fails with no entry name
                // in its message.
                switch (type)
                {
                    case "AR":
                    case "RP":
                        allow = Boolean.Parse(_Registry.Finance.AllowARDetail.Value.ToString());
                        name = _Registry.Finance.AllowARDetail.Name;
                        break;
                    case "AP":
                        allow = Boolean.Parse(_Registry.Finance.AllowAPDetail.Value.ToString());
                        name = _Registry.Finance.AllowAPDetail.Name;
                        break;
                    case "AFC":
                        allow = Boolean.Parse(_Registry.Finance.AllowAFCDetail.Value.ToString());
                        name = _Registry.Finance.AllowAFCDetail.Name;
                        break;
                    case "PTS":
                        allow = Boolean.Parse(_Registry.Finance.AllowPTSDetail.Value.ToString());
                        name = _Registry.Finance.AllowPTSDetail.Name;
                        break;
                }

                if (allow)
                {
                    context.ActiveHandler = null;
                    // Only the single flag chosen by the switch decides; a true value for any
                    // other Type's flag has no effect.
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", name));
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
        /// Handles "Type" the same way as ReportCA, but checks the Gather flags: AllowARGather for
        /// "AR" and "RP", otherwise AllowAPGather, AllowAFCGather or AllowPTSGather.
        /// </summary>
        private Infrastructure.Context ReportCAGather(Infrastructure.Context context)
        {
            try
            {
                string name = String.Empty;
                bool allow = false;
                // A missing "Type" key or a wrong Parameter type throws here just as in ReportCA,
                // and the call ends as Failure.
                string type = (context.Parameter as List<KeyValuePair<string, object>>).Find(i => i.Key == "Type").Value.ToString();
                switch (type)
                {
                    case "AR":
                    case "RP":
                        allow = Boolean.Parse(_Registry.Finance.AllowARGather.Value.ToString());
                        name = _Registry.Finance.AllowARGather.Name;
                        break;
                    case "AP":
                        allow = Boolean.Parse(_Registry.Finance.AllowAPGather.Value.ToString());
                        name = _Registry.Finance.AllowAPGather.Name;
                        break;
                    case "AFC":
                        allow = Boolean.Parse(_Registry.Finance.AllowAFCGather.Value.ToString());
                        name = _Registry.Finance.AllowAFCGather.Name;
                        break;
                    case "PTS":
                        allow = Boolean.Parse(_Registry.Finance.AllowPTSGather.Value.ToString());
                        name = _Registry.Finance.AllowPTSGather.Name;
                        break;
                }

                if (allow)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", name));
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
        /// Same gate as ReportInventory, but reads the finance AllowJL entry.
        /// </summary>
        private Infrastructure.Context ReportJL(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Finance.AllowJL.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Finance.AllowJL.Name));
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
        /// Same gate as ReportInventory, but reads the finance AllowJLGather entry.
        /// </summary>
        private Infrastructure.Context ReportJLGather(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.Finance.AllowJLGather.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.Finance.AllowJLGather.Name));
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
        /// Unlike the Cross reports, the plain commands forward without any permission check. All
        /// this method adds is clearing ActiveHandler and capturing exceptions as Failure.
        /// </summary>
        private Infrastructure.Context Delete(Infrastructure.Context context)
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
        /// Same unchecked forwarding as Delete.
        /// </summary>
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
        /// Serves both Read and Load, with no permission check.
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
        /// Serves both Update and Save. Unlike the schedule handler's Save, it forwards without
        /// checking any flag.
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
