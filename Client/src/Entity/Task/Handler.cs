/*
 * Gates each task command on a permission flag before handing it to Global.Execute. Execute acts
 * only when the context's active handler shares this handler's namespace. It runs nested handlers
 * in order, then, if the result is still Pending, switches on the command to one private method.
 * Each method parses a registry flag and forwards the context, or stores Failure and the exception
 * on the context when the flag is false or fails to parse.
 */
using System;
using System.Collections.Generic;
using Infrastructure;
using System.Entity.Task;

namespace Client.Entity.Task
{
  public class Handler : IHandler
  {
    /// <summary>
    /// The field is set once per handler instance, but each entry's Value is read again on every
    /// command.
    /// </summary>
    private Client.Registry.OA.Task _Registry = Global.Registry.OA.Task;

    /// <summary>
    /// Created on first access through the interface property. Execute reads this field directly,
    /// so a handler with no nested handlers never allocates a list.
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
    
    /// <summary>
    /// A context with no active handler, or whose active handler's type is in another namespace, is
    /// returned untouched and nothing below runs.
    /// </summary>
    Context IHandler.Execute(Context context)
    {
      if (context.ActiveHandler == null) return context;
      if (context.ActiveHandler.GetType ().Namespace != this.GetType ().Namespace) return context;
      if (this.m_IHandlerCollection != null)
      {
        // Nested handlers run in the order they were added. The first whose returned context has
        // Result Cancel ends the call before dispatch. The returned context is only inspected,
        // never assigned back to context.
        foreach (IHandler handler in this.m_IHandlerCollection)
        {
          if (handler.Execute (context).Result == CommandResult.Cancel) return context;
        }
      }
      if (context.Result == CommandResult.Pending)
      {
        switch (context.Command) 
        {
          // Export, Import and Print, like any command not listed, leave the context unchanged
          // with Result still Pending.
          case CommandType.Export:
          case CommandType.Import:
          case CommandType.Print:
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
          case CommandType.Save:
            context = this.Save(context);
            break;
          case CommandType.Delete:
            context = this.Delete (context);
            break;
          case CommandType.Move:
            context = this.Move (context);
            break;
        }
      }
      return context;
    }

    private Context Delete(Context context)
    {
      try
      {
        // Boolean.Parse accepts only "True" or "False", in any letter case. Other text throws
        // FormatException, which the catch turns into Failure just as it does for a denied
        // permission.
        if (Boolean.Parse (this._Registry.AllowDelete.Value.ToString ()))
        {
          // ActiveHandler is cleared before forwarding. If Global.Execute hands the context back
          // to this handler, the first guard in Execute returns it instead of checking and
          // forwarding it again.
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
        // No exception leaves this method. The exception is stored on the context, and callers
        // must check Result.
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

    /// <summary>
    /// Save picks the flag from the entity's Dirty value: below zero checks AllowCreate, and zero
    /// or above checks AllowUpdate. For example, Dirty = -1 needs AllowCreate and Dirty = 2 needs
    /// AllowUpdate.
    /// </summary>
    private Context Save(Context context)
    {
      try
      {
        bool _Return = false;
        string _Content = string.Empty;
        // An entity that is not a General throws InvalidCastException here, which the catch
        // records as Failure, the same as a denial.
        if (((General) context.Entity).Dirty < 0)
        {
          _Return = Boolean.Parse (this._Registry.AllowCreate.Value.ToString ());
          _Content = this._Registry.AllowCreate.Name;
        }
        else 
        {
          _Return = Boolean.Parse (this._Registry.AllowUpdate.Value.ToString ());
          _Content = this._Registry.AllowUpdate.Name;
        }
        if (_Return)
        {
          context.ActiveHandler = null;
          context = Global.Execute (context);
        }
        else
        {
          // _Content holds the Name of whichever entry was checked, so the message names the
          // permission that was actually missing.
          throw (new Exception ("没有'" + _Content + "'的权限"));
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
