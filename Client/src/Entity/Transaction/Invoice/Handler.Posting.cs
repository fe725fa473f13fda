using Infrastructure;

namespace Client.Entity.Transaction.Invoice
{
    /// <summary>
    /// Save and Posting of the finance invoice handler (the rest of the class is in Handler.cs):
    /// each checks its right in the registry, then passes the command on to Global.Execute.
    /// </summary>
    public partial class Handler
    {
        /// <summary>
        /// A save is checked as a create when Dirty is negative, and as an update otherwise.
        /// </summary>
        private Context Save(Context context)
        {
            try
            {
                string regName = string.Empty;
                bool checkGrant = false;

                System.Entity.Transaction.Invoice.General entity = (System.Entity.Transaction.Invoice.General)context.Entity;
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

                System.Entity.Transaction.Invoice.General entity = (System.Entity.Transaction.Invoice.General)context.Entity;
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
