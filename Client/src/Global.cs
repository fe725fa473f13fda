/*
 * Gives the rest of the client one static entry point to a single Session. Every member reads the
 * private _session, so registry, profile, messenger, handler and the command context are shared
 * process-wide. Commands pass through Session.Execute, which routes them to a handler, the
 * in-process services or the remote service. Helpers open an arbitrary config file and find or
 * create the session section in it.
 */
using System.Configuration;
using System.Entity;
using System.Entity.IM;
using System;
using Infrastructure;
using Client.IM;
using Client.Registry;
using Client.Service;
using Client.Entity;
using Client.Configuration;

namespace Client
{
    public static class Global
    {
        #region 一.0 导航图

        /// <summary>
        /// Session creates the Messenger on first read, so this never returns null.
        /// </summary>
        public static Messenger Messenger { get { return _session.Messenger; } }

        public static Registry.Registry Registry { get { return _session.Registry; } }

        /// <summary>
        /// 实体资料
        /// </summary>
        /// <returns></returns>
        public static bool LoadRegistry()
        {
            return _session.LoadRegistry();
        }

        public static Infrastructure.Registry.Registry Profile { get { return _session.Profile; } }

        /// <summary>
        /// 实体资料
        /// </summary>
        /// <returns></returns>
        public static bool SaveProfile()
        {
            return _session.SaveProfile();
        }

        /// <summary>
        /// 实体资料
        /// </summary>
        /// <returns></returns>
        public static bool LoadProfile()
        {
            return _session.LoadProfile();
        }
        #endregion

        #region 二.0 传输

        /// <summary>
        /// Session.Execute copies the session's user and database onto the context and catches
        /// failures into context.Exception, so callers check Result and Exception rather than
        /// catching.
        /// </summary>
        public static Context Execute(Context context)
        {
            return _session.Execute(context);
        }

        /// <summary>
        /// The callback runs once the command completes; no result is returned here.
        /// </summary>
        public static void Execute(Context context, ExecutedDelegate callback)
        {
            _session.Execute(context, callback);
        }


        public static bool CheckVersion(Version version)
        {
            return _session.CheckVersion(version);
        }

        public static Letter Receive(string user)
        {
            return _session.Receive(user);
        }

        public static void Receive(string user, ReceivedDelegate callback)
        {
            _session.Receive(user, callback);
        }

        #endregion

        #region 三.0 当前配置

        public static Context Context
        {
            get
            { return _session.Context; }
        }

        public static IHandler Handler
        {
            get
            { return _session.Handler; }
        }

        #endregion

        #region 四.0 系统配置
        /// <summary>
        /// Created once when the type initialises; every static member depends on it.
        /// </summary>
        private static Session _session = new Session();

        /// <summary>
        /// 当前会话
        /// </summary>
        public static Session Session
        {
            get
            { return _session; }
        }
        #endregion

        #region 五.0 其他功能

        /// <summary>
        /// 打开配置文件
        /// </summary>
        /// <param name="path">配置文件的完整路径 (App.Config 或 User.Config)</param>
        public static System.Configuration.Configuration Configuration(string path)
        {
            // Reads the given file rather than the running executable's own config file. Each
            // call opens a new Configuration, so changes must be saved on the instance they were
            // made on.
            return ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap
                {
                    ExeConfigFilename = path
                },
                ConfigurationUserLevel.None);
        }

        /// <summary>
        /// 获取会话配置信息
        /// </summary>
        /// <param name="configuration">配置</param>
        /// <returns>返回会话配置信息</returns>
        public static SessionConfigurationSection GetSessionConfigurationSection(System.Configuration.Configuration configuration)
        {
            // Creates the Identity group in memory when the file lacks it; nothing reaches disk
            // until the Configuration is saved.
            ConfigurationSectionGroup identity = configuration.SectionGroups["Identity"];

            if (identity == null)
            {
                identity = new ConfigurationSectionGroup();
                configuration.SectionGroups.Add("Identity", identity);
            }

            // The as-cast yields null when no Sessions section exists, which triggers creation
            // below.
            SessionConfigurationSection sessions = identity.Sections["Sessions"] as SessionConfigurationSection;

            if (sessions == null)
            {
                sessions = new SessionConfigurationSection();
                identity.Sections.Add("Sessions", sessions);
            }

            // Either the section read from the file or a new empty one registered on this
            // Configuration instance.
            return sessions;
        }

        #endregion

        #region 短信
        public static Context SendSMS(string mobile, string content)
        {
            Context ctx = new Context();
            try
            {
                // A non-null ActiveHandler makes Session.Execute hand the context to this handler
                // instead of the service.
                ctx.ActiveHandler = new Client.Entity.Handler();
                ctx.Command = CommandType.SendSMS;
                ctx.Tag = "SendSMS";
                ctx.Parameter = mobile;
                ctx.Data = content;
                ctx.Entity = new System.Entity.General();

                // Execute returns the context that came back; ctx is replaced by it.
                ctx = Execute(ctx);
            }
            catch { }

            // If building the context throws, the unsent context is returned with no result set.
            return ctx;
        }
        #endregion
    }
}
