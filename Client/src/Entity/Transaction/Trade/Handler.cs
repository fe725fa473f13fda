using System;
using System.Collections.Generic;
using Infrastructure;
using TD = System.Entity.Transaction.Trade;

namespace Client.Entity.Transaction.Trade
{
    /// <summary>
    /// Permission gate for purchase and sale documents and their returns. Each command is checked
    /// against the flag of the document type the entity's namespace names, and is only passed on
    /// to Global.Execute when that flag parses as true.
    /// </summary>
    public class Handler : IHandler
    {
        /// <summary>
        /// Purchase and sale document and return permission flags, read from the global registry
        /// when the handler is constructed.
        /// </summary>
        private Client.Registry.EntityTransactionPurchaseDoc _PurchaseDoc = Global.Registry.Transaction.Purchase.Doc;
        private Client.Registry.EntityTransactionPurchaseReturn _PurchaseReturn = Global.Registry.Transaction.Purchase.Return;
        private Client.Registry.EntityTransactionSaleDoc _SaleDoc = Global.Registry.Transaction.Sale.Doc;
        private Client.Registry.EntityTransactionSaleReturn _SaleReturn = Global.Registry.Transaction.Sale.Return;

        /// <summary>
        /// Chooses the flag by the entity's Namespace, compared ignoring case with the purchase
        /// document, purchase return, sale document and sale return namespaces (the apparel
        /// variants start with these too). An entity matching none gets no flag and is refused.
        /// </summary>
        private Client.Registry.Entity Select(TD.General entity,
            Client.Registry.Entity pd, Client.Registry.Entity pr, Client.Registry.Entity sd, Client.Registry.Entity sr)
        {
            string ns = entity.Namespace.ToUpper();

            if (ns.IndexOf(TD.General.NS_PD.ToUpper()) == 0)
                return pd;
            if (ns.IndexOf(TD.General.NS_PR.ToUpper()) == 0)
                return pr;
            if (ns.IndexOf(TD.General.NS_SD.ToUpper()) == 0)
                return sd;
            if (ns.IndexOf(TD.General.NS_SR.ToUpper()) == 0)
                return sr;

            return null;
        }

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
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowCreate, _PurchaseReturn.AllowCreate, _SaleDoc.AllowCreate, _SaleReturn.AllowCreate));
        }

        private Context Load(Context context)
        {
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowRead, _PurchaseReturn.AllowRead, _SaleDoc.AllowRead, _SaleReturn.AllowRead));
        }

        /// <summary>
        /// A save is checked as a create when Dirty is negative, and as an update otherwise.
        /// </summary>
        private Context Save(Context context)
        {
            return Grant(context, entity => entity.Dirty < 0 ? Select(entity, _PurchaseDoc.AllowCreate, _PurchaseReturn.AllowCreate, _SaleDoc.AllowCreate, _SaleReturn.AllowCreate) : Select(entity, _PurchaseDoc.AllowUpdate, _PurchaseReturn.AllowUpdate, _SaleDoc.AllowUpdate, _SaleReturn.AllowUpdate));
        }

        private Context Update(Context context)
        {
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowUpdate, _PurchaseReturn.AllowUpdate, _SaleDoc.AllowUpdate, _SaleReturn.AllowUpdate));
        }

        private Context Delete(Context context)
        {
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowDelete, _PurchaseReturn.AllowDelete, _SaleDoc.AllowDelete, _SaleReturn.AllowDelete));
        }

        private Context Move(Context context)
        {
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowMove, _PurchaseReturn.AllowMove, _SaleDoc.AllowMove, _SaleReturn.AllowMove));
        }

        private Context List(Context context)
        {
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowList, _PurchaseReturn.AllowList, _SaleDoc.AllowList, _SaleReturn.AllowList));
        }

        private Context Search(Context context)
        {
            return Grant(context, entity => Select(entity, _PurchaseDoc.AllowSearch, _PurchaseReturn.AllowSearch, _SaleDoc.AllowSearch, _SaleReturn.AllowSearch));
        }

        /// <summary>
        /// Posting needs AllowPosting. If the document is already posted, the request is treated
        /// as un-posting and needs AllowUnPosting instead.
        /// </summary>
        private Context Posting(Context context)
        {
            return Grant(context, entity => entity.Posting ? Select(entity, _PurchaseDoc.AllowUnPosting, _PurchaseReturn.AllowUnPosting, _SaleDoc.AllowUnPosting, _SaleReturn.AllowUnPosting) : Select(entity, _PurchaseDoc.AllowPosting, _PurchaseReturn.AllowPosting, _SaleDoc.AllowPosting, _SaleReturn.AllowPosting));
        }

        /// <summary>
        /// Reads the flag chosen for the entity and passes the context on to Global.Execute only
        /// when it parses as true. A refusal, a failed cast or any error from Global.Execute comes
        /// back as Failure with the exception attached; the method never throws.
        /// </summary>
        private Context Grant(Context context, Func<TD.General, Client.Registry.Entity> select)
        {
            try
            {
                TD.General entity = (TD.General)context.Entity;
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
