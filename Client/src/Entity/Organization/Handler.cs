/*
 * Checks organization commands against the organization rights in the client registry before they
 * reach Global.Execute. A context is handled only when its ActiveHandler is declared in this
 * namespace. Child handlers run on it first, and a context whose result is still None then goes to
 * one command method. Each method reads one right, and either clears ActiveHandler and forwards
 * the context or raises an error naming the right. The error and any failure of the forward are
 * caught and stored as a Failure result. Save checks the create right or the update right
 * depending on the entity's Dirty value.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using Client.Registry;

namespace Client.Entity.Organization
{
    public class Handler : IHandler
    {
        /// <summary>
        /// The list is made by the interface property on first use. Execute checks the field for
        /// null, so children run only after something has asked for the collection.
        /// </summary>
        List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// The organization entry of the registry, looked up from Global as each handler is
        /// constructed. Every command method except Execute's no-op cases reads a right from it.
        /// </summary>
        EntityBasisOrganization _Registry = Global.Registry.Basis.Organization;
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
            // Returns an unaddressed context unchanged. Because forwarding clears ActiveHandler,
            // this also stops a context that Global.Execute sends back through here from being
            // checked a second time.
            if (context.ActiveHandler == null)
            {
                return context;
            }

            // The comparison uses namespace strings: an ActiveHandler in
            // Client.Entity.Organization matches, while one in Client.Entity.Employee does not and
            // leaves the context untouched.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // Children act on the shared context, and only Incomplete in the returned
                    // context stops this handler. A child that sets any other result still
                    // prevents the switch, because the switch requires None.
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
                    // Nothing is done for these commands; Result stays None on return.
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
                    // New and Create both need AllowCreate.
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
                // The right's Value is turned to text and parsed. Only True or False in any letter
                // case parses. Other text, or a null Value, throws and ends as a Failure, so the
                // command is refused.
                if (bool.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // The text is "no right to" and the quoted right Name, and the exception goes
                    // straight to the catch below.
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                // Also reached when Global.Execute throws. The local context then still points at
                // the caller's object, so the caller sees this Failure and its exception.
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
                // A Dirty value under zero needs AllowCreate, and zero or above needs AllowUpdate.
                // An entity of another type fails the cast, and a null entity fails at Dirty; each
                // is caught as a Failure.
                if (((System.Entity.Organization.General)context.Entity).Dirty < 0)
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
                    // Right is assigned on both branches above, so the message always names the
                    // right that was checked.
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
