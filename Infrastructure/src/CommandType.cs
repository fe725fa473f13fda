/*
 * Defines the command values that the UI, folders and handlers pass around. Members are numbered
 * from None at 0 upward in declaration order. The trailing aliases reuse an earlier member's
 * value, so sending an alias is the same as sending its target.
 */
using System;

namespace Infrastructure
{
    /// <summary>
    /// 命令. One command sent under one name and handled under another shares one value (the aliases
    /// at the end); a name that the UI compares through ToString() with a menu item's name keeps a
    /// value of its own.
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// Inserting a member in this list shifts the value of every later member, and also of
        /// every alias set to one of them.
        /// </summary>
        None = 0, Activate, Add, AddNew, Advanced, AdvanceSearch, AllList, Append, Approval, Approve, Approved,
        Attribute, Audit, BatchList, Browse, CancelApprove, Caption, ChangeParent, ChangePassword, Check, Clear,
        ClearAll, Click, CLOSE_VIEW, Comboitems, COMMAND_CLOSE, COMMAND_DELETE, COMMAND_EDIT, COMMAND_NEW, COMMAND_UPDATE,
        Commit, Construct, Copy, CopyHyperlink, CREATE, Create, CreateCategory, Created, CreateNew, CreateSame,
        Cross, Cut, Del, DELETE, Delete, Deleted, Detail, Directory, Discard, DragDrop, Duplicate, Edit, Execute,
        ExecuteReport, Export, FastCreate, Field, Fill, Filter, FirstOpen, Folder, Gather, GetNew, Goto, Group,
        HasChild, HasParent, HTML, IC, Import, Init, Initial, Insert, Inspect, Instance, IsSameParent, LIST, List,
        ListBill, ListItem, ListPost, ListUnpagedData, Load, LoadAll, LoadChild, LoadDefault, LoadForEdit, LoadRegistry,
        LoadView, LOG_OFF_SUCCESS, Login, Logout, Lookup, MarkedDeleted, Modi, Modified, Modify, ModifyBatchly,
        Move, Nature, NAVIGATE, New, NewEntity, NewItem, NotApproved, Null, OffShelves, OnShelves, Open, OpenIt,
        Options, PanelCopy, PanelCreateNew, PanelModify, PanelPosting, PanelView, Partition, PartsPrice, Paste,
        PasteLink, Pick, Post, Posting, Postout, Preload, Print, PrintSetting, Properties, Property, PropGrid,
        Purge, Qrcode, Query, Read, ReadProfile, Recycle, Reference, Refresh, Reload, Remove, Rename, Request,
        Reset, Restore, RestoreFromRecycle, Reuseable, Revise, SAVE, Save, Saveas, Search, SearchEntity, Select,
        Setting, ShortLoad, ShortSave, Submit, Summary, Text, Tracks, TreeView, Undeleted, Update, Use, View, Void,
        Voucher, Worklog, Write, WriteProfile,

        /// <summary>
        /// An alias equals its target, so value comparisons treat the pair as one command, and a
        /// switch cannot hold both as case labels. ToString on a shared value may return either
        /// name. Chat equals None, which is 0 and also the enum's default value.
        /// </summary>
        SaveAs = Update, REMOVE_USER_DEFINE_ENTITY = Update, LOAD = Load, SEARCH = Search, MOVE = Move,
        REFRESH = Refresh, GetByCondition = ChangePassword, Scanning = Login, SignUp = Login, SignOut = Logout,
        SelectReference = Reference, CloudFramework = Worklog, SendSMS = Execute, Chat = None, PickEntity = Pick
    }
}
