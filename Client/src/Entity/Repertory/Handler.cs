/*
 * Guards warehouse-stock commands with rights read from the warehouse entry of the client
 * registry, then forwards them through Global.Execute. Execute ignores a context unless its
 * ActiveHandler lives in this namespace. It runs any child handlers on the context first and stops
 * if one reports Incomplete. With the result still None, it maps the command to one private
 * method. Each method parses a right as a boolean. If allowed, it clears ActiveHandler and
 * forwards; otherwise it throws an error naming the right. Every exception ends up on the context
 * as a Failure. Save picks the create or update right from the entity's Dirty value.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using Client.Registry;

namespace Client.Entity.Repertory
{
    public class Handler : IHandler
    {
        /// <summary>
        /// Child handlers, made on first request by the interface property. If nothing requests
        /// them, the field stays null and Execute runs no children.
        /// </summary>
        List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// Rights for this handler come from the registry's Warehouse entry. The field initializer
        /// runs for both constructors, before either body.
        /// </summary>
        EntityBasisWarehouse _Registry = Global.Registry.Basis.Warehouse;

        #region 构造函数
        /// <summary>
        /// The constructor keeps no state of its own; the fields above are set by their
        /// initializers.
        /// </summary>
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
            // A context without an active handler passes through unchanged. This also keeps a
            // context that this handler already forwarded, with ActiveHandler cleared, from being
            // handled again if Global.Execute routes it back.
            if (context.ActiveHandler == null)
            {
                return context;
            }

            // Matching is by namespace string, so any ActiveHandler type declared in
            // Client.Entity.Repertory selects this handler, and all others leave the context as it
            // came.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // The children share one context, and the returned context's Result decides
                    // whether to stop. Only Incomplete returns early. Any other result set by a
                    // child still blocks the switch below, which needs None.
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
                    // These commands are not acted on; the context is returned with Result None.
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
                    // Init is treated like New and Create, so it also requires AllowCreate.
                    case CommandType.Init:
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
                // The Value's text must parse as True or False, ignoring letter case and
                // surrounding spaces. Anything else, or a null Value, throws, and the catch
                // records a Failure, so the command does not go through.
                if (bool.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // The message reads "no right to" followed by the quoted right Name, and the
                    // exception exists only to reach the catch below.
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                // Global.Execute throwing also lands here. The context variable then still holds
                // the caller's object, so the Failure and exception are set on it.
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
                // Dirty below zero selects AllowCreate, and any other value selects AllowUpdate.
                // If the entity is not a stock record the cast throws, and a null entity throws on
                // the Dirty read; both become a Failure.
                if (((System.Entity.Repertory.General)context.Entity).Dirty < 0)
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
                    // Right was set on whichever branch ran, so the message names the right
                    // actually checked.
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
