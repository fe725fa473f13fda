/*
 * Groups five finance document settings nodes under one parent: bills, expenses, payments,
 * vouchers and invoices. Each child is created by its field initializer, whose constructor builds
 * its own settings. This constructor then links each child by setting its Parent and appending it
 * to Children, in the order listed. The IEntity members forward to the inherited Entity members.
 */
using System.Collections.Generic;

namespace Client.Registry
{
  public class EntityTransactionFinance : Entity, IEntity
  {
    public EntityTransactionFinanceBill Bill
    {
      get { return _Bill; }
    }
    public EntityTransactionFinanceExpense Expense
    {
      get { return _Expense; }
    }
    public EntityTransactionFinancePayment Payment
    {
      get { return _Payment; }
    }
    public EntityTransactionFinanceVoucher Voucher
    {
      get { return _Voucher; }
    }
    public EntityTransactionFinanceInvoice Invoice
    {
      get { return _Invoice; }
    }

    /// <summary>
    /// Field initializers run before the constructor body, so each child already holds its own
    /// settings when it is attached.
    /// </summary>
    private EntityTransactionFinanceBill _Bill = new EntityTransactionFinanceBill();
    private EntityTransactionFinanceExpense _Expense = new EntityTransactionFinanceExpense();
    private EntityTransactionFinancePayment _Payment = new EntityTransactionFinancePayment();
    private EntityTransactionFinanceVoucher _Voucher = new EntityTransactionFinanceVoucher();
    private EntityTransactionFinanceInvoice _Invoice = new EntityTransactionFinanceInvoice();

    public EntityTransactionFinance()
    {
      // The ID is the full runtime type name, for example
      // Client.Registry.EntityTransactionFinance.
      ID = GetType().ToString();
      Name = "财务管理设置";
      Grouping = true;

      // The order of these Add calls fixes the order of Children.
      _Bill.Parent = this;
      Children.Add(_Bill);

      _Expense.Parent = this;
      Children.Add(_Expense);

      _Payment.Parent = this;
      Children.Add(_Payment);

      _Voucher.Parent = this;
      Children.Add(_Voucher);

      _Invoice.Parent = this;
      Children.Add(_Invoice);
    }

    /// <summary>
    /// These explicit IEntity members forward to the inherited Entity members, so interface callers
    /// see the same state.
    /// </summary>
    string IEntity.ID
    {
      get { return ID; }
      set { ID = value; }
    }
    string IEntity.Name
    {
      get { return Name; }
      set { Name = value; }
    }
    bool IEntity.Grouping
    {
      get { return Grouping; }
      set { Grouping = value; }
    }
    object IEntity.Value
    {
      get { return Value; }
      set { Value = value; }
    }
    IEntity IEntity.Parent
    {
      get { return Parent; }
      set { Parent = value; }
    }
    List<IEntity> IEntity.Children
    {
      get { return Children; }
    }
  }
}
