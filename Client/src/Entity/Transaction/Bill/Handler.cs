/*
 * Checks finance-bill commands against permission flags from the client registry before letting
 * them continue through Global.Execute. Execute takes up a context only when its ActiveHandler is
 * set and belongs to this handler's namespace, lets each registered sub-handler veto it, and,
 * while Result is still Default, routes the command to one gate method. Create, Load, Update,
 * Delete, Move, List and Search each parse their registry flag with bool.Parse. When the flag is
 * true they clear ActiveHandler and forward the context to Global.Execute; otherwise they throw,
 * and any exception is recorded on the returned context as a Failure.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using SO = System.Entity.Transaction.Bill;

namespace Client.Entity.Transaction.Bill
{
    public partial class Handler : IHandler
    {
        /// <summary>
        /// Bill permission flags: each Allow entry supplies a Value whose text must be "true" or
        /// "false" in any case for bool.Parse, and a Name quoted in the denial message.
        /// </summary>
        private Client.Registry.EntityTransactionFinanceBill _Registry = Global.Registry.Transaction.Finance.Bill;

        #region IHandler Members

        /// <summary>
        /// Stays null until something reads the interface property; Execute tests the field
        /// directly, so no list is allocated just to loop over nothing.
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
        /// The incoming context comes back untouched when it is not aimed at this handler, when a
        /// sub-handler forbids it, when its Result is no longer Default, or when its Command is not
        /// in the switch.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            Context result = context;

            // ActiveHandler is also null after a gate method below has cleared it, so if the
            // forwarded context reaches this handler again it passes straight back without a
            // second check.
            if ((object)context.ActiveHandler == null)
                return result;

            // Only namespace equality is tested, so any handler type declared in this namespace
            // counts as a match, not just this class.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
                return result;

            // Sub-handlers run in list order on the same context; the first whose returned context
            // has Result Forbid ends Execute before any dispatch.
            if (m_IHandlerCollection != null)
                foreach (IHandler h in m_IHandlerCollection)
                    if (h.Execute(context).Result == CommandResult.Forbid)
                        return result;

            // A Result set to anything besides Default, for instance by a sub-handler that did not
            // forbid, also skips dispatch.
            if (context.Result == CommandResult.Default)
            {
                switch (context.Command)
                {
                    // The editor's 保存并新建 creates with Activate.
                    case CommandType.Activate:
                    case CommandType.Create:
                        result = this.Create(context);
                        break;
                    // Instance shares the read permission with Load; so does Request, the editor
                    // asking for the trades' rows to write off.
                    case CommandType.Load:
                    case CommandType.Instance:
                    case CommandType.Request:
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

        private Context Delete(Context context)
        {
            try
            {
                // bool.Parse throws FormatException on any other text, so a malformed flag ends in
                // the catch as a Failure carrying the parse error rather than the permission
                // message.
                if (bool.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    // Cleared before forwarding so that this handler's own Execute, if reached
                    // again, returns at its null check instead of gating and forwarding once more.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // The message names the denying registry entry; throwing it just routes the
                    // denial into the common catch.
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception ex)
            {
                // Failures are reported only through the context and are not rethrown, so callers
                // must inspect Result and Exception.
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        private Context Move(Context context)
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

        private Context List(Context context)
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

        private Context Search(Context context)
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

        private Context Create(Context context)
        {
            try
            {
                // AllowCreate also gates Activate, which the dispatch sends here.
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

        private Context Load(Context context)
        {
            try
            {
                // AllowRead covers Load, Instance and Request alike.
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

        private Context Update(Context context)
        {
            try
            {
                // The cast runs before the flag is read, so an entity of another type fails with
                // InvalidCastException even when AllowUpdate is true.
                SO.General so = (SO.General)context.Entity;
                bool checkGrant = bool.Parse(_Registry.AllowUpdate.Value.ToString());
                string regName = _Registry.AllowUpdate.Name;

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
        #endregion
    }       
}
