/*
 * Enforces registry permission flags on commands for expense chart-of-account entities before
 * passing allowed commands on to Global.Execute. Execute acts only when the context's active
 * handler belongs to this handler's namespace. It first offers the context to any child handlers,
 * and the first one whose result is Succeeded ends the call. Otherwise, when the result is
 * ActivatedHandler, it sends the command to a private method that reads the matching Allow flag
 * from the registry. A false flag, an unreadable flag or any other exception is recorded on the
 * context as a Failed result, not thrown to the caller.
 */
namespace Client.Entity.ChartOfAccount.Expense
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.ServiceModel;

    using System.Entity;
    using Client.Registry;

    using Infrastructure;

    public class Handler : IHandler
    {
        /// <summary>
        /// The registry node is read when the handler is constructed, but each Allow flag's Value
        /// is read again on every command, so permission changes made through that node apply to
        /// later commands.
        /// </summary>
        private EntityBasisExpense _Registry = Global.Registry.Basis.Expense;

        #region 构造函数
        public Handler()
        {
        }

        /// <summary>
        /// The client runs one session, Global.Session, and the handler reaches it through Global
        /// (Registry, Execute), so the session passed here is not kept.
        /// </summary>
        public Handler(Session session)
            : this()
        {
        }
        #endregion

        private List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// The list is created on first access through the interface. Execute reads the backing
        /// field directly, so a handler with no children never allocates it.
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                    m_IHandlerCollection = new List<IHandler>();
                return m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            if (context.ActiveHandler == null)
                return context;
            // The check compares namespaces, not exact types, so any handler type in this
            // namespace counts as a match. A context aimed at another entity's handler is returned
            // unchanged.
            if ((context.ActiveHandler).GetType().Namespace != this.GetType().Namespace)
                return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler ihandler in m_IHandlerCollection)
                {
                    // Each child receives the same context in list order. The first child that
                    // reports Succeeded stops both the loop and this handler's own dispatch.
                    if (ihandler.Execute(context).Result == CommandResult.Succeeded)
                        return context;
                }
            }
            // Dispatch happens only when the result is ActivatedHandler. Any other result,
            // including one set by a child that did not succeed, is returned without a permission
            // check.
            if (context.Result == Infrastructure.CommandResult.ActivatedHandler)
            {
                switch (context.Command)
                {
                    // Open, Copy and Paste are accepted but get no permission check or forwarding
                    // here, so the context comes back as it arrived.
                    case CommandType.Open:
                    case CommandType.Copy:
                    case CommandType.Paste:
                        break;

                    case CommandType.List:
                        context = List(context);
                        break;

                    case CommandType.Search:
                        context = Search(context);
                        break;

                    case CommandType.Create:
                    case CommandType.GetNew:
                        context = Create(context);
                        break;

                    // Export, Read and Load are all checked against the AllowRead flag.
                    case CommandType.Export:
                    case CommandType.Read:
                    case CommandType.Load:
                        context = Load(context);
                        break;

                    case CommandType.Commit:
                    case CommandType.Write:
                    case CommandType.Save:
                        context = Save(context);
                        break;

                    case CommandType.Remove:
                    case CommandType.Delete:
                        context = Delete(context);
                        break;

                    case CommandType.Move:
                        context = Move(context);
                        break;
                }
            }
            return context;
        }

        private Context Delete(Context context)
        {
            try
            {
                // bool.Parse accepts only "True" or "False", ignoring case and surrounding white
                // space. Any other text throws FormatException and a null Value throws
                // NullReferenceException; the catch below turns both into a Failed result, so a
                // missing or malformed flag denies the command.
                bool value = bool.Parse(_Registry.AllowDelete.Value.ToString());
                if (value)
                {
                    // Execute returns at once when ActiveHandler is null. Clearing it first means
                    // this handler will not act on the context again if Global.Execute routes the
                    // context back here.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
            }
            catch (Exception e)
            {
                // Failures are reported only through Result and Exception, so callers must inspect
                // the returned context instead of catching exceptions.
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }

        private Context Move(Context context)
        {
            try
            {
                bool value = bool.Parse(_Registry.AllowMove.Value.ToString());
                if (value)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowMove.Name + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }

        private Context List(Context context)
        {
            try
            {
                bool value = bool.Parse(_Registry.AllowList.Value.ToString());
                if (value)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowList.Name + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }

        private Context Search(Context context)
        {
            try
            {
                bool value = bool.Parse(_Registry.AllowSearch.Value.ToString());
                if (value)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowSearch.Name + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }

        private Context Create(Context context)
        {
            try
            {
                bool value = bool.Parse(_Registry.AllowCreate.Value.ToString());
                if (value)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowCreate.Name + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }

        private Context Load(Context context)
        {
            try
            {
                bool value = bool.Parse(_Registry.AllowRead.Value.ToString());
                if (value)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + _Registry.AllowRead.Name + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }

        private Context Save(Context context)
        {
            try
            {
                bool value;
                string name;
                // The cast throws InvalidCastException if the entity is not an expense General,
                // and that also ends as a Failed result. A negative Dirty is checked against
                // create permission, for example Dirty -1 uses AllowCreate, while 0 or any
                // positive value uses AllowUpdate.
                if (((System.Entity.ChartOfAccount.Expense.General)context.Entity).Dirty < 0)
                {
                    value = bool.Parse(_Registry.AllowCreate.Value.ToString());
                    name = _Registry.AllowCreate.Name;
                }
                else
                {
                    value = bool.Parse(_Registry.AllowUpdate.Value.ToString());
                    name = _Registry.AllowUpdate.Name;
                }
                if (value)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                    throw new Exception("没有'" + name + "'的权限");
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Failed;
                context.Exception = e;
            }
            return context;
        }
    }
}
