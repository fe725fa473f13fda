using System;
using System.Collections.Generic;
using Infrastructure;
using TF = System.Entity.Transaction.Transfer;

namespace Client.Entity.Transaction.Transfer
{
    /// <summary>
    /// Permission gate for warehouse transfers. Each command is checked against the matching flag
    /// of Global.Registry.Transaction.Warehouse.Transfer, and is only passed on to Global.Execute
    /// when that flag parses as true.
    /// </summary>
    public class Handler : IHandler
    {
        /// <summary>
        /// Transfer permission flags, read from the global registry when the handler is
        /// constructed.
        /// </summary>
        private Client.Registry.EntityTransactionWarehouseTransfer _Registry = Global.Registry.Transaction.Warehouse.Transfer;

        #region IHandler Members

        private List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// Sub-handlers run before this handler's own check. The list is created on first access,
        /// so reading the property never returns null.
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

        /// <summary>
        /// Handles the context only when its ActiveHandler lives in this handler's namespace. Any
        /// other context is returned unchanged, so other gates can claim it.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            Context result = context;

            if ((object)context.ActiveHandler == null)
                return result;

            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
                return result;

            if (m_IHandlerCollection != null)
                foreach (IHandler h in m_IHandlerCollection)
                    if (h.Execute(context).Result == CommandResult.Forbid)
                        return result;

            if (context.Result == CommandResult.Default)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        result = this.Create(context);
                        break;
                    // Instance is gated by the read permission, the same as Load.
                    case CommandType.Load:
                    case CommandType.Instance:
                        result = this.Load(context);
                        break;
                    case CommandType.Save:
                        result = this.Save(context);
                        break;
                    case CommandType.Update:
                        result = this.Update(context);
                        break;
                    case CommandType.Delete:
                        result = this.Delete(context);
                        break;
                    case CommandType.Move:
                        result = this.Move(context);
                        break;
                    case CommandType.List:
                        result = this.List(context);
                        break;
                    case CommandType.Search:
                        result = this.Search(context);
                        break;
                    case CommandType.Posting:
                        result = this.Posting(context);
                        break;
                }
            }

            return result;
        }

        private Context Create(Context context)
        {
            return Grant(context, entity => _Registry.AllowCreate);
        }

        private Context Load(Context context)
        {
            return Grant(context, entity => _Registry.AllowRead);
        }

        /// <summary>
        /// A save is checked as a create when Dirty is negative, and as an update otherwise.
        /// </summary>
        private Context Save(Context context)
        {
            return Grant(context, entity => entity.Dirty < 0 ? _Registry.AllowCreate : _Registry.AllowUpdate);
        }

        private Context Update(Context context)
        {
            return Grant(context, entity => _Registry.AllowUpdate);
        }

        private Context Delete(Context context)
        {
            return Grant(context, entity => _Registry.AllowDelete);
        }

        private Context Move(Context context)
        {
            return Grant(context, entity => _Registry.AllowMove);
        }

        private Context List(Context context)
        {
            return Grant(context, entity => _Registry.AllowList);
        }

        private Context Search(Context context)
        {
            return Grant(context, entity => _Registry.AllowSearch);
        }

        /// <summary>
        /// Posting needs AllowPosting. If the document is already posted, the request is treated
        /// as un-posting and needs AllowUnPosting instead.
        /// </summary>
        private Context Posting(Context context)
        {
            return Grant(context, entity => entity.Posting ? _Registry.AllowUnPosting : _Registry.AllowPosting);
        }

        /// <summary>
        /// Reads the flag chosen for the entity and passes the context on to Global.Execute only
        /// when it parses as true. A refusal, a failed cast or any error from Global.Execute comes
        /// back as Failure with the exception attached; the method never throws.
        /// </summary>
        private Context Grant(Context context, Func<TF.General, Client.Registry.Entity> select)
        {
            try
            {
                TF.General entity = (TF.General)context.Entity;
                Client.Registry.Entity right = select(entity);

                // bool.Parse accepts only "True" or "False" in any letter case. Any other value
                // throws and is reported as a failure, never as a grant.
                if (right != null && bool.Parse(right.Value.ToString()))
                {
                    // ActiveHandler is cleared before re-dispatch so this handler ignores the
                    // context when Global.Execute runs it again.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + (right == null ? string.Empty : right.Name) + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }
        #endregion
    }
}
