/*
 * Checks each warehouse-transform command against a permission from the transaction registry
 * before passing it to Global.Execute. Execute ignores contexts whose ActiveHandler is outside
 * this exact namespace, lets child handlers run and cancel, and then dispatches on Command. Save
 * and Submit go to the Save and Posting members of this partial class. Update has its own method,
 * checked against the update permission only. A denied permission, an unparsable setting or any
 * exception while forwarding ends as Failure, with the exception on the context.
 */
namespace Client.Entity.Transaction.Transform
{
    using Infrastructure;

    public partial class Handler : IHandler
    {
        /// <summary>
        /// Children added to this list run in list order, before the command, on every Execute that
        /// passes the namespace guard.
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
            // This namespace is Client.Entity.Transaction.Transform, so a context whose
            // ActiveHandler is the plain transaction handler is passed over here, and the reverse
            // also holds.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
            {
                return context;
            }
            if (this.m_IHandlerCollection != null)
            {
                foreach (IHandler handler in this.m_IHandlerCollection)
                {
                    // A Cancel stops the pass before any later child runs and before dispatch. The
                    // context returned is the one passed in, whatever object the child returned.
                    if (handler.Execute(context).Result == CommandResult.Cancel)
                    {
                        return context;
                    }
                }
            }
            // Only a None result reaches dispatch, so a context that a child already gave another
            // result is returned as it is.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = this.Create(context);
                        break;

                    case CommandType.Load:
                    case CommandType.LoadForEdit:
                        context = this.Load(context);
                        break;

                    // Save and Update take separate paths here, whereas the company handler sends
                    // both to one method. Update below always checks the update permission,
                    // whatever state the entity is in.
                    case CommandType.Save:
                        context = this.Save(context);
                        break;

                    case CommandType.Update:
                        context = this.Update(context);
                        break;

                    case CommandType.Delete:
                        context = this.Delete(context);
                        break;

                    case CommandType.Move:
                        context = this.Move(context);
                        break;

                    case CommandType.List:
                        context = this.List(context);
                        break;

                    case CommandType.Search:
                        context = this.Search(context);
                        break;

                    case CommandType.Submit:
                        context = Posting(context);
                        break;
                }
            }
            return context;
        }

        private Context Delete(Context context)
        {
            try
            {
                // The setting must parse as a bool. Text other than "True" or "False" (any case)
                // throws FormatException, which is caught below as Failure without the permission
                // message ever being built.
                if (bool.Parse(this._Registry.AllowDelete.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    // ActiveHandler is cleared so that handlers with the namespace guard reached
                    // by Global.Execute pass the context through. The context Global.Execute
                    // returns replaces the local one and is what the caller gets.
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + this._Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (System.Exception exception)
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
                if (bool.Parse(this._Registry.AllowMove.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + this._Registry.AllowMove.Name + "'的权限");
                }
            }
            catch (System.Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context List(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowList.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + this._Registry.AllowList.Name + "'的权限");
                }
            }
            catch (System.Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Search(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowSearch.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + this._Registry.AllowSearch.Name + "'的权限");
                }
            }
            catch (System.Exception exception)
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
                if (bool.Parse(this._Registry.AllowCreate.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + this._Registry.AllowCreate.Name + "'的权限");
                }
            }
            catch (System.Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Load(Context context)
        {
            try
            {
                // LoadForEdit also lands here, so it is checked against the read permission, not
                // the update permission.
                if (bool.Parse(this._Registry.AllowRead.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + this._Registry.AllowRead.Name + "'的权限");
                }
            }
            catch (System.Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        private Context Update(Context context)
        {
            try
            {
                // The cast runs before the permission is read. An entity of another type therefore
                // fails with InvalidCastException recorded on the context, even when updating is
                // allowed. A null entity casts without error and is forwarded.
                System.Entity.Transaction.Transform.General general = (System.Entity.Transaction.Transform.General) context.Entity;
                bool flag = bool.Parse(this._Registry.AllowUpdate.Value.ToString());
                string name = this._Registry.AllowUpdate.Name;
                if (flag)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + name + "'的权限");
                }
            }
            catch (System.Exception exception)
            {
                context.Result = CommandResult.Failure;
                context.Exception = exception;
            }
            return context;
        }

        /// <summary>
        /// Read once per instance when the handler is constructed; every check above uses the
        /// warehouse-transform entries of the transaction registry captured at that time.
        /// </summary>
        private global::Client.Registry.EntityTransactionWarehouseTransform _Registry = Global.Registry.Transaction.Warehouse.Transform;
    }
}
