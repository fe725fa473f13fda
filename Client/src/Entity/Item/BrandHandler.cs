/*
 * Checks brand commands against per-operation permission flags and passes permitted ones on to
 * Global.Execute. Execute accepts a context only when its ActiveHandler is set and declared in
 * this namespace. It offers the context first to any child handlers, and if none answers Yes and
 * the result is still Unknown, it maps the command to one private method. Each private method
 * reads its flag from the brand registry. If the flag is true, it clears ActiveHandler and
 * forwards the context; otherwise it throws a permission error that its own catch turns into
 * Result No, with the exception stored on the context.
 */
using System;
using System.Collections.Generic;
using Infrastructure;

namespace Client.Entity.Item
{
    public class BrandHandler : IHandler
    {
        #region 成员变量
        /// <summary>
        /// Registry section with the brand permission flags, taken from Global.Registry once when
        /// the handler is constructed; each flag's Value is still read afresh on every command.
        /// </summary>
        Client.Registry.EntityBasisItemBrand _Registry = Global.Registry.Basis.ItemBrand;
        #endregion

        #region IHandler 成员
        /// <summary>
        /// Child handler list that stays null until the interface property is first read; Execute
        /// tests this field directly, so with no read there are no children to consult.
        /// </summary>
        private System.Collections.Generic.List<IHandler> m_IHandlerCollection;
        /// <summary>
        /// Explicit interface member, reachable only through an IHandler reference; every read
        /// returns the same lazily created list, so children are added by mutating it.
        /// </summary>
        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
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
            // With no active handler, Execute does nothing and returns the context as given.
            if (context.ActiveHandler == null) return context;
            // The match is by namespace rather than type, so any active handler declared in
            // Client.Entity.Item passes, ColorHandler included.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // Children get the same context in list order, and the loop stops at the first
                    // whose returned context reports Yes; a child that moves this context's Result
                    // off Unknown also skips the switch below.
                    if (iHandler.Execute(context).Result == CommandResult.Yes) return context;
                }
            }
            // Only an undecided context is dispatched; one that arrives with a Result already set
            // is returned as it came.
            if (context.Result == CommandResult.Unknown)
            {
                // A Command with no case here is ignored, and the context comes back unchanged.
                switch (context.Command)
                {
                    case CommandType.List: context = this.List(context);
                        break;
                    case CommandType.Search: context = this.Search(context);
                        break;
                    case CommandType.Move: context = this.Move(context);
                        break;
                    case CommandType.Create: context = this.Create(context);
                        break;
                    // Load and Modify both need the read permission, which is checked in Load.
                    case CommandType.Load:
                    case CommandType.Modify: context = this.Load(context);
                        break;
                    // Save and Update both go to Save, which chooses between the create and update
                    // flags.
                    case CommandType.Save:
                    case CommandType.Update: context = this.Save(context);
                        break;
                    case CommandType.Delete: context = this.Delete(context);
                        break;
                }
            }
            return context;
        }
        #endregion
        #region private function
        private Context Delete(Context context)
        {
            try
            {
                // bool.Parse takes only True or False, in any letter case and with surrounding
                // spaces, so any other stored value throws FormatException and ends as Result No,
                // just like a refusal.
                if (bool.Parse(_Registry.AllowDelete.Value.ToString()))
                {
                    // Cleared before forwarding because Execute returns at its first check on a
                    // null ActiveHandler, so a context routed back through this handler during
                    // Global.Execute is not dispatched a second time.
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // Thrown inside the try, so the catch below turns the refusal into Result No;
                    // the message carries the flag's Name.
                    throw new Exception("没有'" + _Registry.AllowDelete.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                // Also receives whatever Global.Execute throws, so a failure in the forwarded call
                // is reported the same way as a missing permission.
                context.Result = CommandResult.No;
                context.Exception = e;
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
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        /// <summary>
        /// List and Search below follow the same check-then-forward steps with AllowList and
        /// AllowSearch.
        /// </summary>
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
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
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
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        private Context Create(Context context)
        {
            try
            {
                // Only an explicit Create command checks AllowCreate here; saving a new brand
                // reaches the same flag through Save.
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
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        private Context Load(Context context)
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
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        private Context Save(Context context)
        {
            try
            {
                bool allowSave = false;
                string tip;
                // A negative Dirty selects the create flag, anything else the update flag: Dirty
                // -1 checks AllowCreate, while 0 or 2 check AllowUpdate. A null Entity, or one
                // that is not a Brand, throws here and ends as Result No.
                if (((System.Entity.Item.Brand)context.Entity).Dirty < 0)
                {
                    allowSave = bool.Parse(_Registry.AllowCreate.Value.ToString());
                    // tip holds the Name of whichever flag was chosen, so the refusal names the
                    // permission actually checked.
                    tip = _Registry.AllowCreate.Name;
                }
                else
                {
                    allowSave = bool.Parse(_Registry.AllowUpdate.Value.ToString());
                    tip = _Registry.AllowUpdate.Name;
                }
                if (allowSave)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + tip + "'的权限");
                }
            }
            catch (Exception e)
            {
                // Covers the cast and Dirty read above as well as the forwarded call.
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        #endregion
    }
}
