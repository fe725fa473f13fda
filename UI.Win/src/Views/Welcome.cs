/*
 * Runs the login screen: it fills the inputs from a saved session, sends a Scanning command with
 * the typed credentials through Global.Execute, and on success loads the user's registry, raises
 * Logined and writes the session back to User.Config. A user name ending in '@' and digits
 * switches the settings panel to commercial-number mode, and SolveCommercialNo turns that number
 * into a URI and database before CheckVersion and the login run. _CurrentSessionConfig is shared
 * by every step, so Welcome_Load must set it before CheckVersion or cmdLogin_Click read it.
 * Failures from any step end in OnException, which unlocks the inputs and shows the message in
 * lblInformation.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.ServiceModel;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;

using Client;
using Client.Interface;
using Client.Configuration;
using Infrastructure;
using CommandType = Infrastructure.CommandType;
using UI.Win.Controls;
using UI.Win.Forms;
using UI.Win.Forms.Passport;
using Tornetro;

namespace UI.Win.Views
{
    /// <summary>
    /// 用户控制台
    /// </summary>
    [ToolboxItem(false)]
    [DesignTimeVisible(false)]
    public partial class Welcome : UserControl, IUnknown, IView, IHandler
    {
        /// <summary>
        /// Raised with the login Context as sender and null args only after the user's registry and
        /// Global.Context are filled; it is raised without a null check, so a subscriber must exist
        /// before a login succeeds.
        /// </summary>
        public event EventHandler Logined;

        /// <summary>
        /// Backing field for IView.Node; never reset to null, because the setter ignores null.
        /// </summary>
        private INode _INode;

        /// <summary>
        /// Subscribers come through IView.NodeSelected; they are called only when a grouping node
        /// is assigned.
        /// </summary>
        private INodeSelectedEventHandler NodeSelected;

        private SessionConfigurationElement _CurrentSessionConfig;

        /// <summary>
        /// Write-only; assigning also pushes every field into the inputs, while code that assigns
        /// _CurrentSessionConfig directly leaves the inputs unchanged.
        /// </summary>
        private SessionConfigurationElement CurrentSessionConfig
        {
            set
            {
                this._CurrentSessionConfig = value;
                if (this._CurrentSessionConfig == null) { return; }
                // This fires cboMode_SelectedIndexChanged once Welcome_Load has wired it, so the
                // settings panel matches the loaded mode.
                this.cboMode.SelectedIndex = this._CurrentSessionConfig.Mode;
                this.txtCommercialNo.Text = this._CurrentSessionConfig.CommercialNo.ToString();
                // Setting the text fires cboUser_TextChanged, which enables cmdLogin when the
                // saved user name is not blank.
                this.cboUser.Text = this._CurrentSessionConfig.UserName;
                this.txtPassword.Text = this._CurrentSessionConfig.Password;
                this.txtUri.Text = this._CurrentSessionConfig.Uri;
                this.txtDatabase.Text = this._CurrentSessionConfig.Database;
            }
        }

        /// <summary>
        /// 验证用户的通行证格式
        /// </summary>
        /// <remarks>
        /// 例如： @121212 、@222222
        /// </remarks>
        private Regex _Regex = new Regex("@" + Utility.GetPatternString(Pattern.Number));

        /// <summary>
        /// A new GUID per instance, so two Welcome views never share an IView.ID.
        /// </summary>
        private string _IVIEW_ID = Guid.NewGuid().ToString();

        public Welcome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// QueryInterface
        /// </summary>
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown result = null;
            // Returns this for the IUnknown, IView and ISerialize ids and null for any other id.
            switch (iid)
            {
                case InterfaceId.IUnknown:
                case InterfaceId.IView:
                case InterfaceId.ISerialize:
                    result = this;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Release
        /// </summary>
        bool IUnknown.Release(ref bool Cancel)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Setting the parent also docks the view to fill it; reading the parent throws.
        /// </summary>
        object IView.Parent
        {
            set
            {
                base.Parent = (Control)value;
                base.Dock = DockStyle.Fill;
            }

            get
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A null node is ignored and leaves the previous node in place.
        /// </summary>
        INode IView.Node
        {
            set
            {
                if (value == null) { return; }
                this._INode = value;
                // Only grouping nodes are forwarded, and only when a NodeSelected handler is
                // attached.
                if (value.Grouping && this.NodeSelected != null)
                {
                    this.NodeSelected(value);
                }
            }

            get
            {
                return this._INode;
            }
        }

        event EventHandler IView.Enter
        {
            add { base.Enter += value; }
            remove { base.Enter -= value; }
        }

        event EventHandler IView.Leave
        {
            add { base.Leave += value; }
            remove { base.Leave -= value; }
        }

        /// <summary>
        /// Forwards the base UserControl events; Enter and Leave behave exactly as on the control
        /// itself.
        /// </summary>
        event INodeSelectedEventHandler IView.NodeSelected
        {
            add
            {
                // Removing first keeps a handler from being subscribed twice; removing a delegate
                // that is not present does nothing.
                this.NodeSelected -= value;
                this.NodeSelected += value;
            }
            remove { this.NodeSelected -= value; }
        }

        bool IView.Visible
        {
            set { base.Visible = value; }
            get { return base.Visible; }
        }

        bool IView.Enabled
        {
            set { base.Enabled = value; }
            get { return base.Enabled; }
        }

        /// <summary>
        /// Only Delete marks the context as successful; Save, Login and any other command return
        /// the context unchanged.
        /// </summary>
        Context IHandler.Execute(Context context)
        {
            switch (context.Command)
            {
                case CommandType.Delete:
                    context.Result = CommandResult.Success;
                    MessageBox.Show("usercontrol2");
                    break;
                case CommandType.Save:
                    break;
                case CommandType.Login:
                    break;
            }

            return context;
        }

        /// <summary>
        /// IHandler 子处理器集合
        /// </summary>
        List<IHandler> IHandler.IHandlerCollection
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// ID
        /// </summary>
        string IView.ID
        {
            get { return this._IVIEW_ID; }
        }

        /// <summary>
        /// UserControl cboUser SelectedIndexChanged
        /// </summary>
        private void cboUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is a SessionConfigurationElement because cboUser_DropDown fills the
            // list only with those.
            if (this.cboUser.SelectedItem != null)
            {
                SessionConfigurationElement sc = this.cboUser.SelectedItem as SessionConfigurationElement;

                this.chkSaveUser.Checked = true;
                // The password box is ticked only when that session kept a password.
                this.chkSavePassword.Checked = !string.IsNullOrEmpty(sc.Password);

                // Assigning through the property overwrites cboUser.Text with the session's
                // UserName.
                this.CurrentSessionConfig = sc;
            }
        }

        /// <summary>
        /// Keeps login unavailable while the user box holds only spaces or nothing.
        /// </summary>
        private void cboUser_TextChanged(object sender, EventArgs e)
        {
            this.cmdLogin.Enabled = !string.IsNullOrEmpty(this.cboUser.Text.Trim());
        }

        /// <summary>
        /// Inputs are locked here and unlocked only by Reset, which runs on failure or from
        /// OnException.
        /// </summary>
        private void cmdLogin_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblInformation.Text = "正在登录中...";

                // 匹配 商号
                // 张三@121212
                Match m = this._Regex.Match(this.cboUser.Text);
                // An empty match value means no '@' plus number was found. For 张三@121212 the match
                // is @121212, so mode becomes 2 and the commercial number becomes 121212 once the
                // '@' is dropped.
                if (!string.IsNullOrEmpty(m.Value))
                {
                    this.cboMode.SelectedIndex = 2;
                    this.txtCommercialNo.Text = m.Value.Substring(1);
                }

                // 解析可名商号
                this.SolveCommercialNo();

                // 登陆
                if (!this.CheckVersion())
                {
                    throw new Exception("您必须要升级客户端才能登录系统！");
                }

                // The saved session is looked up by the current config's Database and UserId
                // before the typed URI, database and user are merged in.
                this._CurrentSessionConfig =
                    this.LoadSessionConfigurationElement(this._CurrentSessionConfig.Database, this._CurrentSessionConfig.UserId);
                if (this._CurrentSessionConfig.Uri != this.txtUri.Text.Trim()) { this._CurrentSessionConfig.Uri = this.txtUri.Text.Trim(); }
                if (this._CurrentSessionConfig.Database != this.txtDatabase.Text.Trim()) { this._CurrentSessionConfig.Database = this.txtDatabase.Text.Trim(); }
                if (string.IsNullOrEmpty(this._CurrentSessionConfig.Database)) { this._CurrentSessionConfig.Database = "Default"; }
                this._CurrentSessionConfig.UserName = this.cboUser.Text.Trim();
                this._CurrentSessionConfig.Password = this.txtPassword.Text;
                // A password of exactly 32 characters is passed on unchanged; any other length,
                // including empty, is run through Utility.MD5 first.
                if (this._CurrentSessionConfig.Password.Length != 32)
                {
                    this._CurrentSessionConfig.Password = Utility.MD5(this._CurrentSessionConfig.Password, true);
                }

                // The remote URI must be set before Global.Execute so the command goes to the
                // address chosen on screen.
                Global.Context.Client.RemoteUri = this._CurrentSessionConfig.Uri;

                Context context = new Context()
                {
                    Database = this._CurrentSessionConfig.Database,
                    ActiveHandler = new Client.Entity.User.Handler(Global.Session),
                    Command = CommandType.Scanning
                };
                System.Entity.User.General user = new System.Entity.User.General();
                user.UserName = this._CurrentSessionConfig.UserName;
                // Only the part before '@' is sent, so 张三@121212 logs in as 张三, while the saved
                // UserName keeps the full text.
                if (user.UserName.Contains("@")) { user.UserName = user.UserName.Substring(0, user.UserName.IndexOf("@")); }
                user.Password = this._CurrentSessionConfig.Password;
                context.User = user;
                context.Entity = user;
                context.ActiveHandler = null;
                // Disabled so the request cannot be sent twice while it is running.
                this.cboUser.Enabled = false;
                this.txtPassword.Enabled = false;
                this.cmdLogin.Enabled = false;
                this.chkSaveUser.Enabled = false;
                this.chkSavePassword.Enabled = false;
                // Mode 0 runs the client stand-alone; the other two modes leave StandAlone false.
                Global.Context.Client.StandAlone = (this.cboMode.SelectedIndex == 0);
                // cmdLogin_ExecuteCompleted receives the finished context.
                Global.Execute(context, this.cmdLogin_ExecuteCompleted);
            }
            catch (Exception ex)
            {
                this.OnException(ex);
            }
        }

        /// <summary>
        /// Success needs both a Success result and a returned user; anything else resets the
        /// inputs. An exception carried in the context is rethrown afterwards, even on the success
        /// path, so its message reaches lblInformation.
        /// </summary>
        private void cmdLogin_ExecuteCompleted(Context context)
        {
            try
            {
                if (context.Result == CommandResult.Success && context.User != null)
                {
                    Global.Registry.Load(context.User.Registry);
                    Global.Profile.Load(context.User.Registry); 
                    // Cleared after both Global.Registry and Global.Profile have loaded it.
                    context.User.Registry.Clear();
                    context.User.LoggedIn = true;
                    Global.Context.User = context.User;
                    Global.Context.Database = context.Database;
                    // Logined is raised before the session is saved, so subscribers run even if
                    // writing User.Config later fails.
                    this.Logined(context, null);
                    this.SaveSessionConfigurationElement(context);
                }
                else
                {
                    // Invoke throws when the control has no window handle, so the reset is skipped
                    // on a form that is already gone.
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler((e, i) => { this.Reset(); }));
                    }
                }

                // 登陆信息
                if (context.Exception != null) { throw context.Exception; }
            }
            catch (EndpointNotFoundException)
            {
                // An unreachable endpoint is reported with a connection message instead of the raw
                // exception text.
                this.OnException(new Exception("无法连接，请检查网络与服务器！"));
            }
            catch (Exception ex)
            {
                this.OnException(ex);
            }
        }

        /// <summary>
        /// Does nothing once the handle is gone; otherwise the message is shown through Invoke
        /// after Reset, because Reset clears lblInformation.
        /// </summary>
        private void OnException(Exception ex)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, i) => { this.Reset(); this.lblInformation.Text = ex.Message; }));
            }
        }

        /// <summary>
        /// Login is re-enabled only when the user box is not blank, matching cboUser_TextChanged.
        /// </summary>
        private void Reset()
        {
            this.cmdLogin.Enabled = !string.IsNullOrEmpty(this.cboUser.Text.Trim());
            this.cboUser.Enabled = true;
            this.txtPassword.Enabled = true;
            this.chkSaveUser.Enabled = true;
            this.chkSavePassword.Enabled = true;
            this.lblInformation.Text = string.Empty;
        }

        /// <summary>
        /// Welcome_Load
        /// </summary>
        private void Welcome_Load(object sender, EventArgs e)
        {
            // The mode handler is wired before the session is loaded so that setting SelectedIndex
            // in the config setter also updates the panel.
            this.cboMode.SelectedIndexChanged += new EventHandler(this.cboMode_SelectedIndexChanged);
            this.txtCommercialNo.MouseHover += new EventHandler(this.txtCommercialNo_MouseHover);
            this.lblReg.Click += this.LblReg_Click;
            // An empty id selects the section's Default session; with no section or no match a new
            // element fills the inputs.
            this.CurrentSessionConfig = this.LoadSessionConfigurationElement(string.Empty);
            this.txtPassword.Focus();
            // The result is ignored here; an out-of-date client is refused only when login is
            // attempted.
            this.CheckVersion();
        }

        /// <summary>
        /// Errors from opening a commercial number are shown in a message box instead of in
        /// lblInformation.
        /// </summary>
        private void LblReg_Click(object sender, EventArgs e)
        {
            try
            {
                this.NewCommercialNo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        private bool CheckVersion()
        {
            // The typed URI wins over the one saved in the session.
            if (this._CurrentSessionConfig.Uri != this.txtUri.Text.Trim()) { this._CurrentSessionConfig.Uri = this.txtUri.Text.Trim(); }
            Global.Context.Client.RemoteUri = this._CurrentSessionConfig.Uri;
            // A true result from Global.CheckVersion is treated as an update being available and
            // prompts the user.
            if (Global.CheckVersion(Global.Context.Client.Version))
            {
                DialogResult dr = MessageBox.Show("系统已更新，您是否下载最新版本客户端程序?", string.Empty, MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    string uri = Global.Context.Client.RemoteUri;
                    // The last path segment is replaced: a/b/c becomes a/b/Download.
                    uri = uri.Substring(0, uri.LastIndexOf("/"));
                    uri += "/Download";
                    Program.ShellExecute(IntPtr.Zero, "open", uri, null, null, 5);
                    // After starting the download the application exits, and this method still
                    // returns true.
                    Application.Exit();
                }
                else
                {
                    return false;   // 客户端程序需要升级
                }
            }
            return true;
        }

        /// <summary>
        ///  所有者信息
        /// </summary>
        private void ShowOwnerInfo()
        {
            // The handler runs when OwnerInfo reports a saved commercial number; it reloads the
            // owner company to learn the assigned number.
            OwnerInfo f = new OwnerInfo();
            f.CommercialNoSaved += new EventHandler((sender, e) =>
            {
                string xml = string.Empty;
                try
                {
                    // An exception here still propagates after the finally block, with xml left
                    // empty so nothing is shown.
                    xml = new Commercial().GetCompany(Global.Profile.OwnerCompany.ID);
                }
                finally
                {
                    // Any failure to deserialize or show the result is swallowed.
                    if (!string.IsNullOrEmpty(xml))
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(System.Entity.Company.General));
                            System.Entity.Company.General company =
                                serializer.Deserialize(new StringReader(xml)) as System.Entity.Company.General;
                            // Switches to commercial-number mode so the next login resolves its
                            // URI from this number.
                            this.cboMode.SelectedIndex = 2;
                            this.txtCommercialNo.Text = company.CommercialNO.ToString();
                            if (MessageBox.Show($"您已成功开通新商号，信息如下：\r\n\r\n可名商号： {this.txtCommercialNo.Text}\r\n管理员： Admin@{this.txtCommercialNo.Text}  \r\n密码：{Program.AdminPassword}\r\n\r\n可名商号是为您的企业（商户）分配的唯一数字识别码，请牢记！\r\n是否立即登录？", string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                this.cboUser.Text = "Admin@" + this.txtCommercialNo.Text;
                                this.txtPassword.Text = Program.AdminPassword;
                                // PerformClick runs the same path as clicking login, including
                                // SolveCommercialNo and CheckVersion.
                                this.cmdLogin.PerformClick();
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            });

            // The passport user name is looked up from Program.Token for the title.
            f.Text = $"所有者信息 当前通行证:{new Tornetro.Passport().GetUserName(Program.Token)}";
            f.ShowDialog();
        }

        /// <summary>
        /// 开通新商号
        /// </summary>
        private void NewCommercialNo()
        {
            // A stored token skips the sign-in form.
            if (!string.IsNullOrEmpty(Program.Token))
            {
                this.ShowOwnerInfo();
                return;
            }

            // SignIn is shown without blocking; the owner info dialog opens only after it raises
            // SignedIn.
            SignIn f = new SignIn();
            f.SignedIn += new EventHandler((S, E) =>
            {
                this.ShowOwnerInfo();
            });

            f.Show(Program.GetOwnerForm(this));
        }

        /// <summary>
        /// 解析商号
        /// </summary>
        private void SolveCommercialNo()
        {            
            try
            {
                // Only mode 2 resolves a commercial number; other modes keep the typed URI and
                // database.
                if (this.cboMode.SelectedIndex != 2) { return; }
                // Val reads the leading number and yields 0 for text that does not start with one,
                // such as an empty box.
                int commercialNo = (int)Conversion.Val(this.txtCommercialNo.Text);
                // 0 falls back to 123456; a negative value skips the lookup and leaves URI and
                // database as they are.
                if (commercialNo == 0) { commercialNo = 123456; }
                if (commercialNo > 0)
                {
                    // 找到可名商号URL
                    Tornetro.Commercial CSCommercial = new Tornetro.Commercial();
                    // Writing the result into the hidden text boxes lets the rest of login read
                    // URI and database from the screen as in the other modes.
                    this.txtUri.Text = CSCommercial.GetUrl(commercialNo, 2);
                    // 商号数据库
                    this.txtDatabase.Text = CSCommercial.GetDatabase(commercialNo);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Selects the whole number on hover so typing replaces it.
        /// </summary>
        private void txtCommercialNo_MouseHover(object sender, EventArgs e)
        {
            this.txtCommercialNo.Focus();
            this.txtCommercialNo.SelectionStart = 0;
            this.txtCommercialNo.SelectionLength = this.txtCommercialNo.Text.Length;
        }

        /// <summary>
        /// cboMode_SelectedIndexChanged
        /// </summary>
        private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mode 0 disables URI entry.
            this.lblUri.Enabled = (this.cboMode.SelectedIndex != 0);
            this.txtUri.Enabled = (this.cboMode.SelectedIndex != 0);

            // Mode 2 shows only the commercial number; modes 0 and 1 show URI and database
            // instead.
            bool isVisible = (this.cboMode.SelectedIndex == 2);
            this.txtCommercialNo.Visible = isVisible;
            this.lblUri.Visible = !isVisible;
            this.txtUri.Visible = !isVisible;
            this.lblDatabase.Visible = !isVisible;
            this.txtDatabase.Visible = !isVisible;
        }

        /// <summary>
        /// 配置文件
        /// </summary>
        private string ConfigFileName
        {
            get
            {
                // BaseDirectory normally ends with a path separator, so the file name is appended
                // directly.
                string basePath = AppDomain.CurrentDomain.BaseDirectory;
                string fileName = basePath + "User.Config";
                // User.Config, written after a successful login, takes precedence; App.Config is
                // the fallback when none exists yet.
                return (File.Exists(fileName) ? fileName : basePath + "App.Config");
            }
        }

        /// <summary>
        /// LoadSessionConfigurationElement
        /// </summary>
        private SessionConfigurationElement LoadSessionConfigurationElement(string SessionId)
        {
            // Reads from ConfigFileName, which can be App.Config, while saving always writes
            // User.Config.
            SessionConfigurationSection section = Global.GetSessionConfigurationSection(Global.Configuration(this.ConfigFileName));
            if (section != null)
            {
                // An empty id means the section's Default session.
                if (string.IsNullOrEmpty(SessionId)) { SessionId = section.Default; }
                foreach (SessionConfigurationElement element in section.Sessions)
                {
                    if (element.SessionId == SessionId)
                    {
                        this.chkSaveUser.Checked = true;
                        // Ticks the password box only when a password is stored; an existing tick
                        // is never cleared here.
                        if (!string.IsNullOrEmpty(element.Password)) { this.chkSavePassword.Checked = true; }
                        return element;
                    }
                }
            }
            // Never returns null, so callers can read fields without checking.
            return new SessionConfigurationElement();
        }

        /// <summary>
        /// LoadSessionConfigurationElement
        /// </summary>
        private SessionConfigurationElement LoadSessionConfigurationElement(string Database, string UserId)
        {
            // Unlike the overload above, this one changes no checkboxes.
            SessionConfigurationSection section = Global.GetSessionConfigurationSection(Global.Configuration(this.ConfigFileName));
            if (section != null)
            {
                foreach (SessionConfigurationElement element in section.Sessions)
                {
                    // Database and user id are compared without regard to letter case.
                    if (element.Database.ToUpper() == Database.ToUpper() && element.UserId.ToUpper() == UserId.ToUpper())
                    {
                        return element;
                    }
                }
            }

            return new SessionConfigurationElement();
        }

        /// <summary>
        /// SaveSessionConfigurationElement
        /// </summary>
        private void SaveSessionConfigurationElement(Context context)
        {
            // Always written to User.Config in the base directory, whatever file was read.
            System.Configuration.Configuration UserConfiguration =
                Global.Configuration(AppDomain.CurrentDomain.BaseDirectory + "User.Config");
            SessionConfigurationSection se = Global.GetSessionConfigurationSection(UserConfiguration);
            System.Entity.User.General user = context.User;
            // Reuses the stored element for this database and user so its SessionId stays the
            // same.
            SessionConfigurationElement element = this.LoadSessionConfigurationElement(context.Database, user.ID);
            element.Mode = this.cboMode.SelectedIndex;
            element.CommercialNo = (int)Conversion.Val(this.txtCommercialNo.Text);
            element.Uri = Global.Context.Client.RemoteUri;
            element.Database = context.Database;
            element.UserId = user.ID;
            element.UserName = this.cboUser.Text;
            // The password is stored only when its box is ticked; otherwise an empty string is
            // saved.
            element.Password = (this.chkSavePassword.Checked ? user.Password : string.Empty);
            se.Default = element.SessionId;

            // Removing before adding keeps one entry per SessionId; with the user box unticked the
            // session is dropped while Default still points at its id.
            se.Sessions.Remove(element.SessionId);
            if (this.chkSaveUser.Checked) { se.Sessions.Add(element); }
            
            // Kept as the current config so a later login starts from this session.
            UserConfiguration.Save();
            this._CurrentSessionConfig = element;
        }

        /// <summary>
        /// cboUser_DropDown
        /// </summary>
        private void cboUser_DropDown(object sender, EventArgs e)
        {
            try
            {
                // Rebuilt on every drop-down so newly saved sessions appear; a failure leaves the
                // list empty or partly filled and is shown through Program.ShowException.
                this.cboUser.Items.Clear();
                SessionConfigurationSection section = Global.GetSessionConfigurationSection(Global.Configuration(this.ConfigFileName));
                foreach (SessionConfigurationElement element in section.Sessions)
                {
                    this.cboUser.Items.Add(element);
                }
                // Entries display their UserName, so choosing one yields the element itself in
                // SelectedItem.
                this.cboUser.DisplayMember = "UserName";
                this.cboUser.ValueMember = "SessionId";
            }
            catch (Exception ex) { Program.ShowException(ex); }
        }

        private void cmdSwitch_Click(object sender, EventArgs e)
        {
            this.Switch();
        }

        /// <summary>
        /// Toggles the settings panel and swaps the button image to show which way it will move
        /// next.
        /// </summary>
        private void Switch()
        {
            this.pnlSetting.Visible = !this.pnlSetting.Visible;
            if (this.pnlSetting.Visible)
            {
                // Mono lays a hidden panel out by its design position, not its anchors: it is put above cmdSwitch, in front.
                if (Type.GetType("Mono.Runtime") != null) this.pnlSetting.Location = new Point(this.cmdSwitch.Right - this.pnlSetting.Width, this.cmdSwitch.Top - this.pnlSetting.Height - this.cmdSwitch.Margin.Top);
                // Brought to the front so it is drawn over pnlContent.
                this.pnlSetting.BringToFront();
                this.cmdSwitch.Image = Properties.Resources.GoToPrevious;
            }
            else
            {
                this.cmdSwitch.Image = Properties.Resources.GoToNextHS;
            }
        }

        /// <summary>
        /// 用户在密码文本框按回车快捷键
        /// </summary>
        private void txtPassword_KeyUp(object sender, KeyEventArgs e)
        {
            // PerformClick does nothing while cmdLogin is disabled, so Enter with a blank user
            // name sends nothing.
            if (e.KeyCode == Keys.Return) { this.cmdLogin.PerformClick(); }
        }

        /// <summary>
        ///  提示用户可直接输入通行证登陆系统。例如：张三@121212
        /// </summary>
        private void cboUser_Enter(object sender, EventArgs e)
        {
            // Set on every entry into the box, so the balloon hint is ready whenever it gets
            // focus.
            this.tipInfo.SetToolTip(this.cboUser, "系统支持 \'用户名@商号\' 的用户形式。例如您的用户名为\'张三\'且商号为 123456，则用户栏可以填写: 张三@123456 ");
        }

        private void btnDemo_Click(object sender, EventArgs e)
        {
            // Setting the text first fires cboUser_TextChanged, which enables cmdLogin so the
            // following PerformClick is not ignored; the empty password is hashed because its
            // length is not 32.
            this.cboUser.Text = "Admin@" + "123456";
            this.txtPassword.Text = "";
            this.cmdLogin.PerformClick();
        }
    }
}
