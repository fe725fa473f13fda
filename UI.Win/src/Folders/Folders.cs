/*
 * Builds the Explorer's folder tree for the desktop client. RootFolder lists the four centres,
 * each GroupFolder lists its sub-groups or leaves, and every leaf is either an EntityFolder or a
 * ReportFolder. An EntityFolder binds a registry node, a selector control, an entity type and a
 * handler, while a ReportFolder carries only a registry node. Each folder takes its name from its
 * registry node in its constructor and builds new child objects on every CreateChildren call.
 * Leaves differ in which command IsCreateCommand treats as creation and in the namespace stamped
 * on new records. That stamp is how one entity type and one handler serve several folders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Client;
using Infrastructure;

namespace UI.Win.Folders
{
    #region 实体文件夹的基类

    /// <summary>
    /// The folder of one entity type: its selector panel and the records it lists.
    /// The folder's name is its registry node's.
    /// </summary>
    public abstract class EntityFolder<TSelector, TEntity> : Path
        where TSelector : Control
        where TEntity : System.Entity.General, new()
    {
        /// <summary>
        /// This runs before the derived constructor body, yet the virtual Registry and
        /// EntityNamespace it reaches already resolve to the derived overrides. These work at this
        /// point because every override here reads only Global.Registry, constants or type names,
        /// never instance fields. A folder whose Registry is null keeps its Name unchanged.
        /// </summary>
        protected EntityFolder()
        {
            if (this.Registry != null) this.Name = this.Registry.Name;
            // The Namespace is taken from a throwaway new record, so it equals EntityNamespace
            // when that is set and the entity type's own default otherwise.
            this.Namespace = this.NewEntity().Namespace;
        }

        /// <summary>
        /// The namespace of the folder's records where one entity type serves several folders
        /// (purchase and sale documents are both Trade records); null keeps the type's own.
        /// </summary>
        protected virtual string EntityNamespace
        {
            get { return null; }
        }

        protected override Type SelectorType
        {
            get { return typeof(TSelector); }
        }

        /// <summary>
        /// Every new record for the folder comes from here, so it carries the folder's namespace.
        /// The four Trade folders share one entity type and one handler and differ only by this
        /// stamp.
        /// </summary>
        protected override System.Entity.General NewEntity()
        {
            TEntity entity = new TEntity();
            if (this.EntityNamespace != null) entity.Namespace = this.EntityNamespace;
            return entity;
        }
    }

    /// <summary>
    /// A folder that only holds other folders; its name is its registry node's without 设置.
    /// </summary>
    public abstract class GroupFolder : Path
    {
        protected GroupFolder()
        {
            // Replace removes every occurrence of 设置 from the node's name, not only a trailing
            // one.
            if (this.Registry != null) this.Name = this.Registry.Name.Replace("设置", string.Empty);
        }

        /// <summary>
        /// Shown when the user may see any folder in it.
        /// </summary>
        public override bool Allowed
        {
            // Returns false when Path already denies this group. Otherwise the group is allowed as
            // soon as one child is, with children checked in CreateChildren order and the check
            // stopping at the first allowed one. Child groups apply the same test, so a centre
            // shows only when some leaf below it is allowed. A group with no children is never
            // shown.
            get
            {
                if (!base.Allowed) return false;
                foreach (Path child in this.CreateChildren())
                {
                    if (child.Allowed) return true;
                }
                return false;
            }
        }
    }

    /// <summary>
    /// A report folder: the registry node of a report (its rights are the report dialogs').
    /// </summary>
    public abstract class ReportFolder : Path
    {
        protected ReportFolder()
        {
            // Names the leaf as EntityFolder does, without the 设置 stripping that groups apply.
            if (this.Registry != null) this.Name = this.Registry.Name;
        }
    }

    #endregion

    #region 根

    /// <summary>
    /// 根文件夹: its own Parent (Explorer climbs the parents until a node is its own); its
    /// children, the top of the tree, are the groups the user may see.
    /// </summary>
    public class RootFolder : GroupFolder
    {
        public RootFolder()
        {
            // Both assignments run after GroupFolder's constructor, so 企业管理 replaces any name
            // taken from a registry node.
            this.Name = "企业管理";
            this.Parent = this;
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // This order is both the display order of the top level and the order
            // GroupFolder.Allowed checks. Each call creates new folder objects.
            return new Path[] { new EntityTransaction(), new EntityBasis(), new EntityReport(), new OA() };
        }
    }

    #endregion
    #region 业务中心

    /// <summary>
    /// 业务中心
    /// </summary>
    public class EntityTransaction : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            // This node's name, minus 设置, becomes the group's label, and Path's check on it can
            // hide the whole centre.
            get { return Global.Registry.Transaction; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Each returned leaf group runs its own Allowed check over its document folders.
            return new Path[] { new EntityTransactionPurchase(), new EntityTransactionSale(), new EntityTransactionWarehouse(), new EntityTransactionFinance() };
        }
    }

    /// <summary>
    /// 采购管理
    /// </summary>
    public class EntityTransactionPurchase : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Purchase; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // These are documents, orders and returns. The documents and returns share the Trade
            // entity and handler, told apart by namespace.
            return new Path[] { new EntityTransactionPurchaseDoc(), new EntityTransactionPurchaseOrder(), new EntityTransactionPurchaseReturn() };
        }
    }

    /// <summary>
    /// 销售管理
    /// </summary>
    public class EntityTransactionSale : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Sale; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            return new Path[] { new EntityTransactionSaleDoc(), new EntityTransactionSaleOrder(), new EntityTransactionSaleReturn() };
        }
    }

    /// <summary>
    /// 仓库管理
    /// </summary>
    public class EntityTransactionWarehouse : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Warehouse; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Five warehouse leaves, each with its own entity type and handler, so none of them
            // needs an EntityNamespace.
            return new Path[] { new EntityTransactionWarehouseAdjustment(), new EntityTransactionWarehouseInventory(), new EntityTransactionWarehouseStock(), new EntityTransactionWarehouseTransfer(), new EntityTransactionWarehouseTransform() };
        }
    }

    /// <summary>
    /// 财务管理
    /// </summary>
    public class EntityTransactionFinance : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Finance; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Five finance leaves. Only the voucher folder changes the load command.
            return new Path[] { new EntityTransactionFinanceBill(), new EntityTransactionFinanceExpense(), new EntityTransactionFinanceInvoice(), new EntityTransactionFinancePayment(), new EntityTransactionFinanceVoucher() };
        }
    }

    /// <summary>
    /// EntityTransactionFinanceBill: Selectors.TransactionFinanceBill, System.Entity.Transaction.Bill.General; its 新建 button sends Create.
    /// </summary>
    public class EntityTransactionFinanceBill : EntityFolder<Selectors.TransactionFinanceBill, System.Entity.Transaction.Bill.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Finance.Bill; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Bill.Handler();
        }

        /// <summary>
        /// True only for Create, the value this folder's 新建 button sends. CREATE and CreateNew are
        /// separate enum values and do not match.
        /// </summary>
        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.Create;
        }
    }

    /// <summary>
    /// EntityTransactionFinanceExpense: Selectors.TransactionFinanceExpense, System.Entity.Transaction.Expense.General; its 新建 button sends List.
    /// </summary>
    public class EntityTransactionFinanceExpense : EntityFolder<Selectors.TransactionFinanceExpense, System.Entity.Transaction.Expense.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Finance.Expense; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Expense.Handler();
        }

        /// <summary>
        /// For expenses, List is the creation command. LIST is a separate value and does not count.
        /// </summary>
        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.List;
        }
    }

    /// <summary>
    /// EntityTransactionFinanceInvoice: Selectors.TransactionFinanceInvoice, System.Entity.Transaction.Invoice.General; its 新建 button sends AddNew.
    /// </summary>
    public class EntityTransactionFinanceInvoice : EntityFolder<Selectors.TransactionFinanceInvoice, System.Entity.Transaction.Invoice.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Finance.Invoice; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Invoice.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // AddNew is the creation command here. No alias shares its value, so New and Create
            // are not treated as creation.
            return command == CommandType.AddNew;
        }
    }

    /// <summary>
    /// EntityTransactionFinancePayment: Selectors.TransactionFinancePayment, System.Entity.Transaction.Payment.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionFinancePayment : EntityFolder<Selectors.TransactionFinancePayment, System.Entity.Transaction.Payment.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Finance.Payment; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Payment.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New is the creation command. No alias in CommandType shares New's value.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionFinanceVoucher: Selectors.TransactionFinanceVoucher, System.Entity.Transaction.Voucher.General; its 新建 button sends Create.
    /// </summary>
    public class EntityTransactionFinanceVoucher : EntityFolder<Selectors.TransactionFinanceVoucher, System.Entity.Transaction.Voucher.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Finance.Voucher; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Voucher.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // Create marks creation, the same as in the bill folder.
            return command == CommandType.Create;
        }

        protected override CommandType LoadCommand
        {
            // This folder reports LoadForEdit as its load command, replacing the base value that
            // Path uses for the other folders.
            get { return CommandType.LoadForEdit; }
        }
    }

    /// <summary>
    /// EntityTransactionPurchaseDoc: Selectors.TransactionPurchaseDoc, System.Entity.Transaction.Trade.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionPurchaseDoc : EntityFolder<Selectors.TransactionPurchaseDoc, System.Entity.Transaction.Trade.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Purchase.Doc; }
        }

        protected override string EntityNamespace
        {
            // NS_PD separates purchase documents from the other three Trade folders, which stamp
            // NS_PR, NS_SD and NS_SR and use the same Trade handler.
            get { return System.Entity.Transaction.Trade.General.NS_PD; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Trade.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // Matches only New. A purchase-order Append does not reach this folder's test.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionPurchaseOrder: Selectors.TransactionPurchaseOrder, System.Entity.Transaction.Order.General; its 新建 button sends Append.
    /// </summary>
    public class EntityTransactionPurchaseOrder : EntityFolder<Selectors.TransactionPurchaseOrder, System.Entity.Transaction.Order.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Purchase.Order; }
        }

        protected override string EntityNamespace
        {
            // The namespace is the Order.General type's CLR namespace with ".PO" appended. The
            // sale-order folder appends ".SO", which keeps the two order lists apart under one
            // handler.
            get { return typeof(System.Entity.Transaction.Order.General).Namespace + ".PO"; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Order.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // Append, unlike the sale orders' New, is the creation command for purchase orders.
            return command == CommandType.Append;
        }
    }

    /// <summary>
    /// EntityTransactionPurchaseReturn: Selectors.TransactionPurchaseReturn, System.Entity.Transaction.Trade.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionPurchaseReturn : EntityFolder<Selectors.TransactionPurchaseReturn, System.Entity.Transaction.Trade.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Purchase.Return; }
        }

        protected override string EntityNamespace
        {
            // NS_PR is the only thing that sets purchase returns apart from purchase documents,
            // because both use Trade.General and Trade.Handler.
            get { return System.Entity.Transaction.Trade.General.NS_PR; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Trade.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionSaleDoc: Selectors.TransactionSaleDoc, System.Entity.Transaction.Trade.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionSaleDoc : EntityFolder<Selectors.TransactionSaleDoc, System.Entity.Transaction.Trade.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Sale.Doc; }
        }

        protected override string EntityNamespace
        {
            // NS_SD marks sale documents within the shared Trade type.
            get { return System.Entity.Transaction.Trade.General.NS_SD; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Trade.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionSaleOrder: Selectors.TransactionSaleOrder, System.Entity.Transaction.Order.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionSaleOrder : EntityFolder<Selectors.TransactionSaleOrder, System.Entity.Transaction.Order.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Sale.Order; }
        }

        protected override string EntityNamespace
        {
            // Sale orders get ".SO" after the same type namespace that purchase orders extend with
            // ".PO".
            get { return typeof(System.Entity.Transaction.Order.General).Namespace + ".SO"; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Order.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionSaleReturn: Selectors.TransactionSaleReturn, System.Entity.Transaction.Trade.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionSaleReturn : EntityFolder<Selectors.TransactionSaleReturn, System.Entity.Transaction.Trade.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Sale.Return; }
        }

        protected override string EntityNamespace
        {
            // NS_SR marks sale returns within the shared Trade type.
            get { return System.Entity.Transaction.Trade.General.NS_SR; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Trade.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionWarehouseAdjustment: Selectors.TransactionWarehouseAdjustment, System.Entity.Transaction.Adjustment.General; its 新建 button sends PanelCreateNew.
    /// </summary>
    public class EntityTransactionWarehouseAdjustment : EntityFolder<Selectors.TransactionWarehouseAdjustment, System.Entity.Transaction.Adjustment.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Warehouse.Adjustment; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Adjustment.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // PanelCreateNew is matched here. It has its own value, so plain New or CreateNew is
            // not creation in this folder.
            return command == CommandType.PanelCreateNew;
        }
    }

    /// <summary>
    /// EntityTransactionWarehouseInventory: Selectors.TransactionWarehouseInventory, System.Entity.Transaction.Inventory.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionWarehouseInventory : EntityFolder<Selectors.TransactionWarehouseInventory, System.Entity.Transaction.Inventory.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Warehouse.Inventory; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Inventory.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for inventory counts.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionWarehouseStock: Selectors.TransactionWarehouseStock, System.Entity.Transaction.Stock.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionWarehouseStock : EntityFolder<Selectors.TransactionWarehouseStock, System.Entity.Transaction.Stock.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Warehouse.Stock; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Stock.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for stock records.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionWarehouseTransfer: Selectors.TransactionWarehouseTransfer, System.Entity.Transaction.Transfer.General; its 新建 button sends New.
    /// </summary>
    public class EntityTransactionWarehouseTransfer : EntityFolder<Selectors.TransactionWarehouseTransfer, System.Entity.Transaction.Transfer.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Warehouse.Transfer; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Transfer.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for transfers.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityTransactionWarehouseTransform: Selectors.TransactionWarehouseTransform, System.Entity.Transaction.Transform.General; its 新建 button sends Created.
    /// </summary>
    public class EntityTransactionWarehouseTransform : EntityFolder<Selectors.TransactionWarehouseTransform, System.Entity.Transaction.Transform.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Transaction.Warehouse.Transform; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Transaction.Transform.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // Created, not Create or CreateNew, is the value checked here. Each of the three has
            // its own enum value.
            return command == CommandType.Created;
        }
    }

    #endregion

    #region 基础资料

    /// <summary>
    /// 基础资料
    /// </summary>
    public class EntityBasis : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            // The node's name, without 设置, labels the basis centre, and Path's check on it can
            // hide the whole group.
            get { return Global.Registry.Basis; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Fourteen leaves in alphabetical order of class name. That order is both the display
            // order and the order of the Allowed check.
            return new Path[] { new EntityBasisAccount(), new EntityBasisChartOfAccount(), new EntityBasisCompany(), new EntityBasisCurrency(), new EntityBasisEmployee(), new EntityBasisExpense(), new EntityBasisItem(), new EntityBasisItemBrand(), new EntityBasisItemColor(), new EntityBasisItemSize(), new EntityBasisMall(), new EntityBasisOrganization(), new EntityBasisUser(), new EntityBasisWarehouse() };
        }
    }

    /// <summary>
    /// EntityBasisAccount: Selectors.Account, System.Entity.ChartOfAccount.Account.General; its 新建 button sends FastCreate.
    /// </summary>
    public class EntityBasisAccount : EntityFolder<Selectors.Account, System.Entity.ChartOfAccount.Account.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Account; }
        }

        protected override IHandler CreateHandler()
        {
            // Accounts use the Account handler inside ChartOfAccount, a different class from the
            // chart folder's ChartOfAccount.Handler.
            return new Client.Entity.ChartOfAccount.Account.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // FastCreate, not New, is the creation command for accounts.
            return command == CommandType.FastCreate;
        }
    }

    /// <summary>
    /// EntityBasisChartOfAccount: Selectors.ChartOfAccount, System.Entity.ChartOfAccount.General; its 新建 button sends New.
    /// </summary>
    public class EntityBasisChartOfAccount : EntityFolder<Selectors.ChartOfAccount, System.Entity.ChartOfAccount.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.ChartOfAccount; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.ChartOfAccount.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for charts of accounts.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisCompany: Selectors.Company, System.Entity.Company.General; its 新建 button sends AddNew.
    /// </summary>
    public class EntityBasisCompany : EntityFolder<Selectors.Company, System.Entity.Company.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Company; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Company.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // AddNew marks creation for companies, as it does for invoices.
            return command == CommandType.AddNew;
        }
    }

    /// <summary>
    /// EntityBasisCurrency: Selectors.Currency, System.Entity.Currency.General; its 新建 button sends New.
    /// </summary>
    public class EntityBasisCurrency : EntityFolder<Selectors.Currency, System.Entity.Currency.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Currency; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Currency.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for currencies.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisEmployee: Selectors.Employee, System.Entity.Employee.General; its 新建 button sends COMMAND_NEW.
    /// </summary>
    public class EntityBasisEmployee : EntityFolder<Selectors.Employee, System.Entity.Employee.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Employee; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Employee.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // COMMAND_NEW and New are separate values, so only COMMAND_NEW counts as creation for
            // employees.
            return command == CommandType.COMMAND_NEW;
        }
    }

    /// <summary>
    /// EntityBasisExpense: Selectors.Expense, System.Entity.ChartOfAccount.Expense.General; its 新建 button sends New.
    /// </summary>
    public class EntityBasisExpense : EntityFolder<Selectors.Expense, System.Entity.ChartOfAccount.Expense.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Expense; }
        }

        protected override IHandler CreateHandler()
        {
            // These expense items are ChartOfAccount records with their own handler. The finance
            // Expense folder lists Transaction records instead.
            return new Client.Entity.ChartOfAccount.Expense.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisItem: Selectors.Item, System.Entity.Item.General; its 新建 button sends New.
    /// </summary>
    public class EntityBasisItem : EntityFolder<Selectors.Item, System.Entity.Item.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Item; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Item.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for items.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisItemBrand: Selectors.ItemBrand, System.Entity.Item.Brand; its 新建 button sends Open.
    /// </summary>
    public class EntityBasisItemBrand : EntityFolder<Selectors.ItemBrand, System.Entity.Item.Brand>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.ItemBrand; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Item.BrandHandler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // Open counts as creation for brands. No other folder here uses Open for that.
            return command == CommandType.Open;
        }
    }

    /// <summary>
    /// EntityBasisItemColor: Selectors.ItemColor, System.Entity.Item.Color; its 新建 button sends New.
    /// </summary>
    public class EntityBasisItemColor : EntityFolder<Selectors.ItemColor, System.Entity.Item.Color>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.ItemColor; }
        }

        protected override IHandler CreateHandler()
        {
            // Brand, colour and size records all sit in System.Entity.Item, and each has its own
            // handler class.
            return new Client.Entity.Item.ColorHandler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisItemSize: Selectors.ItemSize, System.Entity.Item.Size; its 新建 button sends New.
    /// </summary>
    public class EntityBasisItemSize : EntityFolder<Selectors.ItemSize, System.Entity.Item.Size>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.ItemSize; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Item.SizeHandler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for sizes.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisMall: Selectors.Mall, System.Entity.Mall.General; its 新建 button sends New.
    /// Client.Registry has no mall node: the folder takes its name from the type's root record
    /// (商城) and, like a folder without a registry node, is always allowed; its handler
    /// (Client.Entity.Mall.Handler) checks no right and takes New where the others take Create.
    /// </summary>
    public class EntityBasisMall : EntityFolder<Selectors.Mall, System.Entity.Mall.General>
    {
        public EntityBasisMall()
        {
            // Set after the base constructor, which has already stamped Namespace from a new Mall
            // record. With no Registry override here, this line is where the folder gets its name.
            this.Name = "商城";
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Mall.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }

        protected override CommandType NewCommand
        {
            // New serves as both this folder's creation test and the value NewCommand reports, so
            // the two agree.
            get { return CommandType.New; }
        }
    }

    /// <summary>
    /// EntityBasisOrganization: Selectors.Organization, System.Entity.Organization.General; its 新建 button sends New.
    /// </summary>
    public class EntityBasisOrganization : EntityFolder<Selectors.Organization, System.Entity.Organization.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Organization; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Organization.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // New marks creation for organizations.
            return command == CommandType.New;
        }
    }

    /// <summary>
    /// EntityBasisUser: Selectors.User, System.Entity.User.General; its 新建 button sends NewItem.
    /// </summary>
    public class EntityBasisUser : EntityFolder<Selectors.User, System.Entity.User.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.User; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.User.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            // NewItem is the creation command for users. It is a separate value from New and from
            // NewEntity.
            return command == CommandType.NewItem;
        }
    }

    /// <summary>
    /// EntityBasisWarehouse: Selectors.Warehouse, System.Entity.Repertory.General; its 新建 button sends Create.
    /// </summary>
    public class EntityBasisWarehouse : EntityFolder<Selectors.Warehouse, System.Entity.Repertory.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Basis.Warehouse; }
        }

        protected override IHandler CreateHandler()
        {
            // Warehouses are Repertory records and use the Repertory handler.
            return new Client.Entity.Repertory.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.Create;
        }
    }

    #endregion

    #region 报表中心

    /// <summary>
    /// 报表中心
    /// </summary>
    public class EntityReport : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Each report group below is shown only if one of its reports is allowed.
            return new Path[] { new EntityReportFinance(), new EntityReportPurchase(), new EntityReportSale(), new EntityReportWarehouse() };
        }
    }

    /// <summary>
    /// 财务报表
    /// </summary>
    public class EntityReportFinance : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Finance; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            return new Path[] { new EntityReportFinanceBill(), new EntityReportFinancePayment(), new EntityReportFinanceVoucher() };
        }
    }

    /// <summary>
    /// 报表: Finance.Bill
    /// </summary>
    public class EntityReportFinanceBill : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            // A report leaf supplies only its node. ReportFolder names it from that node and adds
            // no selector or handler.
            get { return Global.Registry.Report.Finance.Bill; }
        }
    }

    /// <summary>
    /// 报表: Finance.Payment
    /// </summary>
    public class EntityReportFinancePayment : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Finance.Payment; }
        }
    }

    /// <summary>
    /// 报表: Finance.Voucher
    /// </summary>
    public class EntityReportFinanceVoucher : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Finance.Voucher; }
        }
    }

    /// <summary>
    /// 采购报表
    /// </summary>
    public class EntityReportPurchase : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Purchase; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // The purchase reports mirror the transaction group's documents, orders and returns.
            return new Path[] { new EntityReportPurchaseDoc(), new EntityReportPurchaseOrder(), new EntityReportPurchaseReturn() };
        }
    }

    /// <summary>
    /// 报表: Purchase.Doc
    /// </summary>
    public class EntityReportPurchaseDoc : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Purchase.Doc; }
        }
    }

    /// <summary>
    /// 报表: Purchase.Order
    /// </summary>
    public class EntityReportPurchaseOrder : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Purchase.Order; }
        }
    }

    /// <summary>
    /// 报表: Purchase.Return
    /// </summary>
    public class EntityReportPurchaseReturn : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Purchase.Return; }
        }
    }

    /// <summary>
    /// 销售报表
    /// </summary>
    public class EntityReportSale : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Sale; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // The sale reports mirror the transaction group's documents, orders and returns.
            return new Path[] { new EntityReportSaleDoc(), new EntityReportSaleOrder(), new EntityReportSaleReturn() };
        }
    }

    /// <summary>
    /// 报表: Sale.Doc
    /// </summary>
    public class EntityReportSaleDoc : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Sale.Doc; }
        }
    }

    /// <summary>
    /// 报表: Sale.Order
    /// </summary>
    public class EntityReportSaleOrder : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Sale.Order; }
        }
    }

    /// <summary>
    /// 报表: Sale.Return
    /// </summary>
    public class EntityReportSaleReturn : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Sale.Return; }
        }
    }

    /// <summary>
    /// 仓库报表
    /// </summary>
    public class EntityReportWarehouse : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Warehouse; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Five warehouse reports, one for each warehouse transaction folder.
            return new Path[] { new EntityReportWarehouseAdjustment(), new EntityReportWarehouseInventory(), new EntityReportWarehouseStock(), new EntityReportWarehouseTransfer(), new EntityReportWarehouseTransform() };
        }
    }

    /// <summary>
    /// 报表: Warehouse.Adjustment
    /// </summary>
    public class EntityReportWarehouseAdjustment : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Warehouse.Adjustment; }
        }
    }

    /// <summary>
    /// 报表: Warehouse.Inventory
    /// </summary>
    public class EntityReportWarehouseInventory : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Warehouse.Inventory; }
        }
    }

    /// <summary>
    /// 报表: Warehouse.Stock
    /// </summary>
    public class EntityReportWarehouseStock : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Warehouse.Stock; }
        }
    }

    /// <summary>
    /// 报表: Warehouse.Transfer
    /// </summary>
    public class EntityReportWarehouseTransfer : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Warehouse.Transfer; }
        }
    }

    /// <summary>
    /// 报表: Warehouse.Transform
    /// </summary>
    public class EntityReportWarehouseTransform : ReportFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.Report.Warehouse.Transform; }
        }
    }

    #endregion

    #region OA

    /// <summary>
    /// OA
    /// </summary>
    public class OA : GroupFolder
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.OA; }
        }

        protected override IEnumerable<Path> CreateChildren()
        {
            // Schedule comes before Task, in both display order and Allowed-check order.
            return new Path[] { new OASchedule(), new OATask() };
        }
    }

    /// <summary>
    /// OA: Schedule. Selectors.Schedule, System.Entity.Schedule.General; its 新建 button sends New.
    /// The server lists the entries of one date (the Date filter: today); 搜索 finds them all.
    /// The folder's menu names its 新建 新建日程.
    /// </summary>
    public class OASchedule : EntityFolder<Selectors.Schedule, System.Entity.Schedule.General>
    {
        public OASchedule()
        {
            // DateTime.Today is read when the folder is built. A folder kept past midnight still
            // filters on its creation day, while a new folder takes the new day.
            this.Filter.Add(new KeyValuePair<string, object>("Date", DateTime.Today));
        }

        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.OA.Schedule; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Schedule.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }

        public override ContextMenu ContextMenu
        {
            get
            {
                // The menu is taken from the base on each read and changed in place. Items are
                // matched by their Name against "New", the name New.ToString() gives, since no
                // alias shares that value.
                ContextMenu menu = base.ContextMenu;
                foreach (MenuItem item in menu.MenuItems)
                {
                    if (item.Name == CommandType.New.ToString()) item.Text = "新建日程";
                }
                return menu;
            }
        }
    }

    /// <summary>
    /// OA: Task. Selectors.Task, System.Entity.Task.General; its 新建 button sends New. The
    /// folder's menu names its 新建 新建任务. The server keeps no task folders, so neither the
    /// menu nor the Explorer offers 新建文件夹 here.
    /// </summary>
    public class OATask : EntityFolder<Selectors.Task, System.Entity.Task.General>
    {
        protected override Client.Registry.IEntity Registry
        {
            get { return Global.Registry.OA.Task; }
        }

        public override bool CreateFolder
        {
            get { return false; }
        }

        protected override IHandler CreateHandler()
        {
            return new Client.Entity.Task.Handler();
        }

        protected override bool IsCreateCommand(CommandType command)
        {
            return command == CommandType.New;
        }

        public override ContextMenu ContextMenu
        {
            get
            {
                ContextMenu menu = base.ContextMenu;
                foreach (MenuItem item in menu.MenuItems)
                {
                    if (item.Name == CommandType.New.ToString()) item.Text = "新建任务";
                    // Hides the Folder item rather than removing it, so the other items keep their
                    // places. Folder has its own value, so its ToString is "Folder".
                    if (item.Name == CommandType.Folder.ToString()) item.Visible = false;
                }
                return menu;
            }
        }
    }

    #endregion
}
