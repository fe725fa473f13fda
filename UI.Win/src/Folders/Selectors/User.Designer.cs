using System;
using UI.Win.Resources;
using Client.Interface;
using Infrastructure;
namespace UI.Win.Folders.Selectors
{
    [System.ComponentModel.DesignTimeVisible(false),System.ComponentModel.ToolboxItem(false)]
    public class User : System.Windows.Forms.UserControl,IUnknown,IPanel,IHandler
    {
        #region 生成器自动生成的自定义标识符号
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripButton btnLastPage;
        private System.Windows.Forms.ToolStripLabel lblPage;
        private System.Windows.Forms.ToolStripButton btnPreviousPage;
        private System.Windows.Forms.ToolStripButton btnFirstPage;
        private System.Windows.Forms.ToolStripButton btnCreateNew;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripButton btnSearch;
        private System.Windows.Forms.ToolStripTextBox txtKeyword;
        private System.Windows.Forms.ToolStripComboBox cboCondition;
        private System.Windows.Forms.ToolStripComboBox cboFields;
        private System.Windows.Forms.ToolStripLabel lblSearch;
        private System.Windows.Forms.ToolStrip ToolBar;
        private System.Windows.Forms.ToolStripButton btnNextPage;
        private System.Windows.Forms.TabPage pgBrowse;
        private System.Windows.Forms.ListView lvwData;
        private System.Windows.Forms.TabPage pgRecent;
        private System.Windows.Forms.TabControl tabLayout;
        private System.Windows.Forms.Panel pnlContent;
        #endregion

        #region SearchEvents
        /// <summary>
        ///  切换页面。
        /// </summary>
        public event System.EventHandler Paging;

        /// <summary>
        /// 搜索。
        /// </summary>
        public event System.EventHandler Search;
        #endregion

        private int  _PageCount =1;
        public  int PageCount{
            get{return _PageCount;}
            set{
                _PageCount=value;
                RefreshPageInfo();
            }
        }
        private int _PageIndex =1;
        public int PageIndex{
            get{return _PageIndex;}
            set{
                _PageIndex =value;
                RefreshPageInfo();
            }
        }
        /// <summary>
        /// 刷新页面按钮属性
        /// </summary>
        private void RefreshPageInfo()
        {
            lblPage.Text =_PageIndex.ToString() +" / " +_PageCount.ToString();
            btnFirstPage.Visible =!(_PageIndex==1);
            btnPreviousPage.Visible =!(_PageIndex==1);
            btnNextPage.Visible  =!(_PageIndex==_PageCount);
            btnLastPage.Visible =!(_PageIndex==_PageCount);
            lblPage.Visible =!(_PageCount ==1);
        }
        /// <summary>
        ///  选择项目触发
        /// </summary>
        public event ItemSelectedHandler ItemSelected;
        /// <summary>
        /// 初始化数据
        /// </summary>
        public User()
        {
            InitializeComponent();    
            this.Load +=new System.EventHandler(this.UserControl_Load);
        }
        #region IUnknown Members
        object IUnknown.QueryInterface(InterfaceId iid)
        {
            IUnknown iu =null;
            switch(iid)
            {
                case  InterfaceId.IPanel: case InterfaceId.IHandler: case InterfaceId.IUnknown:
                    iu =this;
                    break;
                default:
                    break;
            }
            return iu;
        }

        bool IUnknown.Release(ref bool Cancel)
        {
            throw new System.NotSupportedException();
        }
        #endregion

        #region IHandler Members
        Infrastructure.Context Infrastructure.IHandler.Execute(Infrastructure.Context context)
        {
            throw new System.NotSupportedException();
        }

        System.Collections.Generic.List<Infrastructure.IHandler> Infrastructure.IHandler.IHandlerCollection
        {
            get { throw new System.NotSupportedException(); }
        }
        #endregion

        #region IPanel Members

        object IPanel.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                Parent =(System.Windows.Forms.Control)value;
                Dock =System.Windows.Forms.DockStyle.Fill;
            }
        }
        #endregion

        /// <summary>
        /// 清空列表项目
        /// </summary>
        public void ClearData()
        {
            lvwData.Items.Clear();
        }

        /// <summary>
        /// 初始化列表项目
        /// </summary>
        public System.Collections.Generic.List<System.Entity.General.FieldEntry> DataFields
        {
            set
            {
                //创建列
                if(lvwData.Columns.Count >0)return;
                foreach(System.Entity.General.FieldEntry fld in value)
                {
                    System.Windows.Forms.ColumnHeader c =new System.Windows.Forms.ColumnHeader();
                    c.Text =fld.Name;
                    c.Name =fld.ID;
                    c.Width =fld.Width/13;
                    if (!fld.Visible) { c.Width = 0; } //不可见的不显示
                    if(fld.Type == "N"){c.TextAlign =System.Windows.Forms.HorizontalAlignment.Right;} //数字右对齐
                    lvwData.Columns.Add(c);
                }
            }
        }

        INode _INode =null;
        public INode Node
        {
            get
            {
                return _INode;
            }
            set
            {
                //展开数据目录
                _INode = value;
                lvwData.Items.Clear();
                foreach(INode n in _INode.Children)
                {
                    try{
                        System.Windows.Forms.ListViewItem lvi =lvwData.Items.Add(n.Name);
                        lvi.Tag =n;
                        lvi.Name =n.ID;
                    }
                    catch{}
                }
            }
        }

        public bool AllowSelectFolder =false; // 是否允许文件夹被选。
        /// <summary>
        /// 显示文档
        /// </summary>
        public System.Collections.Generic.List<System.Entity.User.General> Entities 
        {
            set
            {
                if(lvwData.Columns.Count ==0)return;
                foreach(System.Entity.User.General d in value)
                {
                    Show(d);
                }
            }
        }

        /// <summary>
        /// 显示文档
        /// </summary>
        /// <param name="ety">Document</param>
        private void Show(System.Entity.User.General ety)
        {
            System.Windows.Forms.ListViewItem lvi =SearchListViewItem(ety.ID);
            if(lvi ==null)
            {
                lvi =lvwData.Items.Add(ety.Name);
            }
            if(!ety.Grouping)
            {
                lvi.Tag =ety;
                lvi.ImageIndex =0;
            }
            lvi.Name =ety.ID;
            lvi.Text =ety.Name;
            for(int i=1;i<lvwData.Columns.Count;i++)
            {
                System.Windows.Forms.ListViewItem.ListViewSubItem lvsi =null;
                if(lvi.SubItems.Count >i) { lvsi =lvi.SubItems[i]; }
                if(lvsi ==null) { lvsi =new System.Windows.Forms.ListViewItem.ListViewSubItem();}
                switch(lvwData.Columns[i].Name)
                {
                    case "CreateName":
                        lvsi.Text =ety.CreatorName;break;
                    case "LOGINTIME":
                        lvsi.Text = ety.LoginTime.ToLongDateString() + ety.LoginTime.ToLongTimeString();
                        break;
                    case "LOGINTIMES":
                        if (ety.LoginTimes == 0)
                        {
                            break;
                        }
                        else
                        {
                            lvsi.Text = ety.LoginTimes.ToString();
                        }
                       break;
                    case "Description":
                        lvsi.Text =ety.Description;break;
                    default:
                        break;
                }
                if(lvi.SubItems.Count <=i) { lvi.SubItems.Add(lvsi); }
            }
        }
        /// <summary>
        /// 查找列表项目
        /// </summary>
        /// <param name="Name">项目名称</param>
        /// <returns>返回ListViewItem</returns>
        private System.Windows.Forms.ListViewItem SearchListViewItem(string Name)
        {
            foreach(System.Windows.Forms.ListViewItem lvi in lvwData.Items)
            {
                if(lvi.Name.ToUpper() ==Name.ToUpper()){return lvi;}
            }
            return null;
        }
        private void btnCreateNew_Click(object sender, System.EventArgs e)
        {
            //获取选择节点
            INode nd =_INode; //当前节点
            if(lvwData.SelectedItems.Count ==1)
            {
                System.Windows.Forms.ListViewItem lvi=lvwData.SelectedItems[0];
                if(!(lvi.Tag ==null))
                   if(lvi.Tag.GetType() ==_INode.GetType()){nd =(INode)lvi.Tag;}
            }
            //获取操作目录
            IHandler iHandler;
            iHandler=(IHandler)((IUnknown)nd).QueryInterface(InterfaceId.IHandler);
            if(iHandler==null){return;}
            Context ctx =new Context();
            ctx.Command =CommandType.NewItem;
            ctx.Parameter =(bool)false;
            ctx =iHandler.Execute(ctx);
            if(ctx.Result == CommandResult.Success) 
            {
                ShowEntity(ctx.Data as System.Entity.User.General);
            }
        }
        public void ShowEntity(System.Entity.User.General entity)
        {
            UI.Win.Forms.EntityUser f =new UI.Win.Forms.EntityUser();
            new UI.Win.Forms.Entity(f).Show();
            f.Current =entity;
            f.Execute +=new ExecuteEventHandler(this.entityForm_Execute);
        }
        #region 列表
        /// <summary>
        /// 列表双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_DoubleClick(object sender, System.EventArgs e)
        {
            if(lvwData.SelectedItems.Count ==0){return;}
            System.Windows.Forms.ListViewItem lvi=lvwData.SelectedItems[0];
            if(lvi.Tag  ==null){return;}
            if(lvi.Tag.GetType() ==_INode.GetType())
            {
                _INode.List((INode)lvi.Tag);
                return;
            }
            if(ItemSelected !=null){ItemSelected(lvwData.SelectedItems);}
        }
        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Load(object sender, System.EventArgs e)
        {
            lvwData.View =System.Windows.Forms.View.Details;
            lvwData.BorderStyle =System.Windows.Forms.BorderStyle.None;
            lvwData.HideSelection =false;
            lvwData.FullRowSelect =true;
            lvwData.MouseUp +=new System.Windows.Forms.MouseEventHandler(this.lvwData_MouseUp);
            lvwData.DoubleClick +=new EventHandler(this.lvwData_DoubleClick);
            lvwData.ColumnClick +=new System.Windows.Forms.ColumnClickEventHandler(LvwData_ColumnClick);
            btnCreateNew.Click +=new EventHandler(btnCreateNew_Click);
            txtKeyword.TextChanged +=new EventHandler(txtKeyword_TextChanged);
            tabLayout.Selected +=new System.Windows.Forms.TabControlEventHandler(tabLayout_Selected);

            btnFirstPage.Click +=new EventHandler(btnFirstPage_Click);
            btnPreviousPage.Click +=new EventHandler(btnPreviousPage_Click);
            btnNextPage.Click +=new EventHandler(btnNextPage_Click);
            btnLastPage.Click +=new EventHandler(btnLastPage_Click);
            btnOK.Click +=new EventHandler(this.btnOK_Click);
            btnSearch.Click +=new EventHandler(this.btnSearch_Click);
            lvwData.ItemSelectionChanged +=new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwData_ItemSelectionChanged);
            lvwData.SmallImageList =IconResources.ImageList;
            lvwData.LargeImageList =IconResources.ImageList;
            txtKeyword.KeyUp +=new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyUp);
        }

        private void LvwData_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            //降序
            if(lvwData.Sorting == System.Windows.Forms.SortOrder.Descending){lvwData.Sorting =System.Windows.Forms.SortOrder.Ascending;}
            else{lvwData.Sorting =System.Windows.Forms.SortOrder.Descending;}
            lvwData.ListViewItemSorter =new ListViewItemComparer(e.Column,lvwData.Sorting);
        }

        private void txtKeyword_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == System.Windows.Forms.Keys.Return){btnSearch_Click(sender,e);}
        }

        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            _Keyword =txtKeyword.Text.Trim();
            if(string.IsNullOrEmpty(_Keyword)){return;}
            if(Search !=null){Search(sender,new SearchEventArgs(_Keyword));}
        }

        private void lvwData_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
        {
            btnOK.Visible =false;
            btnOK.Enabled =false;
            if(lvwData.SelectedItems.Count ==0){return;}

            foreach(System.Windows.Forms.ListViewItem lvi in lvwData.SelectedItems)
            {
                if(lvi.Tag ==null){return;}
                if(_INode !=null && lvi.Tag.GetType() ==_INode.GetType() && !AllowSelectFolder){return;}
            }
            btnOK.Enabled =true;
            btnOK.Visible =true;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if(lvwData.SelectedItems.Count ==0){return;}
            foreach( System.Windows.Forms.ListViewItem lvi in  lvwData.SelectedItems)
            {
                if(_INode !=null && lvi.Tag.GetType() ==_INode.GetType() && !AllowSelectFolder)
                {
                    _INode.List((INode)lvi.Tag);
                    return;
                }
            }
            if(ItemSelected !=null){ItemSelected(lvwData.SelectedItems);}
        }
        /// <summary>
        /// 切换窗体
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void tabLayout_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            //修改列表的parent
            if(e.TabPage.Name == pgBrowse.Name){lvwData.Parent =pgBrowse;}
            else if(e.TabPage.Name == pgRecent.Name){lvwData.Parent =pgRecent;}
        }
        #endregion
        #region 列表右键
        /// <summary>
        /// 列表右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwData_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                System.Windows.Forms.ListViewItem lvi =lvwData.HitTest(e.X,e.Y).Item;
                bool bj=(lvi==null || lvi.Tag==null);
                INode nd =_INode;
                if(!bj && lvi.Tag.GetType()==_INode.GetType()){nd =(INode)lvi.Tag;}
                System.Windows.Forms.ContextMenu ctmMenu =((Path)nd).ContextMenu;
                System.Entity.User.General entity =new System.Entity.User.General();
                if(!bj)
                {
                    foreach(System.Windows.Forms.MenuItem mi in ctmMenu.MenuItems)
                    {
                        if(lvi.Tag.GetType() ==entity.GetType())
                        {
                            entity =(System.Entity.User.General)lvi.Tag;
                            mi.Tag =entity;
                            if(mi.Name ==CommandType.NewItem.ToString())
                            {
                                mi.Visible=false;
                            }
                            if(mi.Name ==CommandType.Edit.ToString())
                            {
                                mi.Visible=true;
                            }
                            if(mi.Name ==CommandType.Properties.ToString())
                            {
                                mi.Visible=true;
                            }
                            if(mi.Name ==CommandType.Restore.ToString())
                            {
                                mi.Enabled=true;
                            }
                            if(mi.Name ==CommandType.Delete.ToString())
                            {
                                mi.Visible=false;
                            }
                        }
                        Program.UpdateContextMenu(mi,lvi.Text);
                    }
                    if(lvi.Tag.GetType() ==entity.GetType())
                    {
                        string contact =entity.UserName+"@"+Client.Global.Context.Database;
                        ctmMenu.MenuItems.Add("-");
                        ctmMenu.MenuItems.Add("发送消息",delegate{Program.OpenThread(contact);});
                        ctmMenu.MenuItems.Add("添加联系人",delegate{Client.Global.Messenger.AddContact(contact);});
                    }
                }
                if(ctmMenu.MenuItems.Count >0){ctmMenu.Show(this,new System.Drawing.Point(e.X,e.Y));}
            }
        }
        private Infrastructure.Context entityForm_Execute(Infrastructure.Context context)
        {
            Show((System.Entity.User.General)(context.Entity));
            return null;
        }
    #endregion


        private void btnFirstPage_Click(object sender, System.EventArgs e)
        {
            _PageIndex =1;
            if(string.IsNullOrEmpty(_Keyword))
            {
                Paging(this,e);
            }else
            {
                if(Search !=null){Search(sender,new SearchEventArgs(_Keyword));}
            }
        }

        private void btnPreviousPage_Click(object sender, System.EventArgs e)
        {
            _PageIndex -=1;
            if(_PageIndex <1) {_PageIndex =1;}
            if(string.IsNullOrEmpty(_Keyword))
            {
                Paging(this,e);
            }else
            {
                if(Search !=null){Search(sender,new SearchEventArgs(_Keyword));}
            }
        }

        private void btnNextPage_Click(object sender, System.EventArgs e)
        {
            _PageIndex +=1;
            if(_PageIndex >_PageCount) {_PageIndex =_PageCount;}
            if(string.IsNullOrEmpty(_Keyword))
            {
                Paging(this,e);
            }else
            {
                if(Search !=null){Search(sender,new SearchEventArgs(_Keyword));}
            }
        }

        private void btnLastPage_Click(object sender, System.EventArgs e)
        {
            _PageIndex =_PageCount;
            if(string.IsNullOrEmpty(_Keyword))
            {
                Paging(this,e);
            }else
            {
                if(Search !=null){Search(sender,new SearchEventArgs(_Keyword));}
            }
        }
        /// <summary>
        /// 关键字
        /// </summary>
        private string _Keyword =string.Empty;
        public string Keyword
        {
            get{return _Keyword;}
            set{
                txtKeyword.Text =value.Trim();
                //抢夺焦点
                txtKeyword.Focus();
                txtKeyword.SelectionStart =0;
                txtKeyword.SelectionLength =value.Length;

            }
        }
        /// <summary>
        /// txtKeyword文字改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtKeyword_TextChanged(object sender, System.EventArgs e)
        {
            btnSearch.Enabled = !string.IsNullOrEmpty(txtKeyword.Text.Trim());
        }
        /// <summary> 清理所有正在使用的资源。</summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User));
            this.btnLastPage = new System.Windows.Forms.ToolStripButton();
            this.lblPage = new System.Windows.Forms.ToolStripLabel();
            this.btnPreviousPage = new System.Windows.Forms.ToolStripButton();
            this.btnFirstPage = new System.Windows.Forms.ToolStripButton();
            this.btnCreateNew = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnSearch = new System.Windows.Forms.ToolStripButton();
            this.txtKeyword = new System.Windows.Forms.ToolStripTextBox();
            this.cboCondition = new System.Windows.Forms.ToolStripComboBox();
            this.cboFields = new System.Windows.Forms.ToolStripComboBox();
            this.lblSearch = new System.Windows.Forms.ToolStripLabel();
            this.ToolBar = new System.Windows.Forms.ToolStrip();
            this.btnNextPage = new System.Windows.Forms.ToolStripButton();
            this.pgBrowse = new System.Windows.Forms.TabPage();
            this.lvwData = new System.Windows.Forms.ListView();
            this.pgRecent = new System.Windows.Forms.TabPage();
            this.tabLayout = new System.Windows.Forms.TabControl();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.ToolBar.SuspendLayout();
            this.pgRecent.SuspendLayout();
            this.tabLayout.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLastPage
            // 
            this.btnLastPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnLastPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnLastPage.Image = ((System.Drawing.Image)(resources.GetObject("btnLastPage.Image")));
            this.btnLastPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(23, 17);
            this.btnLastPage.Text = ">|";
            this.btnLastPage.ToolTipText = "最末页";
            // 
            // lblPage
            // 
            this.lblPage.BackColor = System.Drawing.SystemColors.Window;
            this.lblPage.Name = "lblPage";
            this.lblPage.Size = new System.Drawing.Size(41, 13);
            this.lblPage.Text = "1 / 100";
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnPreviousPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPreviousPage.Image = ((System.Drawing.Image)(resources.GetObject("btnPreviousPage.Image")));
            this.btnPreviousPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Size = new System.Drawing.Size(23, 17);
            this.btnPreviousPage.Text = "<";
            this.btnPreviousPage.ToolTipText = "上一页";
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnFirstPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFirstPage.Image = ((System.Drawing.Image)(resources.GetObject("btnFirstPage.Image")));
            this.btnFirstPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(23, 17);
            this.btnFirstPage.Text = "|<";
            this.btnFirstPage.ToolTipText = "第一页";
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.BackColor = System.Drawing.SystemColors.Window;
            this.btnCreateNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(23, 22);
            this.btnCreateNew.Text = "+";
            this.btnCreateNew.ToolTipText = "新建用户";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.Enabled = false;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(23, 22);
            this.btnOK.Text = "✔";
            this.btnOK.ToolTipText = "选择当前选中对象";
            this.btnOK.Visible = false;
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.SystemColors.Window;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSearch.Enabled = false;
            this.btnSearch.Image = global::UI.Win.Properties.Resources.search;
            this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 22);
            this.btnSearch.Text = "查找";
            this.btnSearch.ToolTipText = "查找";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(240, 25);
            // 
            // cboCondition
            // 
            this.cboCondition.AutoSize = false;
            this.cboCondition.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cboCondition.Name = "cboCondition";
            this.cboCondition.Size = new System.Drawing.Size(50, 21);
            this.cboCondition.Text = "包含";
            this.cboCondition.Visible = false;
            // 
            // cboFields
            // 
            this.cboFields.AutoSize = false;
            this.cboFields.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cboFields.Name = "cboFields";
            this.cboFields.Size = new System.Drawing.Size(70, 21);
            this.cboFields.Text = "名称";
            this.cboFields.Visible = false;
            // 
            // lblSearch
            // 
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(35, 22);
            this.lblSearch.Text = "搜索:";
            // 
            // ToolBar
            // 
            this.ToolBar.AutoSize = false;
            this.ToolBar.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ToolBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblSearch,
            this.cboFields,
            this.cboCondition,
            this.txtKeyword,
            this.btnSearch,
            this.btnOK,
            this.btnCreateNew,
            this.btnFirstPage,
            this.btnPreviousPage,
            this.lblPage,
            this.btnNextPage,
            this.btnLastPage});
            this.ToolBar.Location = new System.Drawing.Point(0, 268);
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.Padding = new System.Windows.Forms.Padding(0, 0, 1, 5);
            this.ToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolBar.Size = new System.Drawing.Size(498, 30);
            this.ToolBar.TabIndex = 3;
            // 
            // btnNextPage
            // 
            this.btnNextPage.BackColor = System.Drawing.SystemColors.Window;
            this.btnNextPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPage.Image")));
            this.btnNextPage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(23, 17);
            this.btnNextPage.Text = ">";
            this.btnNextPage.ToolTipText = "下一页";
            // 
            // pgBrowse
            // 
            this.pgBrowse.Location = new System.Drawing.Point(4, 22);
            this.pgBrowse.Name = "pgBrowse";
            this.pgBrowse.Padding = new System.Windows.Forms.Padding(3);
            this.pgBrowse.Size = new System.Drawing.Size(492, 237);
            this.pgBrowse.TabIndex = 1;
            this.pgBrowse.Text = "浏览";
            this.pgBrowse.UseVisualStyleBackColor = true;
            // 
            // lvwData
            // 
            this.lvwData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwData.Location = new System.Drawing.Point(3, 3);
            this.lvwData.Name = "lvwData";
            this.lvwData.Size = new System.Drawing.Size(486, 231);
            this.lvwData.TabIndex = 2;
            this.lvwData.UseCompatibleStateImageBehavior = false;
            // 
            // pgRecent
            // 
            this.pgRecent.Controls.Add(this.lvwData);
            this.pgRecent.Location = new System.Drawing.Point(4, 22);
            this.pgRecent.Name = "pgRecent";
            this.pgRecent.Padding = new System.Windows.Forms.Padding(3);
            this.pgRecent.Size = new System.Drawing.Size(492, 237);
            this.pgRecent.TabIndex = 0;
            this.pgRecent.Text = "最近使用";
            this.pgRecent.UseVisualStyleBackColor = true;
            // 
            // tabLayout
            // 
            this.tabLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabLayout.Controls.Add(this.pgRecent);
            this.tabLayout.Controls.Add(this.pgBrowse);
            this.tabLayout.Location = new System.Drawing.Point(-1, 3);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.SelectedIndex = 0;
            this.tabLayout.Size = new System.Drawing.Size(500, 263);
            this.tabLayout.TabIndex = 2;
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlContent.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlContent.Controls.Add(this.tabLayout);
            this.pnlContent.Controls.Add(this.ToolBar);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.MinimumSize = new System.Drawing.Size(500, 300);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(500, 300);
            this.pnlContent.TabIndex = 2;
            // 
            // User
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "User";
            this.Size = new System.Drawing.Size(500, 300);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.pgRecent.ResumeLayout(false);
            this.tabLayout.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    #endregion
    }
}
