/*
 * Checks item-size commands against registry permission flags before forwarding them to
 * Global.Execute. Execute acts only when the Context's ActiveHandler shares this namespace, lets
 * child handlers run first, and, with Result still Null, calls the private method for the Command.
 * Each of those parses one flag from the registry object captured at construction and either
 * forwards the context with ActiveHandler cleared or records Fail and the exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infrastructure;

namespace Client.Entity.Item
{
    public class SizeHandler : IHandler
    {
        /// <summary>
        /// Null until IHandlerCollection is first read. Execute skips the child pass while it is
        /// null.
        /// </summary>
        private List<IHandler> m_IHandlerCollection;

        /// <summary>
        /// Taken from Global.Registry.Basis.ItemSize once per instance. Flag values are parsed
        /// again on each command.
        /// </summary>
        private Client.Registry.EntityBasisItemSize _Registry = Global.Registry.Basis.ItemSize;

        #region IHandler 成员

        /// <summary>
        /// First read creates the list, and children are registered by adding to it.
        /// </summary>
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
            // The context returns unchanged when no handler is active or the active one is in
            // another namespace. This class shares Client.Entity.Item with Handler, so an
            // ActiveHandler of either type is accepted here.
            if (context.ActiveHandler == null)
            {
                return context;
            }
            else if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace)
            {
                return context;
            }
            if (m_IHandlerCollection != null)
            {
                // Each child gets the same context in turn. The first whose returned context is
                // Invalid ends the call, and the local context is returned.
                foreach (IHandler item in m_IHandlerCollection)
                {
                    if (item.Execute(context).Result == CommandResult.Invalid)
                    {
                        return context;
                    }
                }
            }
            // A child that left Result at anything but Null stops this handler's dispatch.
            if (context.Result == CommandResult.Null)
            {
                switch (context.Command)
                {
                    // Only Create maps to Create, gated by AllowCreate.
                    case Infrastructure.CommandType.Create:
                        context = this.Create(context);
                        break;
                    case Infrastructure.CommandType.Load:
                    case Infrastructure.CommandType.Refresh:
                        context = this.Load(context);
                        break;
                    case Infrastructure.CommandType.Save:
                    case Infrastructure.CommandType.Submit:
                        context = this.Save(context);
                        break;
                    case Infrastructure.CommandType.Delete:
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
                    // No action for these or unlisted commands, and the context returns unchanged.
                    case CommandType.Null:
                    case CommandType.Print:
                    case CommandType.PrintSetting:
                    default:
                        break;
                }
            }
            return context;
        }


        #endregion

        #region Private
        /// <summary>
        /// Each private method checks one flag, forwards on success, or throws a message naming the
        /// flag. The catch turns any exception into Result Fail and keeps it on the context.
        /// </summary>
        Context Delete(Context context)
        {
            try
            {
                // Only text that bool.Parse reads as true forwards the command. Unparsable text or
                // a null Value throws and is recorded as Fail.
                if (bool.Parse(this._Registry.AllowDelete.Value.ToString()))
                {
                    // Clearing ActiveHandler makes any handler of this form return early if the
                    // context comes back through it, so the command is not dispatched twice.
                    context.ActiveHandler = null;
                    context = Client.Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + this._Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                // Also catches exceptions raised by Global.Execute.
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }

        Context Move(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowMove.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Client.Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + this._Registry.AllowMove.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }

        Context List(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowList.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Client.Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + this._Registry.AllowList.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }

        Context Search(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowSearch.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Client.Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + this._Registry.AllowSearch.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }

        Context Create(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowCreate.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Client.Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + this._Registry.AllowCreate.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }

        /// <summary>
        /// Serves Load and Refresh and checks AllowRead.
        /// </summary>
        Context Load(Context context)
        {
            try
            {
                if (bool.Parse(this._Registry.AllowRead.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Client.Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + this._Registry.AllowRead.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }

        Context Save(Context context)
        {
            try
            {
                bool permission = false;
                string name = null;
                // The cast target here is System.Entity.Item.Size. Negative Dirty needs
                // AllowCreate and any other value needs AllowUpdate: -1 checks create, 0 checks
                // update. A null or differently typed Entity throws and ends as Fail.
                if (((System.Entity.Item.Size)context.Entity).Dirty < 0)
                {
                    permission = bool.Parse(this._Registry.AllowCreate.Value.ToString());
                    name = this._Registry.AllowCreate.Name;
                }
                else
                {
                    permission = bool.Parse(this._Registry.AllowUpdate.Value.ToString());
                    name = this._Registry.AllowUpdate.Name;
                }
                if (permission)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // name is the flag chosen above, so the message reports the permission that
                    // was checked.
                    throw new Exception("没有'" + name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.Fail;
                context.Exception = e;
            }
            return context;
        }
        #endregion
    }
}
