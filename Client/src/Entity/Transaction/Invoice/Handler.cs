/*
 * Gates each finance invoice command on a registry permission flag before Global.Execute handles
 * it. Execute works only on contexts whose active handler's type is in this namespace. Nested
 * handlers run first and can cancel, then a Pending result is dispatched to one method per
 * command. Each method forwards the context with ActiveHandler cleared when its flag parses as
 * true, and otherwise records Failure and the exception on the context.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.Entity.Transaction.Invoice;

namespace Client.Entity.Transaction.Invoice
{
  public partial class Handler : IHandler
  {
    /// <summary>
    /// Flags are looked up through this field on each call, so the current Value of each entry
    /// decides every command.
    /// </summary>
    private Client.Registry.EntityTransactionFinanceInvoice _Registry = Global.Registry.Transaction.Finance.Invoice;

    /// <summary>
    /// Allocated only when the interface property is read. Execute iterates it only if it exists.
    /// </summary>
    private List<IHandler> m_IHandlerCollection;
    List<IHandler> IHandler.IHandlerCollection 
    {
      get
      {
        if (this.m_IHandlerCollection == null) {
          this.m_IHandlerCollection = new List<IHandler>();
        } 
        return this.m_IHandlerCollection;
      }
    }
    
    Context IHandler.Execute(Context context)
    {
      // Both guards return the context as received, so nothing is checked or changed for a context
      // whose active handler is absent or from elsewhere.
      if (context.ActiveHandler == null) return context;
      if (context.ActiveHandler.GetType ().Namespace != this.GetType ().Namespace) return context;
      if (this.m_IHandlerCollection != null)
      {
        foreach (IHandler handler in this.m_IHandlerCollection)
        {
          // The loop ends at the first Cancel and returns without dispatching. The context
          // returned by a nested handler is examined but not kept.
          if (handler.Execute (context).Result == CommandResult.Cancel) return context;
        }
      }
      // If the Result is anything other than Pending, the switch is skipped and the context
      // returns as the nested handlers left it.
      if (context.Result == CommandResult.Pending)
      {
        switch (context.Command) 
        {
          case CommandType.Export:
          case CommandType.Import:
          case CommandType.Print:
          // Clear and Summary, like Export, Import and Print, are accepted without any check or
          // forwarding.
          case CommandType.Clear:
          case CommandType.Summary:
            break;
          case CommandType.List:
            context = this.List (context);
            break;
          case CommandType.Search:
            context = this.Search (context);
            break;
          case CommandType.Create:
            context = this.Create (context);
            break;
          case CommandType.Read:
          case CommandType.Load:
            context = this.Load(context);
            break;
          case CommandType.Update:
            context = this.Update (context);
            break;
          // Save and Posting dispatch to their own methods of this partial class.
          case CommandType.Save:
            context = this.Save(context);
            break;
          case CommandType.Delete:
            context = this.Delete (context);
            break;
          case CommandType.Move:
            context = this.Move (context);
            break;
          case CommandType.Posting:
            context = this.Posting (context);
            break;
        }
      }
      return context;
    }

    private Context Delete(Context context)
    {
      try
      {
        // Boolean.Parse takes the Value's text. "True" allows the operation, "False" leads to the
        // permission exception below, and any other text throws FormatException; every failure
        // lands in the catch.
        if (Boolean.Parse (this._Registry.AllowDelete.Value.ToString ()))
        {
          // Clearing ActiveHandler before calling Global.Execute stops this handler's Execute from
          // acting on the context again if the context is passed back here.
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          // This is thrown only to reach the shared catch, and the message embeds the entry's
          // Name.
          throw (new Exception ("没有'" + this._Registry.AllowDelete.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        // The context itself carries the failure, and the method never throws.
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }

    private Context Move(Context context)
    {
      try
      {
        if (Boolean.Parse (this._Registry.AllowMove.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowMove.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }

    private Context List(Context context)
    {
      try
      {
        if (Boolean.Parse (this._Registry.AllowList.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowList.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }

    private Context Search(Context context)
    {
      try
      {
        // Search has its own flag, so listing may be allowed while searching is denied.
        if (Boolean.Parse (this._Registry.AllowSearch.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowSearch.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }

    private Context Create(Context context)
    {
      try
      {
        if (Boolean.Parse (this._Registry.AllowCreate.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowCreate.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }

    private Context Load(Context context)
    {
      try
      {
        // AllowRead covers both the Read and Load commands.
        if (Boolean.Parse (this._Registry.AllowRead.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowRead.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }

    private Context Update(Context context)
    {
      try
      {
        // Casting first means an entity that is not a General fails with InvalidCastException
        // before the flag is even read.
        General _General = (General) context.Entity;
        if (Boolean.Parse (this._Registry.AllowUpdate.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowUpdate.Name + "'的权限"));
        }
        // On success, the context returned by Global.Execute is passed back unchanged.
        return context;
      }
      catch (Exception exception)
      {
        context.Result = CommandResult.Failure;
        context.Exception = exception;
        return context;
      }
    }
  }
}
