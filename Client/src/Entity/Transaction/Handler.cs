/*
 * Routes transaction commands with no registry permission checks. Create, Delete, Move, Reference,
 * LoadForEdit and an IC command whose Tag is "IC" go to Global.Execute with ActiveHandler cleared.
 * Save and Update are sent to a ServiceClient. Before dispatch, the same exact-namespace guard and
 * cancellable child-handler pass used by the other handlers run. Load, List and Search have no
 * case, so their contexts come back unchanged with Result None.
 */
namespace Client.Entity.Transaction
{
    using Infrastructure;
    using Service;
    using System;

    public class Handler : IHandler
    {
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

        /// <summary>
        /// Created lazily; Execute skips the child pass entirely when nothing has ever requested
        /// the list.
        /// </summary>
        private System.Collections.Generic.List<IHandler> m_IHandlerCollection;
        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (this.m_IHandlerCollection == null)
                {
                    this.m_IHandlerCollection = new System.Collections.Generic.List<IHandler>();
                }
                return this.m_IHandlerCollection;
            }
        }
        Context IHandler.Execute(Context context)
        {
            if (context.ActiveHandler == null)
            {
                return context;
            }
            // The match is exact, so an ActiveHandler from Client.Entity.Transaction.Transform or
            // .Voucher is ignored here, even though those namespaces sit under this one.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
            {
                return context;
            }
            if (this.m_IHandlerCollection != null)
            {
                foreach (IHandler handler in this.m_IHandlerCollection)
                {
                    if (handler.Execute(context).Result == CommandResult.Cancel)
                    {
                        return context;
                    }
                }
            }
            // LoadForEdit is routed with Reference to Global.Execute; only Save and Update go
            // through the remote service.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = this.Create(context);
                        break;

                    case CommandType.Save:
                    case CommandType.Update:
                        // Save's bool result is discarded. Because Save writes result, exception
                        // and entity onto this same context, the value returned below already
                        // carries the service outcome.
                        this.Save(context);
                        break;

                    case CommandType.Delete:
                        context = this.Delete(context);
                        break;

                    case CommandType.Move:
                        context = this.Move(context);
                        break;
                    case CommandType.IC:
                        // Tag must be non-null, because ToString is called outside any try block.
                        // An IC command whose Tag text is not exactly "IC" breaks out and comes
                        // back with Result still None.
                        if (context.Tag.ToString() == "IC")
                        {
                            return this.IC(context);
                        }
                        break;

                    case CommandType.LoadForEdit:
                    case CommandType.Reference:
                        context = this.Reference(context);
                        break;
                }
            }
            return context;
        }

        /// <summary>
        /// Like the other forwarding methods in this class, this checks no permission; the only
        /// gate is the namespace guard in Execute.
        /// </summary>
        private Context IC(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Reference(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Delete(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Move(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Create(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private bool Save(Context context)
        {
            try
            {
                // A missing entity is replaced by a new empty transaction entity, and the
                // command is forced to Save before the context goes to the remote service.
                System.Entity.Transaction.General entity = new System.Entity.Transaction.General();
                if (context.Entity == null)
                {
                    context.Entity = entity;
                }
                // Update also ends here and leaves as Save, so the context the service receives
                // says Save in both cases.
                context.Command = CommandType.Save;
                // The caller keeps the context it passed in, so the service's result, exception
                // and entity are copied back onto that same instance.
                Context result = new ServiceClient().Execute(context);
                // If ServiceClient.Execute throws, none of these copies happen and the catch
                // records Failure instead. The context then keeps Command Save and, if it had no
                // entity, the new empty one.
                context.Result = result.Result;
                context.Exception = result.Exception;
                context.Entity = result.Entity;
                return true;
            }
            catch (Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            // false means the failure is already recorded on the context; Execute does not read
            // this value.
            return false;
        }
    }
}
