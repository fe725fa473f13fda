/*
 * Checks each employee command against a right from the client registry before passing it on
 * through Global.Execute. Execute takes a context only when its ActiveHandler belongs to this
 * namespace. Any child handlers run first, and if the result is still unset, the command goes to
 * one private method. Each method parses one right as a boolean. If it holds, the method clears
 * ActiveHandler and forwards the context; if not, it throws a message naming the right. Every
 * exception, including one from the forward, is stored on the context as a Failure rather than
 * escaping. Save chooses between the create and update rights by the entity's Dirty value.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using Client.Registry;

namespace Client.Entity.Employee
{
    public class Handler : IHandler
    {
        /// <summary>
        /// Child handlers, created on first use by the interface property. Execute reads the field
        /// itself, so while nothing has asked for the collection it stays null and no child runs.
        /// </summary>
        List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// The employee entry of the registry, fetched when the handler is constructed. The command
        /// methods read one right's Value and Name from it on every call.
        /// </summary>
        EntityBasisEmployee _Registry = Global.Registry.Basis.Employee;
        List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                {
                    m_IHandlerCollection = new List<IHandler>();
                }
                return m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            // A context with no active handler is handed back unchanged. Each forwarding method
            // clears ActiveHandler first, so a context that Global.Execute routes back here passes
            // through without being checked and forwarded a second time.
            if (context.ActiveHandler == null)
            {
                return context;
            }

            // Handlers are matched by namespace, not by exact type. Any ActiveHandler declared in
            // Client.Entity.Employee selects this class, while one from Client.Entity.Mall leaves
            // the context as it came.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // Every child gets the same context, but only the returned context's Result is
                    // inspected. Incomplete ends handling before this handler acts. A child that
                    // sets Success or Failure lets the loop go on, and the None check below then
                    // skips the switch.
                    if (iHandler.Execute(context).Result == CommandResult.Incomplete)
                    {
                        return context;
                    }
                }
            }

            // Only a context whose result is still unset is handled here.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    // These commands take no action here, and the context returns with Result
                    // still None.
                    case CommandType.Undeleted:
                    case CommandType.Modified:
                    case CommandType.HasChild:
                    case CommandType.HasParent:
                    case CommandType.IsSameParent:
                        break;
                    case CommandType.List:
                        context = List(context);
                        break;
                    case CommandType.Search:
                        context = Search(context);
                        break;
                    case CommandType.New:
                    case CommandType.Create:
                        context = Create(context);
                        break;
                    case CommandType.Load:
                    case CommandType.LoadChild:
                        context = Load(context);
                        break;
                    case CommandType.Insert:
                    case CommandType.Save:
                        context = Save(context);
                        break;
                    case CommandType.Delete:
                        context = Delete(context);
                        break;
                    case CommandType.Move:
                        context = Move(context);
                        break;
                    default:
                        break;
                }
            }
            return context;
        }
        Context Delete(Context context)
        {
            try
            {
                // bool.Parse accepts only True or False, in any letter case and with surrounding
                // spaces. Other text throws, and so does a null Value once ToString is called on
                // it. The catch turns either case into a Failure, so a malformed right denies the
                // command.
                if (bool.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // The message reads "no right to" followed by the quoted right Name. It is
                    // thrown only so that the catch below records it on the context.
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                // If Global.Execute throws, context still refers to the object passed in, so the
                // failure is written onto the caller's own context.
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Move(Context context)
        {
            try
            {
                if (bool.Parse(_Registry.AllowMove.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + _Registry.AllowMove.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context List(Context context)
        {
            try
            {
                if (bool.Parse(_Registry.AllowList.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + _Registry.AllowList.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Search(Context context)
        {
            try
            {
                if (bool.Parse(_Registry.AllowSearch.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + _Registry.AllowSearch.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Create(Context context)
        {
            try
            {
                if (bool.Parse(_Registry.AllowCreate.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + _Registry.AllowCreate.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Load(Context context)
        {
            try
            {
                if (bool.Parse(_Registry.AllowRead.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + _Registry.AllowRead.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Save(Context context)
        {
            try
            {
                bool allow = false;
                string right;
                // A Dirty value below zero selects AllowCreate and any other value selects
                // AllowUpdate, so Insert and Save can need either right. A non-employee entity
                // makes the cast throw, and a null entity throws at the Dirty read; both end as
                // Failure.
                if (((System.Entity.Employee.General)context.Entity).Dirty < 0)
                {
                    allow = bool.Parse(_Registry.AllowCreate.Value.ToString());
                    right = _Registry.AllowCreate.Name;
                }
                else
                {
                    allow = bool.Parse(_Registry.AllowUpdate.Value.ToString());
                    right = _Registry.AllowUpdate.Name;
                }
                if (allow)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + right + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
    }
}
