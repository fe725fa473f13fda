/*
 * Gates each finance expense command on a registry permission flag before passing it to
 * Global.Execute. Execute does nothing unless the context's active handler is from this namespace.
 * Nested handlers then run in order and may cancel, and a result that is still Pending is
 * dispatched by command. The permission methods either forward the context after clearing
 * ActiveHandler or set Failure and store the exception on it.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.Entity.Transaction.Expense;

namespace Client.Entity.Transaction.Expense
{
  public partial class Handler : IHandler
  {
    /// <summary>
    /// Holds one entry per operation. The field is set when the handler is built, and each entry's
    /// Value is converted and parsed on every call.
    /// </summary>
    private Client.Registry.EntityTransactionFinanceExpense _Registry = Global.Registry.Transaction.Finance.Expense;

    /// <summary>
    /// Stays null until the interface property is first read. Execute's null check means no list is
    /// created just to run a command.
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
      // Returning early for a null or foreign active handler lets the context pass through without
      // any permission check here.
      if (context.ActiveHandler == null) return context;
      if (context.ActiveHandler.GetType ().Namespace != this.GetType ().Namespace) return context;
      if (this.m_IHandlerCollection != null)
      {
        foreach (IHandler handler in this.m_IHandlerCollection)
        {
          // A nested handler returning a context with Result Cancel aborts this handler. Other
          // results fall through to the Pending check.
          if (handler.Execute (context).Result == CommandResult.Cancel) return context;
        }
      }
      if (context.Result == CommandResult.Pending)
      {
        switch (context.Command) 
        {
          // These five commands are accepted but nothing is done, so Result stays Pending.
          // Unlisted commands behave the same way.
          case CommandType.Export:
          case CommandType.Import:
          case CommandType.Print:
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
          // Update and Save are separate cases here, and Update checks AllowUpdate only.
          case CommandType.Update:
            context = this.Update (context);
            break;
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
        // For example, a Value whose text is "true" or "TRUE" allows the delete. "False" throws
        // the permission exception, and "1" throws FormatException; both of those end as Failure.
        if (Boolean.Parse (this._Registry.AllowDelete.Value.ToString ()))
        {
          // With ActiveHandler null, a pass back into this handler via Global.Execute returns at
          // its first guard instead of repeating the check.
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          throw (new Exception ("没有'" + this._Registry.AllowDelete.Name + "'的权限"));
        }
        return context;
      }
      catch (Exception exception)
      {
        // Exceptions never leave this method. The caller sees Failure on the context, with the
        // exception stored beside it.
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
        // Listing has its own flag, independent of AllowSearch.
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
        // Both Read and Load are checked against AllowRead.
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
        // The cast happens before the permission check, so an entity that is not a General fails
        // with InvalidCastException even when updating is allowed.
        General _General = (General) context.Entity;
        if (Boolean.Parse (this._Registry.AllowUpdate.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          // The thrown message names the AllowUpdate entry.
          throw (new Exception ("没有'" + this._Registry.AllowUpdate.Name + "'的权限"));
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
  }
}
