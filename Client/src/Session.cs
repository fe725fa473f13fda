/*
 * Holds one client's session state: a command Context with user, database and client settings,
 * plus a lazily created registry, profile, messenger and handler. Execute is the hub. It stamps
 * the session's user and database on an outgoing context, then runs it through the context's own
 * handler, in-process services when the client is stand-alone, or a WCF ServiceClient at the
 * client's RemoteUri. After a successful service call it refreshes the registry and profile when
 * the returned user is newer. Load and save methods build contexts and pass them through Execute.
 * Asynchronous overloads report through callbacks instead of return values.
 */
using Client.Entity;
using Client.Entity.User;
using Client.IM;
using Client.Registry;
using Client.Service;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using Infrastructure.Registry;
using System;
using System.Collections.Generic;
using System.Data;
using System.Entity;
using System.Entity.IM;
using System.Registry;

namespace Client
{
    /// <summary>
    /// 会话
    /// </summary>
    public class Session
    {
        #region 成员变量
        /// <summary>
        /// 数据上下文
        /// </summary>
        private Context _context = new Context();

        /// <summary>
        /// 处理器
        /// </summary>
        private IHandler _iHandler;

        /// <summary>
        /// Created on first access through Registry; it is also reloaded from the returned user
        /// inside Execute.
        /// </summary>
        private Registry.Registry _Registry;

        private Infrastructure.Registry.Registry _Profile;

        private Messenger _Messenger;
        #endregion

        #region 功能函数
        #region 一.0 导航图

        /// <summary>
        /// 消息器
        /// </summary>
        public Messenger Messenger
        {
            // Created on first read, so callers never see null.
            get
            {
                if (_Messenger == null)
                {
                    _Messenger = new Messenger();
                }

                return _Messenger;
            }
        }

        /// <summary>
        /// 实体资料
        /// </summary>
        public Registry.Registry Registry
        {
            get
            {
                if (_Registry == null)
                {
                    _Registry = new Registry.Registry();
                }

                return _Registry;
            }
        }

        /// <summary>
        /// 实体资料
        /// </summary>
        /// <returns></returns>
        public bool LoadRegistry()
        { 
           

            // Any exception, including a failed cast of the returned data, ends in false instead
            // of propagating.
            try
            {
                Context ctx = new Context();
                ctx.Command = CommandType.LoadRegistry;
                // Giving the context a handler makes Execute run this handler instead of the
                // service.
                ctx.ActiveHandler = new Client.Entity.User.Handler();
                ctx.Entity = Context.User;
                ctx = Execute(ctx);
                if (ctx.Result == CommandResult.Success)
                {
                    // Only on success is the registry replaced with the one carried by the
                    // returned user data.
                    this.Registry.Load((ctx.Data as System.Entity.User.General).Registry);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 配置文件设置
        /// </summary>
        public Infrastructure.Registry.Registry Profile
        {
            get
            {
                if (_Profile == null)
                {
                    _Profile = new Infrastructure.Registry.Registry();
                }
                return _Profile;
            }
        }


        /// <summary>
        /// 实体资料
        /// </summary>
        /// <returns></returns>
        public bool SaveProfile()
        {
            // Failures of any kind return false.
            try
            {
                Context ctx = new Context();
                ctx.Entity = new System.Entity.General();
                ctx.Command = CommandType.WriteProfile;
                // The current profile records travel in Value, and the service's returned list is
                // loaded back.
                ctx.Value = this.Profile.Recordset;
                ctx.ActiveHandler = null;
                ctx = Execute(ctx);
                if (ctx.Result == CommandResult.Success)
                {
                    this.Profile.Load(ctx.Value as List<System.Registry.Record>);
                    return true;
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// 实体资料
        /// </summary>
        /// <returns></returns>
        public bool LoadProfile()
        {
            try
            {
                Context ctx = new Context();
                ctx.Entity = new System.Entity.General();
                ctx.Command = CommandType.ReadProfile;
                ctx.ActiveHandler = null;
                ctx = Execute(ctx);
                if (ctx.Result == CommandResult.Success)
                {
                    this.Profile.Load(ctx.Value as List<System.Registry.Record>);
                    return true;
                }
            }
            catch { }
            return false;
        }
        #endregion

        #region 二.0 传输

        /// <summary>
        /// Routes one command and always returns a context: the returned one, or the input carrying
        /// the exception that stopped it.
        /// </summary>
        public Context Execute(Context context)
        {
            try
            {
                // Every command carries the session's current user and database, overwriting
                // whatever the caller set.
                context.User = _context.User;
                context.Database = _context.Database;

                // Only contexts without a handler reach the services; a handler-run command skips
                // the user refresh below.
                if (context.ActiveHandler == null)
                {
                    context.Client = _context.Client;

                    if (context.Client.StandAlone)
                    {
                        context = Services.Global.Execute(context);
                    }
                    else
                    {
                        ServiceClient serviceClient = new ServiceClient();

                        // A configured RemoteUri overrides the endpoint from the application
                        // config.
                        if (!string.IsNullOrEmpty(context.Client.RemoteUri))
                        {
                            serviceClient.Endpoint.Address
                                = new System.ServiceModel.EndpointAddress(context.Client.RemoteUri);
                        }

                        // When no RemoteUri was given, the endpoint's configured address is
                        // written into context.Client.RemoteUri.
                        if (string.IsNullOrEmpty(context.Client.RemoteUri))
                        {
                            context.Client.RemoteUri = serviceClient.Endpoint.Address.Uri.ToString();
                        }

                        // The synchronous call runs with no synchronization context; see
                        // WithoutSynchronizationContext.
                        context = WithoutSynchronizationContext(() => serviceClient.Execute(context));
                    }

                    if (context.Result == CommandResult.Success)
                    {
                        // The user is refreshed only when the returned UpdateTime is strictly
                        // later; equal times leave the cached user, registry and profile as they
                        // are.
                        if (_context.User.UpdateTime < context.User.UpdateTime)
                        {
                            this.Registry.Load(context.User.Registry);
                            this.Profile.Load(context.User.Registry);
                            // Cleared only after both loads have read it; clearing first would
                            // load empty data. The stored user therefore keeps an empty registry.
                            context.User.Registry.Clear();
                            _context.User = context.User;
                        }
                    }
                }
                else
                {
                    // The handler gets the context with user and database already set, and its
                    // return value replaces the context.
                    context = context.ActiveHandler.Execute(context);
                }
            }
            catch (Exception exception)
            {
                // The exception is recorded on the context instead of being rethrown, so callers
                // must check Exception.
                context.Exception = exception;
            }

            return context;
        }

        /// <summary>
        /// Mono's WCF client hands the end of a synchronous call to the caller's
        /// SynchronizationContext; on the window thread, which is the one waiting, the call then
        /// hangs until its timeout. Synchronous calls to the service are made without one.
        /// </summary>
        private static T WithoutSynchronizationContext<T>(Func<T> call)
        {
            // The current context is saved so that it can be put back for the calling thread
            // afterwards.
            System.Threading.SynchronizationContext saved = System.Threading.SynchronizationContext.Current;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                return call();
            }
            finally
            {
                // Restored in finally, so the caller's context comes back even when the call
                // throws.
                System.Threading.SynchronizationContext.SetSynchronizationContext(saved);
            }
        }

        /// <summary>
        /// Unlike the synchronous Execute, this copies only Client from the session context and
        /// does not consult ActiveHandler; the callback receives the final context.
        /// </summary>
        public void Execute(Context context, ExecutedDelegate callback)
        {
            context.Client = _context.Client;

            if (context.Client.StandAlone)
            {
                ExecutedDelegate process
                    = delegate(Context ctx)
                    {
                        try
                        {
                            // Writes the result into the captured context that the completion
                            // callback later passes on.
                            context = Services.Global.Execute(ctx);
                        }
                        catch (Exception exception)
                        {
                            ctx.Exception = exception;
                        }
                    };

                AsyncCallback async
                    = delegate(IAsyncResult result)
                    {
                        try
                        {
                            // EndInvoke surfaces any exception the background call threw,
                            // recording it on the context.
                            process.EndInvoke(result);
                        }
                        catch (Exception exception)
                        {
                            context.Exception = exception;
                        }

                        // The callback runs on the thread that completed the background call; this
                        // code does not marshal it back.
                        callback.Invoke(context);
                    };

                process.BeginInvoke(context, async, null);
            }
            else
            {
                ServiceClient serviceClient = new ServiceClient();

                if (!string.IsNullOrEmpty(context.Client.RemoteUri))
                {
                    serviceClient.Endpoint.Address
                        = new System.ServiceModel.EndpointAddress(context.Client.RemoteUri);
                }

                if (string.IsNullOrEmpty(context.Client.RemoteUri))
                {
                    context.Client.RemoteUri = serviceClient.Endpoint.Address.Uri.ToString();
                }

                // The handler is attached before ExecuteAsync starts, so completion cannot be
                // missed.
                serviceClient.ExecuteCompleted
                    += delegate(object sender, ExecuteCompletedEventArgs e)
                    {
                        try
                        {
                            // Rethrowing the service error sends it down the same path as local
                            // failures: record it, abort, then call back.
                            if (e.Error != null) { throw e.Error; }

                            context = e.Result;
                            serviceClient.Close();
                        }
                        catch (Exception exception)
                        {
                            context.Exception = exception;
                            // After a failure the channel is aborted rather than closed.
                            serviceClient.Abort();
                        }

                        callback.Invoke(context);
                    };

                serviceClient.ExecuteAsync(context);
            }
        }

        public Letter Receive(string user)
        {
            try
            {
                // Stand-alone clients read from the in-process services without any WCF client.
                if (this.Context.Client.StandAlone) { return Services.Global.Receive(user); }

                ServiceClient service = new ServiceClient();

                if (!string.IsNullOrEmpty(this.Context.Client.RemoteUri))
                {
                    service.Endpoint.Address
                        = new System.ServiceModel.EndpointAddress(this.Context.Client.RemoteUri);
                }

                return WithoutSynchronizationContext(() => service.Receive(user));
            }
            catch { }
            // Any failure returns a letter built from five empty strings rather than null.
            return new Letter("", "", "", "", "");
        }

        public bool CheckVersion(Version version)
        {
            try
            {
                if (this.Context.Client.StandAlone) { return Services.Global.CheckVersion(version); }

                ServiceClient service = new ServiceClient();

                if (!string.IsNullOrEmpty(this.Context.Client.RemoteUri))
                {
                    service.Endpoint.Address
                        = new System.ServiceModel.EndpointAddress(this.Context.Client.RemoteUri);
                }

                return WithoutSynchronizationContext(() => service.CheckVersion(version));
            }
            catch { }
            // A failed call and a version the service rejects both give false.
            return false;
        }

        public void Receive(string user, ReceivedDelegate callback)
        {
            if (this._context.Client.StandAlone)
            {
                Letter letter = null;

                // The delegate only serves to run the receive on a background thread through
                // BeginInvoke; its arguments are unused.
                EventHandler hander
                    = delegate(Object arg, EventArgs args)
                    {
                        try
                        {
                            letter = Services.Global.Receive(user);
                        }
                        catch { }
                    };

                AsyncCallback async
                    = delegate(IAsyncResult result)
                    {
                        try
                        {
                            hander.EndInvoke(result);

                            // Errors in the receive are swallowed, so the callback may get null.
                            if (callback != null)
                            {
                                callback.Invoke(letter);
                            }
                        }
                        catch { }
                    };

                // Returns at once; the letter reaches the callback after the background call ends.
                hander.BeginInvoke(null, null, async, null);
            }
            else
            {
                ServiceClient serviceClient = new ServiceClient();

                if (!string.IsNullOrEmpty(_context.Client.RemoteUri))
                {
                    serviceClient.Endpoint.Address
                        = new System.ServiceModel.EndpointAddress(_context.Client.RemoteUri);
                }

                // On this path the callback is invoked without a null check, so it must be
                // supplied.
                serviceClient.ReceiveCompleted
                    += delegate(object sender, ReceiveCompletedEventArgs e)
                    {
                        // A failed receive gives the callback null, as in stand-alone mode.
                        if (e.Error != null) { serviceClient.Abort(); callback.Invoke(null); return; }

                        serviceClient.Close();
                        callback.Invoke(e.Result);
                    };

                // Returns immediately; the handler above closes or aborts the client.
                serviceClient.ReceiveAsync(user);
            }
        }
        #endregion

        #region 三.0 当前配置

        /// <summary>
        /// The same instance every time, so changes to its User, Database or Client affect every
        /// later Execute.
        /// </summary>
        public Context Context
        {
            get
            {
                return _context;
            }
        }

        public IHandler Handler
        {
            get
            {
                // Created on first read and reused afterwards.
                if (_iHandler == null) { _iHandler = new Client.Entity.Handler(); }

                return _iHandler;
            }
        }

        #endregion
        #endregion
    }
}
