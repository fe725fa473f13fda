/*
 * Checks sale-order and purchase-order commands against separate registry permission flags,
 * choosing the set from the entity's Namespace string. Execute filters contexts by ActiveHandler
 * namespace, lets sub-handlers veto, and dispatches on Command while Result is still Default.
 * Every gate method casts the entity to SO.General and tests its Namespace case-insensitively
 * against the PO and then the SO prefix. It then parses the matching flag with bool.Parse and,
 * when that is true, clears ActiveHandler and forwards to Global.Execute. A denial, a namespace
 * matching neither prefix, or any exception leaves the context marked Failure with the exception
 * attached; Save and Posting also pick their flag from the entity's Dirty or Posting state.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using SO = System.Entity.Transaction.Order;

namespace Client.Entity.Transaction.Order
{
    /// <summary>
    /// One handler serves two registries, so before checking a flag every gate method first works
    /// out which registry applies.
    /// </summary>
    public class Handler : IHandler
    {
        /// <summary>
        /// Sale-order flags, consulted when the entity's Namespace starts with the SO prefix.
        /// </summary>
        private Client.Registry.EntityTransactionSaleOrder _SaleOrder = Global.Registry.Transaction.Sale.Order;
        /// <summary>
        /// Purchase-order flags, consulted when the entity's Namespace starts with the PO prefix.
        /// </summary>
        private Client.Registry.EntityTransactionPurchaseOrder _PurchaseOrder = Global.Registry.Transaction.Purchase.Order;

        /// <summary>
        /// Prefix formed from the namespace of Order.General plus ".PO"; for example, if that
        /// namespace were A.B the prefix would be A.B.PO, and an entity Namespace of a.b.po.x
        /// matches once both are upper-cased.
        /// </summary>
        private string PO = typeof(System.Entity.Transaction.Order.General).Namespace + ".PO";
        /// <summary>
        /// Inside this class SO in an expression is this string field, while SO.General in a type
        /// position still resolves through the using alias, because namespace-or-type names ignore
        /// fields.
        /// </summary>
        private string SO = typeof(System.Entity.Transaction.Order.General).Namespace + ".SO";

        #region IHandler Members

        /// <summary>
        /// Created lazily by the interface property; Execute reads the field, so a handler with no
        /// sub-handlers never allocates the list.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;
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
        /// Only the commands in the switch are routed; any other command comes back with the
        /// context unchanged.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            Context result = context;

            // A gate method clears ActiveHandler before forwarding, so if the context reaches this
            // handler again it is passed on at once rather than gated twice.
            if ((object)context.ActiveHandler == null)
                return result;

            // Any handler type in this namespace counts as a match.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
                return result;

            // Sub-handlers run in list order, and the first returned Forbid ends Execute with no
            // dispatch.
            if (m_IHandlerCollection != null)
                foreach (IHandler h in m_IHandlerCollection)
                    if (h.Execute(context).Result == CommandResult.Forbid)
                        return result;

            // A Result already set to anything besides Default, for instance by a sub-handler,
            // also skips dispatch.
            if (context.Result == CommandResult.Default)
            {
                switch (context.Command)
                {
                    case CommandType.Create:
                        result = this.Create(context);
                        break;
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

        /// <summary>
        /// The command toggles posting state: an entity already posted needs the unposting flag, an
        /// unposted one the posting flag.
        /// </summary>
        private Context Posting(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // An entity that is not SO.General throws InvalidCastException here and is
                // recorded as a Failure.
                SO.General so = (SO.General)context.Entity;
                if (so.Posting)
                {
                    // IndexOf returning 0 is a starts-with test on the upper-cased strings; the PO
                    // prefix is tried before SO.
                    if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_PurchaseOrder.AllowUnPosting.Value.ToString());
                        regName = _PurchaseOrder.AllowUnPosting.Name;
                    }
                    else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_SaleOrder.AllowUnPosting.Value.ToString());
                        regName = _SaleOrder.AllowUnPosting.Name;
                    }
                }
                else
                {
                    if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_PurchaseOrder.AllowPosting.Value.ToString());
                        regName = _PurchaseOrder.AllowPosting.Name;
                    }
                    else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_SaleOrder.AllowPosting.Value.ToString());
                        regName = _SaleOrder.AllowPosting.Name;
                    }
                }

                // If the Namespace matched neither prefix, checkGrant is still false and regName
                // empty, so the command is denied with an empty name in the message.
                if (checkGrant)
                {
                    // Cleared so this handler ignores the context if the forwarded call routes it
                    // back through here.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                // Denials, bool.Parse format errors on a flag and exceptions from the forwarded
                // call all end here as a Failure with no rethrow.
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Delete(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                SO.General so = (SO.General)context.Entity;
                // Purchase and sale orders have independent delete flags; granting one does not
                // allow deleting the other.
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowDelete.Value.ToString());
                    regName = _PurchaseOrder.AllowDelete.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowDelete.Value.ToString());
                    regName = _SaleOrder.AllowDelete.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Move(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // Move uses the same prefix choice, reading the AllowMove flag of the matching
                // registry.
                SO.General so = (SO.General)context.Entity;
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowMove.Value.ToString());
                    regName = _PurchaseOrder.AllowMove.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowMove.Value.ToString());
                    regName = _SaleOrder.AllowMove.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context List(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // List still casts and inspects context.Entity, so it needs an entity of the right
                // order type even though it lists.
                SO.General so = (SO.General)context.Entity;
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowList.Value.ToString());
                    regName = _PurchaseOrder.AllowList.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowList.Value.ToString());
                    regName = _SaleOrder.AllowList.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Search(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // Search likewise depends on the entity's Namespace to pick which registry's
                // AllowSearch applies.
                SO.General so = (SO.General)context.Entity;
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowSearch.Value.ToString());
                    regName = _PurchaseOrder.AllowSearch.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowSearch.Value.ToString());
                    regName = _SaleOrder.AllowSearch.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Create(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // Create reads AllowCreate from the registry whose prefix the entity's Namespace
                // starts with.
                SO.General so = (SO.General)context.Entity;
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowCreate.Value.ToString());
                    regName = _PurchaseOrder.AllowCreate.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowCreate.Value.ToString());
                    regName = _SaleOrder.AllowCreate.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Load(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // Load and Instance share this check, both requiring AllowRead from the matching
                // registry.
                SO.General so = (SO.General)context.Entity;
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowRead.Value.ToString());
                    regName = _PurchaseOrder.AllowRead.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowRead.Value.ToString());
                    regName = _SaleOrder.AllowRead.Name;
                }
                
                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Update(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                // Update always needs AllowUpdate, whatever the entity's Dirty value.
                SO.General so = (SO.General)context.Entity;
                if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_PurchaseOrder.AllowUpdate.Value.ToString());
                    regName = _PurchaseOrder.AllowUpdate.Name;
                }
                else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                {
                    checkGrant = bool.Parse(_SaleOrder.AllowUpdate.Value.ToString());
                    regName = _SaleOrder.AllowUpdate.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Save(Context context)
        {
            try
            {
                String regName = string.Empty;
                bool checkGrant = false;

                SO.General so = (SO.General)context.Entity;
                // A negative Dirty selects the create flag and anything else the update flag; for
                // example Dirty -1 needs AllowCreate, while Dirty 0 or 1 needs AllowUpdate.
                if (so.Dirty < 0)
                {
                    if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_PurchaseOrder.AllowCreate.Value.ToString());
                        regName = _PurchaseOrder.AllowCreate.Name;
                    }
                    else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_SaleOrder.AllowCreate.Value.ToString());
                        regName = _SaleOrder.AllowCreate.Name;
                    }
                }
                else
                {
                    if (((SO.General)so).Namespace.ToUpper().IndexOf(PO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_PurchaseOrder.AllowUpdate.Value.ToString());
                        regName = _PurchaseOrder.AllowUpdate.Name;
                    }
                    else if (((SO.General)so).Namespace.ToUpper().IndexOf(SO.ToUpper()) == 0)
                    {
                        checkGrant = bool.Parse(_SaleOrder.AllowUpdate.Value.ToString());
                        regName = _SaleOrder.AllowUpdate.Name;
                    }
                }

                // The flag for the matching registry decides; with no prefix match the save is
                // denied.
                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + regName + "'的权限");
                }
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            // Either the context returned by Global.Execute or the original one marked Failure.
            return context;
        }
        #endregion
    }
}
