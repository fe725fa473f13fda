/*
 * Routes a command Context through a tree of handlers. Execute accepts a context only when its
 * ActiveHandler's type shares this class's namespace, and offers it to each child handler in the
 * order the constructor added them, stopping at the first Ok. If the result is still None after
 * that, it dispatches by CommandType to a private method that forwards the context to
 * Global.Execute. Each forwarding method clears ActiveHandler first and turns an exception into a
 * Fail result that carries the exception, so callers read failures from the returned context.
 */
using System;
using System.Collections.Generic;
using System.Entity;
using Infrastructure;

namespace Client.Entity {
  public class Handler : IHandler {
    /// <summary>
    /// Child handlers in insertion order; the order sets precedence, since Execute stops at the
    /// first child that returns Ok.
    /// </summary>
    private List<IHandler> m_IHandlerCollection = null;
    List<Infrastructure.IHandler> IHandler.IHandlerCollection {
      get { return m_IHandlerCollection; }
    }
    /// <summary>
    /// Each step may hand back a different Context instance, so the method continues with whatever
    /// the latest call returned.
    /// </summary>
    Context IHandler.Execute(Context context) {
      if (context.ActiveHandler == null) { return context; }
      // Compares namespaces, not types, so any ActiveHandler whose type lives in this class's
      // namespace passes; one from another namespace comes back untouched.
      if (context.ActiveHandler.GetType().Namespace != this.GetType().Namespace) { return context; }
      if (m_IHandlerCollection != null) {
        // A child's returned context replaces the current one even when it is not Ok, so a later
        // child sees what an earlier one wrote, and a child that sets Fail does not stop the loop.
        foreach (IHandler handler in m_IHandlerCollection) {
          context = handler.Execute(context);
          if (context.Result == CommandResult.Ok) {
            return context;
          }
        }
      }
      // Dispatch runs only if no child set a result. Example: Command Open with Result None after
      // all children falls to the Load case; if a child left Result as Fail, nothing is dispatched
      // and that Fail context is returned.
      if (context.Result == CommandResult.None) {
        // A command with no case here leaves the context unchanged.
        switch (context.Command) {
          case CommandType.Create: context = Create(context); break;
          case CommandType.Delete: context = Delete(context); break;
          case CommandType.List: context = List(context); break;
          // Load and Open share one path, as do Save and SaveAs below.
          case CommandType.Load:
          case CommandType.Open: context = Load(context); break;
          case CommandType.Move: context = Move(context); break;
          case CommandType.Refresh: context = Refresh(context); break;
          case CommandType.RestoreFromRecycle: context = Restore(context); break;
          case CommandType.Save:
          case CommandType.SaveAs: context = Save(context); break;
          case CommandType.Search: context = Search(context); break;
          case CommandType.Recycle: context = Recycle(context); break;
          case CommandType.Worklog: context = Worklog(context); break;
          case CommandType.Execute: context = Run(context); break;
        }
      }
      return context;
    }
    /// <summary>
    /// Because Execute returns at the first Ok, a handler added earlier wins over a later one for
    /// the same context, so keep insertion order in mind when adding handlers.
    /// </summary>
    public Handler() {
      if (m_IHandlerCollection == null) { m_IHandlerCollection = new List<Infrastructure.IHandler>(); }
      m_IHandlerCollection.Add(new User.Handler());
      m_IHandlerCollection.Add(new ChartOfAccount.Handler());
      m_IHandlerCollection.Add(new Company.Handler());
      m_IHandlerCollection.Add(new Employee.Handler());
      m_IHandlerCollection.Add(new Item.Handler());
      m_IHandlerCollection.Add(new Item.BrandHandler());
      m_IHandlerCollection.Add(new Item.ColorHandler());
      m_IHandlerCollection.Add(new Item.SizeHandler());
      m_IHandlerCollection.Add(new Organization.Handler());
      m_IHandlerCollection.Add(new Repertory.Handler());
      m_IHandlerCollection.Add(new Transaction.Adjustment.Handler());
      m_IHandlerCollection.Add(new Transaction.Trade.Handler());
      m_IHandlerCollection.Add(new Transaction.Bill.Handler());
      m_IHandlerCollection.Add(new Transaction.Payment.Handler());
      m_IHandlerCollection.Add(new Transaction.Inventory.Handler());
      m_IHandlerCollection.Add(new Transaction.Order.Handler());
      m_IHandlerCollection.Add(new Transaction.Transfer.Handler());
      m_IHandlerCollection.Add(new Transaction.Transform.Handler());
      m_IHandlerCollection.Add(new Transaction.Voucher.Handler());
      // The general Transaction handler follows all the specific Transaction handlers, so each
      // specific one gets the first chance at a context; the same holds for Report below.
      m_IHandlerCollection.Add(new Transaction.Handler());
      m_IHandlerCollection.Add(new Report.Adjustment.Handler());
      m_IHandlerCollection.Add(new Report.Trade.Handler());
      m_IHandlerCollection.Add(new Report.Bill.Handler());
      m_IHandlerCollection.Add(new Report.Payment.Handler());
      m_IHandlerCollection.Add(new Report.Inventory.Handler());
      m_IHandlerCollection.Add(new Report.Order.Handler());
      m_IHandlerCollection.Add(new Report.Transfer.Handler());
      m_IHandlerCollection.Add(new Report.Transform.Handler());
      m_IHandlerCollection.Add(new Report.Voucher.Handler());
      m_IHandlerCollection.Add(new Report.Handler());
    }
    /// <summary>
    /// The client runs one session, Global.Session, and the handler reaches it through Global, so
    /// the session passed here is not kept.
    /// </summary>
    public Handler(Session session)
      : this() {
    }
    /// <summary>
    /// With ActiveHandler null, a context that comes back into this Execute returns at its first
    /// check instead of being dispatched again. An exception from Global.Execute yields Result Fail
    /// with the exception kept on the context.
    /// </summary>
    private Context Run(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Same forwarding as Run, used for Worklog commands.
    /// </summary>
    private Context Worklog(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Same forwarding as Run, used for Recycle commands.
    /// </summary>
    private Context Recycle(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    private Context Refresh(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Only the user whose ID equals the ADMIN constant may restore; for anyone else the thrown
    /// exception is caught below and returned as Fail, and Global.Execute is never called.
    /// </summary>
    private Context Restore(Context context) {
      try {
        // Before forwarding, the entity's Namespace is set to the namespace of
        // System.Entity.General; an Entity that is not a General makes the as-cast null, the
        // assignment throws, and the result is Fail.
        if (Global.Context.User.ID == System.Entity.User.General.ADMIN) {
          (context.Entity as System.Entity.General).Namespace = typeof(System.Entity.General).Namespace;
          context.ActiveHandler = null;
          context = Global.Execute(context);
        }
        else {
          throw new Exception("只有管理员才能进行此操作!");
        }
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Delete applies the same admin check and Namespace rewrite as Restore, so a delete by anyone
    /// else returns Fail without reaching Global.Execute.
    /// </summary>
    private Context Delete(Context context) {
      try {
        if (Global.Context.User.ID == System.Entity.User.General.ADMIN) {
          (context.Entity as System.Entity.General).Namespace = typeof(System.Entity.General).Namespace;
          context.ActiveHandler = null;
          context = Global.Execute(context);
        }
        else {
          throw new Exception("只有管理员才能进行此操作!");
        }
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Same forwarding as Run, used for Move commands.
    /// </summary>
    private Context Move(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Same forwarding as Run, used for List commands.
    /// </summary>
    private Context List(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    private Context Search(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Same forwarding as Run, used for Create commands.
    /// </summary>
    private Context Create(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Reached for both Load and Open.
    /// </summary>
    private Context Load(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
    /// <summary>
    /// Reached for both Save and SaveAs.
    /// </summary>
    private Context Save(Context context) {
      try {
        context.ActiveHandler = null;
        context = Global.Execute(context);
      }
      catch (Exception e) {
        context.Result = CommandResult.Fail;
        context.Exception = e;
      }
      return context;
    }
  }
}
