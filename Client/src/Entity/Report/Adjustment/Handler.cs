/*
 * Routes adjustment report commands to Global.Execute, applying a permission flag only to the
 * Detail and Gather commands. Execute acts when the context's ActiveHandler is set and declared in
 * this namespace. It gives any child handlers the first attempt, and if the result is still
 * Unknown, it calls the private method matching the command. The seven other methods forward
 * without any check. All nine clear ActiveHandler before forwarding and turn any exception into
 * Result No, with the exception stored on the context.
 */
using System;
using System.Collections.Generic;
using Infrastructure;

namespace Client.Entity.Report.Adjustment
{
    public class Handler : IHandler
    {
        #region 成员变量
        /// <summary>
        /// Warehouse adjustment registry section; this class reads only its AllowDetail and
        /// AllowGather flags.
        /// </summary>
        Client.Registry.EntityReportWarehouseAdjustment _Registry = Global.Registry.Report.Warehouse.Adjustment;
        #endregion

        #region IHandler 成员
        /// <summary>
        /// Lazily created child list; Execute reads the field, so the children loop is skipped
        /// while it is still null.
        /// </summary>
        private System.Collections.Generic.List<IHandler> m_IHandlerCollection;
        System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
        {
            get
            {
                if (m_IHandlerCollection == null)
                {
                    // Created on the first read of the interface property, so that getter never
                    // returns null and always hands back this same list.
                    m_IHandlerCollection = new List<IHandler>();
                }
                return m_IHandlerCollection;
            }
        }

        Context IHandler.Execute(Context context)
        {
            // Nothing to do without an active handler; the private methods clear it before
            // forwarding, so a context routed back here during Global.Execute returns at this
            // line.
            if (context.ActiveHandler == null) return context;
            // Only an active handler declared in Client.Entity.Report.Adjustment gets past this
            // check.
            if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace) return context;
            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // Children run in list order; the first whose returned context reports Yes
                    // ends the call.
                    if (iHandler.Execute(context).Result == CommandResult.Yes) return context;
                }
            }
            // A child that left this context's Result other than Unknown also prevents the switch.
            if (context.Result == CommandResult.Unknown)
            {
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
                    // Load and Modify both end in Load, and Save and Update both end in Save.
                    case CommandType.Load:
                    case CommandType.Modify: context = this.Load(context);
                        break;
                    case CommandType.Save:
                    case CommandType.Update: context = this.Save(context);
                        break;
                    case CommandType.Delete: context = this.Delete(context);
                        break;
                    // Detail and Gather are the two commands this class checks against registry
                    // flags.
                    case CommandType.Detail: context = this.Detail(context);
                        break;
                    case CommandType.Gather: context = this.Gather(context);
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
                // No permission check: the command goes straight to Global.Execute, and only an
                // exception from that call turns the result into No.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        private Context Move(Context context)
        {
            try
            {
                // Forwarded unconditionally, like Delete.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        /// <summary>
        /// 打开详细窗口
        /// </summary>
        private Context Detail(Context context)
        {
            try
            {
                // The flag's text must parse as a boolean (True or False, any case); anything else
                // throws FormatException and is reported as Result No, the same as a refusal.
                if (bool.Parse(_Registry.AllowDetail.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    // Caught a few lines below, so the refusal reaches the caller as Result No
                    // with this exception attached.
                    throw new Exception("没有'" + _Registry.AllowDetail.Name + "'的权限");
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
        /// 打开归结窗口
        /// </summary>
        private Context Gather(Context context)
        {
            try
            {
                // Gated by AllowGather in the same way Detail is gated by AllowDetail; the refusal
                // message names the flag.
                if (bool.Parse(_Registry.AllowGather.Value.ToString()))
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new Exception("没有'" + _Registry.AllowGather.Name + "'的权限");
                }
            }
            catch (Exception e)
            {
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        private Context List(Context context)
        {
            try
            {
                // List, Search, Create, Load and Save below all forward without a check; Load and
                // Save also serve Modify and Update.
                context.ActiveHandler = null;
                context = Global.Execute(context);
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
                context.ActiveHandler = null;
                context = Global.Execute(context);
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
                context.ActiveHandler = null;
                context = Global.Execute(context);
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
                context.ActiveHandler = null;
                context = Global.Execute(context);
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
                // Save and Update are forwarded alike, with no create-or-update distinction.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception e)
            {
                // Covers failures thrown by the forwarded call.
                context.Result = CommandResult.No;
                context.Exception = e;
            }
            return context;
        }
        #endregion
    }
}
