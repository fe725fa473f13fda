/*
 * Gates schedule commands behind per-operation flags from the OA schedule registry. Execute
 * applies the same namespace gate and sub-handler loop as the report handlers. It then maps Create
 * and Construct to Create, Read and Load to Load (checked against AllowRead), and Update and Save
 * to Save. Save chooses between the create and update flag based on the entity's Dirty value.
 * Every command method forwards to Global.Execute only after its flag parses as true, clearing
 * ActiveHandler first, and turns denials and errors into a Failure result on the context.
 */
using System;
using System.Collections.Generic;
using System.Entity;

namespace Client.Entity.Schedule
{
    public class Handler : Infrastructure.IHandler
    {
        /// <summary>
        /// Read once per instance from Global.Registry. Each command method reads its Allow value
        /// from it at call time.
        /// </summary>
        private Client.Registry.OA.Schedule _Registry = Global.Registry.OA.Schedule;

        #region 构造函数
        /// <summary>
        /// Nothing to set up: the registry field initializer has already run before this body.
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

        /// <summary>
        /// Stays null until the IHandlerCollection property is read, so Execute's loop is skipped
        /// when no sub-handlers were registered.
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
            // The command methods clear ActiveHandler before forwarding, so a context that comes
            // back here is passed through rather than handled twice.
            if (context.ActiveHandler == null)
            {
                return context;
            }
            // Only an active handler in exactly Client.Entity.Schedule lets this handler act.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (Infrastructure.IHandler element in m_IHandlerCollection)
                {
                    // The first sub-handler whose returned context reports Fail ends Execute
                    // without running a command.
                    if (element.Execute(context).Result == Infrastructure.CommandResult.Fail)
                    {
                        return context;
                    }
                }
            }

            // A Result already set by the sub-handlers skips the permission checks and dispatch
            // entirely.
            if (context.Result == Infrastructure.CommandResult.Undefined)
            {
                // Commands not listed here, such as Browse, Revise or Cross, leave the context
                // unchanged with Result Undefined.
                switch (context.Command)
                {
                    case Infrastructure.CommandType.Delete:
                        context = Delete(context);
                        break;
                    case Infrastructure.CommandType.Move:
                        context = Move(context);
                        break;
                    case Infrastructure.CommandType.List:
                        context = List(context);
                        break;
                    case Infrastructure.CommandType.Search:
                        context = Search(context);
                        break;
                    // Construct is gated by the same AllowCreate flag as Create.
                    case Infrastructure.CommandType.Create:
                    case Infrastructure.CommandType.Construct:
                        context = Create(context);
                        break;
                    // Read and Load both need AllowRead; no separate flag is checked for Load.
                    case Infrastructure.CommandType.Read:
                    case Infrastructure.CommandType.Load:
                        context = Load(context);
                        break;
                    case Infrastructure.CommandType.Update:
                    case Infrastructure.CommandType.Save:
                        context = Save(context);
                        break;
                }
            }

            return context;
        }

        /// <summary>
        /// Every schedule command is gated. Delete forwards only when AllowDelete parses as true,
        /// and unparsable text ends as Failure just like a denial.
        /// </summary>
        private Infrastructure.Context Delete(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    // Cleared before forwarding so handlers gated on ActiveHandler ignore the
                    // context during Global.Execute.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // Thrown so the denial is recorded through the catch below; the message names
                    // the registry entry.
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowDelete.Name));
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
        /// Same gate as Delete, keyed on AllowMove.
        /// </summary>
        private Infrastructure.Context Move(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowMove.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowMove.Name));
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
        /// Same gate as Delete, keyed on AllowList.
        /// </summary>
        private Infrastructure.Context List(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowList.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowList.Name));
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
        /// Same gate as Delete, keyed on AllowSearch.
        /// </summary>
        private Infrastructure.Context Search(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowSearch.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowSearch.Name));
                }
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
                if (Boolean.Parse(_Registry.AllowCreate.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowCreate.Name));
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
        /// Checks AllowRead, since both Read and Load arrive here.
        /// </summary>
        private Infrastructure.Context Load(Infrastructure.Context context)
        {
            try
            {
                if (Boolean.Parse(_Registry.AllowRead.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception(String.Format("没有'{0}'的权限", _Registry.AllowRead.Name));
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
        /// Serves both Update and Save, choosing the create or update flag from the entity's Dirty
        /// value.
        /// </summary>
        private Infrastructure.Context Save(Infrastructure.Context context)
        {
            try
            {
                bool allow = false;
                string name = null;
                // context.Entity must cast to System.Entity.Schedule.General; otherwise
                // InvalidCastException is thrown and caught as Failure. For example, Dirty -1
                // checks AllowCreate, while Dirty 0 or 2 checks AllowUpdate.
                if (((System.Entity.General)((System.Entity.Schedule.General)context.Entity)).Dirty < 0)
                {
                    allow = Boolean.Parse(_Registry.AllowCreate.Value.ToString());
                    name = _Registry.AllowCreate.Name;
                }
                else
                {
                    allow = Boolean.Parse(_Registry.AllowUpdate.Value.ToString());
                    name = _Registry.AllowUpdate.Name;
                }

                if (allow)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // If the chosen flag is false, the failure names whichever entry, create or
                    // update, was checked.
                    throw new Exception(String.Format("没有'{0}'的权限", name));
                }
            }
            catch (Exception error)
            {
                // Denials, cast errors and parse errors all end here as Failure with the exception
                // kept on the context.
                context.Result = Infrastructure.CommandResult.Failure;
                context.Exception = error;
            }
            return context;
        }
    }
}
