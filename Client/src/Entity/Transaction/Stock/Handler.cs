/*
 * Gates each warehouse stock command on a registry permission flag and then hands it to
 * Global.Execute. Execute ignores contexts whose active handler is missing or belongs to another
 * namespace. Otherwise it runs nested handlers, which can cancel, and dispatches a result that is
 * still Pending by command. The permission methods forward the context with ActiveHandler cleared,
 * or set Failure and attach the exception when the flag is false or fails to parse.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.Entity.Transaction.Stock;

namespace Client.Entity.Transaction.Stock
{
  public partial class Handler : IHandler
  {
    /// <summary>
    /// Set when the handler is constructed. Each operation reads one entry's Value at call time.
    /// </summary>
    private Client.Registry.EntityTransactionWarehouseStock _Registry  	 = Global.Registry.Transaction.Warehouse.Stock;

    /// <summary>
    /// Null until the interface property is read. Execute checks the field, not the property, so
    /// running a command never creates the list.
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
      // These early returns leave the context exactly as received whenever the active handler is
      // absent or in a different namespace from this handler.
      if (context.ActiveHandler == null) return context;
      if (context.ActiveHandler.GetType ().Namespace != this.GetType ().Namespace) return context;
      if (this.m_IHandlerCollection != null)
      {
        foreach (IHandler handler in this.m_IHandlerCollection)
        {
          // Nested handlers run in insertion order, and a Cancel from any of them ends the call
          // with no dispatch.
          if (handler.Execute (context).Result == CommandResult.Cancel) return context;
        }
      }
      // Once a nested handler leaves a result other than Pending, no permission check or
      // forwarding happens here.
      if (context.Result == CommandResult.Pending)
      {
        switch (context.Command) 
        {
          case CommandType.Export:
          case CommandType.Import:
          case CommandType.Print:
          // Clear and Summary pass through like Export, Import and Print, leaving Result at
          // Pending.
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
          // Save and Posting are handled by other methods of this partial class.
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
        // Only the text "True" or "False", in any letter case, parses. For example, "yes" throws
        // FormatException and ends as Failure exactly like a denied delete.
        if (Boolean.Parse (this._Registry.AllowDelete.Value.ToString ()))
        {
          // If ActiveHandler were not cleared, a context routed back to this handler by
          // Global.Execute could pass the guards and be checked and forwarded again.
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
        // Failures are reported on the context only, and nothing is rethrown.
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
        // AllowList is separate from AllowSearch, so each command can be granted on its own.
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
        // The same AllowRead flag governs both Read and Load.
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
        // The cast comes before the flag check, so an entity of another type yields
        // InvalidCastException and Failure even when updating is allowed.
        General _General = (General) context.Entity;
        if (Boolean.Parse (this._Registry.AllowUpdate.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          // The message embeds the AllowUpdate entry's Name.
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
