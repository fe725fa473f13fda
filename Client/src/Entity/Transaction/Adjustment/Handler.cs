/*
 * Gates each warehouse adjustment command on a permission flag from the registry before handing it
 * to Global.Execute. Execute acts only for contexts whose active handler is in this namespace.
 * Nested handlers run first and can cancel, and a result that is still Pending is dispatched by
 * command. Permission methods either forward the context with ActiveHandler cleared or record
 * Failure and the exception on it.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.Entity.Transaction.Adjustment;

namespace Client.Entity.Transaction.Adjustment
{
  public partial class Handler : IHandler
  {
    /// <summary>
    /// Holds one flag entry per operation. Their Values are parsed on each call, so a flag whose
    /// text is not "True" or "False" makes that operation fail.
    /// </summary>
    private Client.Registry.EntityTransactionWarehouseAdjustment _Registry   = Global.Registry.Transaction.Warehouse.Adjustment;

    /// <summary>
    /// Created lazily by the property below and null until then. Execute checks for null rather
    /// than going through the property.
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
      // If there is no active handler, or it comes from another namespace, this handler does
      // nothing and returns the context as given.
      if (context.ActiveHandler == null) return context;
      if (context.ActiveHandler.GetType ().Namespace != this.GetType ().Namespace) return context;
      if (this.m_IHandlerCollection != null)
      {
        foreach (IHandler handler in this.m_IHandlerCollection)
        {
          // Stops at the first nested handler whose returned context reports Cancel. The remaining
          // nested handlers and this handler's dispatch are skipped.
          if (handler.Execute (context).Result == CommandResult.Cancel) return context;
        }
      }
      // Dispatch happens only while nothing has settled the result.
      if (context.Result == CommandResult.Pending)
      {
        switch (context.Command) 
        {
          case CommandType.Export:
          case CommandType.Import:
          case CommandType.Print:
          // Clear and Summary join Export, Import and Print as commands that pass through
          // untouched.
          case CommandType.Clear:
          case CommandType.Summary:
            break;
          case CommandType.List:
            context = this.List (context);
            break;
          case CommandType.Search:
            context = this.Search (context);
            break;
          // The editor's 保存并新建 creates with Fill.
          case CommandType.Fill:
          case CommandType.Create:
            context = this.Create (context);
            break;
          case CommandType.Read:
          case CommandType.Load:
            context = this.Load(context);
            break;
          // Update and Save are separate cases here, and Update checks only AllowUpdate.
          case CommandType.Update:
            context = this.Update (context);
            break;
          // Save and Posting go to other methods of this partial class.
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
        // Boolean.Parse runs on the flag's string form. A null Value, or text other than "True" or
        // "False", throws, and the catch reports it as Failure.
        if (Boolean.Parse (this._Registry.AllowDelete.Value.ToString ()))
        {
          // Clearing ActiveHandler means that if the context re-enters this handler through
          // Global.Execute, it hits the first guard and returns immediately.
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
        // Every failure, whether from permissions or anything else, is returned on the context
        // rather than thrown.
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
        // AllowRead governs both the Read and Load commands.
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
        // The cast runs before the permission check, so an entity that is not a General fails with
        // InvalidCastException even when updating is allowed.
        General _General = (General) context.Entity;
        if (Boolean.Parse (this._Registry.AllowUpdate.Value.ToString ()))
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          // The message names the AllowUpdate entry that denied the update.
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
