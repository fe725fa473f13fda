using Infrastructure;

namespace Client.Entity.Transaction.Adjustment
{
    /// <summary>
    /// Save and Posting of the warehouse adjustment handler (the rest of the class is in
    /// Handler.cs): each checks its right in the registry, then passes the command on to
    /// Global.Execute.
    /// </summary>
    public partial class Handler
    {
        #region 构造函数
        public Handler()
        {
        }

        /// <summary>
        /// The client runs one session, Global.Session, and the handler reaches it through Global
        /// (Registry, Execute), so the session passed here is not kept.
        /// </summary>
        public Handler(Session session)
            : this()
        {
        }
        #endregion

        /// <summary>
        /// A save is checked as a create when Dirty is negative, and as an update otherwise.
        /// </summary>
        private Context Save(Context context)
        {
            try
            {
                string regName = string.Empty;
                bool checkGrant = false;

                System.Entity.Transaction.Adjustment.General entity = (System.Entity.Transaction.Adjustment.General)context.Entity;
                if (entity.Dirty < 0)
                {
                    checkGrant = bool.Parse(this._Registry.AllowCreate.Value.ToString());
                    regName = this._Registry.AllowCreate.Name;
                }
                else
                {
                    checkGrant = bool.Parse(this._Registry.AllowUpdate.Value.ToString());
                    regName = this._Registry.AllowUpdate.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + regName + "'的权限");
                }
            }
            catch (System.Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }

        /// <summary>
        /// Posting needs AllowPosting. If the document is already posted, the request is treated
        /// as un-posting and needs AllowUnPosting instead.
        /// </summary>
        private Context Posting(Context context)
        {
            try
            {
                string regName = string.Empty;
                bool checkGrant = false;

                System.Entity.Transaction.Adjustment.General entity = (System.Entity.Transaction.Adjustment.General)context.Entity;
                if (entity.Posting)
                {
                    checkGrant = bool.Parse(this._Registry.AllowUnPosting.Value.ToString());
                    regName = this._Registry.AllowUnPosting.Name;
                }
                else
                {
                    checkGrant = bool.Parse(this._Registry.AllowPosting.Value.ToString());
                    regName = this._Registry.AllowPosting.Name;
                }

                if (checkGrant)
                {
                    context.ActiveHandler = null;
                    context = Global.Execute(context);
                }
                else
                {
                    throw new System.Exception("没有'" + regName + "'的权限");
                }
            }
            catch (System.Exception ex)
            {
                context.Result = CommandResult.Failure;
                context.Exception = ex;
            }

            return context;
        }
    }
}
