/*
 * Applies the same permission-gated dispatch as the warehouse-transform handler to finance
 * vouchers. Each command is checked against the voucher entries of the transaction registry and
 * forwarded to Global.Execute with ActiveHandler cleared. Any denial or exception becomes a
 * Failure on the context. Save and Submit go to this partial class's Save and Posting members.
 */
namespace Client.Entity.Transaction.Voucher
{
    using Infrastructure;

    public partial class Handler : IHandler
	{
		private System.Collections.Generic.List<IHandler> m_IHandlerCollection;

		System.Collections.Generic.List<IHandler> IHandler.IHandlerCollection
		{
			get
			{
				if (this.m_IHandlerCollection == null)
				{
					this.m_IHandlerCollection = new System.Collections.Generic.List<IHandler>();
				}
				return this.m_IHandlerCollection;
			}
		}

		Context IHandler.Execute(Context context)
		{
			if (context.ActiveHandler == null)
			{
				return context;
			}
			// base.GetType() still returns the runtime type, so this compares against
			// Client.Entity.Transaction.Voucher exactly, as the other handlers do with
			// this.GetType().
			if (context.ActiveHandler.GetType().Namespace != base.GetType().Namespace)
			{
				return context;
			}
			if (this.m_IHandlerCollection != null)
			{
				foreach (IHandler handler in this.m_IHandlerCollection)
				{
					// Each child gets the same context instance. One Cancel ends Execute at once,
					// and neither the remaining children nor the command itself runs.
					if (handler.Execute(context).Result == CommandResult.Cancel)
					{
						return context;
					}
				}
			}
			if (context.Result == CommandResult.None)
			{
				switch (context.Command)
				{
				case CommandType.Create:
					context = this.Create(context);
					break;
				case CommandType.Load:
				case CommandType.LoadForEdit:
					context = this.Load(context);
					break;
				case CommandType.Save:
					context = this.Save(context);
					break;
				case CommandType.Update:
					context = this.Update(context);
					break;
				case CommandType.Delete:
					context = this.Delete(context);
					break;
				case CommandType.Move:
					context = this.Move(context);
					break;
				case CommandType.List:
					context = this.List(context);
					break;
				case CommandType.Search:
					context = this.Search(context);
					break;
				case CommandType.Submit:
                    context = Posting(context);
					break;
				}
			}
			return context;
		}

		private Context Delete(Context context)
		{
			try
			{
				// A null registry Value throws NullReferenceException, which is caught below, so
				// an unset permission ends as Failure rather than being read as allowed or denied.
				if (bool.Parse(this._Registry.AllowDelete.Value.ToString()))
				{
					context.ActiveHandler = null;
					context = Global.Execute(context);
				}
				else
				{
					// Thrown only to reach the catch below, which turns it into Failure; callers
					// see the message through context.Exception.
					throw new System.Exception("没有'" + this._Registry.AllowDelete.Name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		private Context Move(Context context)
		{
			try
			{
				if (bool.Parse(this._Registry.AllowMove.Value.ToString()))
				{
					context.ActiveHandler = null;
					context = Global.Execute(context);
				}
				else
				{
					throw new System.Exception("没有'" + this._Registry.AllowMove.Name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		private Context List(Context context)
		{
			try
			{
				if (bool.Parse(this._Registry.AllowList.Value.ToString()))
				{
					context.ActiveHandler = null;
					context = Global.Execute(context);
				}
				else
				{
					throw new System.Exception("没有'" + this._Registry.AllowList.Name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		private Context Search(Context context)
		{
			try
			{
				if (bool.Parse(this._Registry.AllowSearch.Value.ToString()))
				{
					context.ActiveHandler = null;
					context = Global.Execute(context);
				}
				else
				{
					throw new System.Exception("没有'" + this._Registry.AllowSearch.Name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		private Context Create(Context context)
		{
			try
			{
				if (bool.Parse(this._Registry.AllowCreate.Value.ToString()))
				{
					context.ActiveHandler = null;
					context = Global.Execute(context);
				}
				else
				{
					throw new System.Exception("没有'" + this._Registry.AllowCreate.Name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		private Context Load(Context context)
		{
			try
			{
				// Opening a voucher for editing passes with the read permission alone; the update
				// permission is checked only when Update runs.
				if (bool.Parse(this._Registry.AllowRead.Value.ToString()))
				{
					context.ActiveHandler = null;
					context = Global.Execute(context);
				}
				else
				{
					throw new System.Exception("没有'" + this._Registry.AllowRead.Name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		private Context Update(Context context)
		{
			try
			{
                // Casting first means a non-voucher entity fails before the permission is read,
                // while a null entity passes the cast and is forwarded unchanged.
                System.Entity.Transaction.Voucher.General general = (System.Entity.Transaction.Voucher.General) context.Entity;
				bool flag = bool.Parse(this._Registry.AllowUpdate.Value.ToString());
				string name = this._Registry.AllowUpdate.Name;
				if (flag)
				{
					context.ActiveHandler = null;
					// The context Global.Execute returns replaces the local variable, so the
					// caller gets that object, which need not be the one it passed in.
					context = Global.Execute(context);
				}
				else
				{
					throw new System.Exception("没有'" + name + "'的权限");
				}
			}
			catch (System.Exception exception)
			{
				context.Result = CommandResult.Failure;
				context.Exception = exception;
			}
			return context;
		}

		/// <summary>
		/// Voucher permissions come from the finance branch of the transaction registry and are
		/// read once, when each handler instance is created.
		/// </summary>
		private global::Client.Registry.EntityTransactionFinanceVoucher _Registry = Global.Registry.Transaction.Finance.Voucher;
	}
}
