/*
 * Passes mall commands on to Global.Execute without checking any right. The routing matches that
 * of the other entity handlers. A context is taken only when its ActiveHandler lies in this
 * namespace, and child handlers run first and can stop it with Incomplete. A context whose result
 * is still None then goes to one private method chosen by command. Each method clears
 * ActiveHandler, forwards the context, and stores any exception on it as a Failure.
 */
using System;
using System.Collections.Generic;
using Infrastructure;

namespace Client.Entity.Mall
{
    public class Handler : IHandler
    {
        /// <summary>
        /// Created on first access through the interface property. Until then it stays null, and
        /// Execute runs no children.
        /// </summary>
        List<IHandler> m_IHandlerCollection;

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
            // A null ActiveHandler means the context is not addressed to an entity handler, so it
            // is returned as is.
            if (context.ActiveHandler == null)
            {
                return context;
            }

            // Only a context whose ActiveHandler is declared in Client.Entity.Mall is handled;
            // every other context comes back as it arrived.
            if (context.ActiveHandler.GetType().Namespace != GetType().Namespace)
            {
                return context;
            }

            if (m_IHandlerCollection != null)
            {
                foreach (IHandler iHandler in m_IHandlerCollection)
                {
                    // The first child returning Incomplete ends handling here, and the children
                    // after it are not run.
                    if (iHandler.Execute(context).Result == CommandResult.Incomplete)
                    {
                        return context;
                    }
                }
            }

            // Only a context whose result is still unset is handled here.
            if (context.Result == CommandResult.None)
            {
                switch (context.Command)
                {
                    // No action for these commands; the context keeps Result None.
                    case CommandType.Undeleted:
                    case CommandType.Modified:
                    case CommandType.HasChild:
                    case CommandType.HasParent:
                    case CommandType.IsSameParent:
                        break;
                    case CommandType.List:
                        context = List(context);
                        break;
                    case CommandType.Search:
                        context = Search(context);
                        break;
                    // Only New reaches Create in this handler. CommandType.Create has no case, so
                    // it falls to default and the context returns untouched.
                    case CommandType.New:
                        context = Create(context);
                        break;
                    case CommandType.Load:
                    case CommandType.LoadChild:
                        context = Load(context);
                        break;
                    case CommandType.Insert:
                    case CommandType.Save:
                        context = Save(context);
                        break;
                    case CommandType.Delete:
                        context = Delete(context);
                        break;
                    case CommandType.Move:
                        context = Move(context);
                        break;
                    default:
                        break;
                }
            }
            return context;
        }
        Context Delete(Context context)
        {
            try
            {
                // This handler's Execute returns at once for a null ActiveHandler, so a context
                // that Global.Execute routes back here is not forwarded again.
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                // An exception of any type from the forward becomes a Failure, with the exception
                // kept for the caller. The context returned is then the one that was passed in.
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Move(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context List(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Search(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Create(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Load(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
        Context Save(Context context)
        {
            try
            {
                context.ActiveHandler = null;
                context = Global.Execute(context);
            }
            catch (Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }
            return context;
        }
    }
}
