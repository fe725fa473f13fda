/*
 * Handles user commands, including login, logout and password change, and forwards them through
 * Global.Execute. Execute takes a context only when its ActiveHandler is declared in this
 * namespace. Child handlers run first and may stop it with Incomplete. A context still at None is
 * then routed by command. Login, Logout and ChangePassword forward without any right check. Login
 * first rebuilds User and Entity as one user object. The other commands each parse a right from
 * the registry's user entry and refuse with a message naming that right. In Save, the admin user
 * may proceed without it. Every exception, including one from the forward, is stored on the
 * context as a Failure.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.Entity.User;
using Client.Registry;

namespace Client.Entity.User
{
    public class Handler : IHandler
    {
        /// <summary>
        /// Created on first request through the interface property. While it is null, Execute runs
        /// no child handlers.
        /// </summary>
        List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// The user entry of the registry, fetched as the handler is constructed. Every
        /// right-checked method reads Value and Name from it.
        /// </summary>
        EntityBasisUser _Registry = Global.Registry.Basis.User;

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
            // A context with no active handler is returned unchanged. Since every method clears
            // ActiveHandler before forwarding, a context that Global.Execute routes back here is
            // not handled twice.
            if (context.ActiveHandler == null)
            {
                return context;
            }

            // Matching is by namespace: an ActiveHandler declared in Client.Entity.User selects
            // this handler, and any other namespace leaves the context untouched.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // Children all see the same context, and an Incomplete result from one stops
                    // everything here. A Success or Failure set by a child keeps the switch from
                    // running, because it requires None.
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
                    // These commands take no action, and Result stays None.
                    case CommandType.Undeleted:
                    case CommandType.Modified:
                    case CommandType.HasChild:
                    case CommandType.HasParent:
                    case CommandType.IsSameParent:
                        break;
                    // Login needs no registry right; the forward alone decides the result.
                    case CommandType.Login:
                        context = Login(context);
                        break;
                    case CommandType.List:
                        context = List(context);
                        break;
                    case CommandType.Logout:
                        context = Logout(context);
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
                    // Password change is forwarded without a registry right.
                    case CommandType.ChangePassword:
                        context = ChangePassword(context);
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
        Context Login(Context context)
        {
            try
            {
                // The incoming context carries the login name in User and the password in Entity,
                // and both are read through ToString. A null User or Entity throws here and ends
                // as a Failure.
                System.Entity.User.General user = new System.Entity.User.General();
                user.UserName = context.User.ToString();
                user.Password = context.Entity.ToString();

                // Both slots are replaced by the same new user object, so whatever Global.Execute
                // runs sees a typed user in User as well as in Entity.
                context.User = user;
                context.Entity = user;

                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }
        Context Logout(Context context)
        {
            try
            {
                // Logout needs no right; the context is forwarded as it came, apart from the
                // cleared ActiveHandler.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }
        Context Delete(Context context)
        {
            try
            {
                // Value is read as text and parsed. Only True or False, in any letter case,
                // passes. Other text, or a null Value, throws and is caught as a Failure, which
                // refuses the command.
                if (bool.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // The message reads "no right to" followed by the quoted right Name, and is
                    // thrown only to reach the catch below.
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                // If Global.Execute throws, context still points at the caller's object, so this
                // Failure and its exception reach the caller.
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
                // The cast throws for an entity that is not a user, and a null entity throws at
                // the Name read; both end as a Failure. Name is set on this same object, so a save
                // that is then refused or fails still leaves Name filled in.
                System.Entity.User.General entity = (System.Entity.User.General)context.Entity;
                // A user without a name of its own (the editor asks for one, as admin's
                // 系统管理员) is named by its login, before the right is checked.
                if (string.IsNullOrEmpty(entity.Name)) entity.Name = entity.UserName;
                string right;
                // Dirty below zero needs AllowCreate, and any other value needs AllowUpdate.
                if (entity.Dirty < 0)
                {
                    allow = bool.Parse(_Registry.AllowCreate.Value.ToString());
                    right = _Registry.AllowCreate.Name;
                }
                else
                {
                    allow = bool.Parse(_Registry.AllowUpdate.Value.ToString());
                    right = _Registry.AllowUpdate.Name;
                }
                // The admin check compares IDs after ToUpper, so IDs that differ only in letter
                // case match. Because of the short-circuit, User.ID is read only when the right is
                // denied. A null User or ID then throws and is caught as a Failure.
                if (allow || context.User.ID.ToUpper() == System.Entity.User.General.ADMIN.ToUpper())
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // Right holds whichever right was checked above, so a refused admin-less save
                    // names the create or the update right as appropriate.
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
        Context ChangePassword(Context context)
        {
            try
            {
                // No registry right is checked here; any refusal has to come from the forward, and
                // its exception is stored below.
                context.ActiveHandler = null;
                context = Global.Execute(context);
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
