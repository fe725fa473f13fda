/*
 * Gates each command for company records behind a permission from the company basis registry, then
 * passes the context on to Global.Execute. Execute first checks that the context's ActiveHandler
 * is in exactly this namespace. It then runs any child handlers in order and, only if none
 * cancelled and Result is still None, picks one private method by Command. Each method parses its
 * registry flag, clears ActiveHandler and forwards; a denied flag or any thrown exception becomes
 * a Failure result with the exception stored on the context.
 */
namespace Client.Entity.Company
{
    using Infrastructure;

    public class Handler : IHandler
    {
        /// <summary>
        /// Created lazily by the interface property. Execute reads the field directly, so a handler
        /// whose list was never requested runs no children and allocates no empty list.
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
            // The namespace match is exact: an ActiveHandler in Client.Entity.Company qualifies,
            // but one in a child namespace does not, and that context comes back untouched.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
            {
                return context;
            }
            if (this.m_IHandlerCollection != null)
            {
                foreach (IHandler handler in this.m_IHandlerCollection)
                {
                    // Every child gets the same context object. A child's returned context is
                    // checked only for Cancel and is otherwise dropped. A child that sets any
                    // other non-None Result on the shared context makes Execute skip the switch
                    // below.
                    if (handler.Execute(context).Result == CommandResult.Cancel)
                    {
                        return context;
                    }
                }
            }
            if (context.Result == CommandResult.None)
            {
                // Commands with no case here, such as Submit, fall through the switch, and the
                // context is returned with Result still None.
                switch (context.Command)
                {
                    case CommandType.Create:
                        context = this.Create(context);
                        break;

                    case CommandType.Load:
                    case CommandType.LoadForEdit:
                        context = this.Load(context);
                        break;

                    case CommandType.Save:
                    case CommandType.Update:
                        context = this.Save(context);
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
                }
            }
            return context;
        }

        private Context Delete(Context context)
        {
            try
            {
                // bool.Parse accepts only "True" or "False" in any letter case, with surrounding
                // spaces allowed. A setting such as "1" throws FormatException and a null Value
                // throws NullReferenceException; both reach the catch and end as Failure, the same
                // as a denied permission.
                if (bool.Parse(this._Registry.AllowDelete.Value.ToString()))
                {
                    // Handlers built like this one return at once when ActiveHandler is null.
                    // Clearing it before Global.Execute keeps any of them that the context reaches
                    // from dispatching the command a second time.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // Thrown only to reach the catch below, so the caller sees the
                    // missing-permission message through context.Exception, never as an exception.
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
                // Both Load and LoadForEdit arrive here, so opening a record for editing needs
                // only the read permission.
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

        private Context Save(Context context)
        {
            try
            {
                bool flag;
                string str;
                // The entity is cast to the company type and then to the shared base type to read
                // Dirty. A negative Dirty is checked against the create permission; zero or above
                // is checked against update, whether the command was Save or Update. A null entity
                // or one of another type throws here and ends as Failure before any permission is
                // read.
                if (((System.Entity.General) ((System.Entity.Company.General) context.Entity)).Dirty < 0)
                {
                    flag = bool.Parse(this._Registry.AllowCreate.Value.ToString());
                    str = this._Registry.AllowCreate.Name;
                }
                else
                {
                    flag = bool.Parse(this._Registry.AllowUpdate.Value.ToString());
                    str = this._Registry.AllowUpdate.Name;
                }
                if (flag)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + str + "'的权限");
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
        /// This field initializer runs once per handler instance, before any constructor body, so
        /// every check above reads the company basis entries captured at that time.
        /// </summary>
        private global::Client.Registry.EntityBasisCompany _Registry = Global.Registry.Basis.Company;
    }
}
