/*
 * Builds one node of an entity tree for basic-data settings. The node owns a fixed set of child
 * entities, creates each one as a field initialiser and exposes it through a read-only property.
 * The constructor gives the node an ID taken from its runtime type name, wires each child's Parent
 * back to this node and appends the children to Children in a fixed order. A DefaultPage entry
 * leads the list. The explicit IEntity members forward to the inherited Entity members.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

namespace Client.Registry
{
    public class EntityBasis : Entity, IEntity
    {
        #region 成员变量

        /// <summary>
        /// Each child below is created once with the node and never replaced, so the properties
        /// always return the same instance as the one in Children.
        /// </summary>
        private EntityBasisAccount _Account = new EntityBasisAccount();

        private EntityBasisExpense _Expense = new EntityBasisExpense();

        private EntityBasisChartOfAccount _ChartOfAccount = new EntityBasisChartOfAccount();

        private EntityBasisCompany _Company = new EntityBasisCompany();

        private EntityBasisEmployee _Employee = new EntityBasisEmployee();

        private EntityBasisItem _Item = new EntityBasisItem();

        private EntityBasisItemBrand _ItemBrand = new EntityBasisItemBrand();

        private EntityBasisItemColor _ItemColor = new EntityBasisItemColor();

        private EntityBasisItemSize _ItemSize = new EntityBasisItemSize();

        private EntityBasisOrganization _Organization = new EntityBasisOrganization();

        private EntityBasisUser _User = new EntityBasisUser();

        private EntityBasisWarehouse _Warehouse = new EntityBasisWarehouse();

        private EntityBasisCurrency _Currency = new EntityBasisCurrency();

        /// <summary>
        /// Plain Entity used as the leading child; its ID is derived lazily in DefaultPage.
        /// </summary>
        private Entity _DefaultPage = new Entity();
        #endregion

        #region 属性设置

        #region 一、导航视图
        public EntityBasisAccount Account
        {
            get { return _Account; }
        }

        public EntityBasisExpense Expense
        {
            get { return _Expense; }
        }


        public EntityBasisChartOfAccount ChartOfAccount
        {
            get { return _ChartOfAccount; }
        }


        public EntityBasisCompany Company
        {
            get { return _Company; }
        }

        public EntityBasisEmployee Employee
        {
            get { return _Employee; }
        }

        public EntityBasisItem Item
        {
            get { return _Item; }
        }

        public EntityBasisItemBrand ItemBrand
        {
            get { return _ItemBrand; }
        }

        public EntityBasisItemColor ItemColor
        {
            get { return _ItemColor; }
        }

        public EntityBasisItemSize ItemSize
        {
            get { return _ItemSize; }
        }


        public EntityBasisOrganization Organization
        {
            get { return _Organization; }
        }

        public EntityBasisUser User
        {
            get { return _User; }
        }

        public EntityBasisWarehouse Warehouse
        {
            get { return _Warehouse; }
        }

        public EntityBasisCurrency Currency
        {
            get { return _Currency; }
        }
        #endregion
        #endregion

        #region 查询条件

        public Entity DefaultPage
        {
            get
            {
                // The ID is computed only while it is null or empty, so later reads keep whatever
                // ID was set.
                if (string.IsNullOrEmpty(_DefaultPage.ID))
                {
                    // Frame 0 is this getter itself, whose method name is "get_DefaultPage".
                    StackFrame sf = new StackTrace().GetFrame(0);

                    string method = sf.GetMethod().Name.ToString();

                    // Dropping the four-character "get_" prefix leaves "DefaultPage".
                    method = method.Substring(4);

                    // For example, on an EntityBasis instance this gives
                    // "Client.Registry.EntityBasis.DefaultPage"; a derived type would put its own
                    // type name in front.
                    _DefaultPage.ID = this.GetType().ToString() + "." + method;
                }

                return _DefaultPage;
            }
        }
        #endregion

        public EntityBasis()
        {

            // GetType gives the runtime type, so a derived class gets its own full name as ID.
            this.ID = this.GetType().ToString();
            this.Name = "基础资料设置";
            this.Grouping = true;

            // Reading DefaultPage here runs the getter, which fills _DefaultPage.ID; the
            // assignment then stores the same value again.
            _DefaultPage.ID = this.DefaultPage.ID;
            _DefaultPage.Value = string.Empty;
            _DefaultPage.Parent = this;

            // DefaultPage is added first, so it precedes the thirteen child entities in Children.
            this.Children.Add(_DefaultPage); 

            // Each child gets its Parent set before it is added, so every entry in Children
            // already points back to this node.
            _Account.Parent = this;
            this.Children.Add(_Account);

            _Expense.Parent = this;
            this.Children.Add(_Expense);

            _ChartOfAccount.Parent = this;
            this.Children.Add(_ChartOfAccount);


            _Company.Parent = this;
            this.Children.Add(_Company);

            _Employee.Parent = this;
            this.Children.Add(_Employee);

            _Item.Parent = this;
            this.Children.Add(_Item);

            _ItemBrand.Parent = this;
            this.Children.Add(_ItemBrand);

            _ItemColor.Parent = this;
            this.Children.Add(_ItemColor);

            _ItemSize.Parent = this;
            this.Children.Add(_ItemSize);

            _Organization.Parent = this;
            this.Children.Add(_Organization);

            _User.Parent = this;
            this.Children.Add(_User);

            _Warehouse.Parent = this;
            this.Children.Add(_Warehouse);


            _Currency.Parent = this;
            this.Children.Add(_Currency);
        }

        #region IEntity 成员

        /// <summary>
        /// The IEntity members forward to the inherited Entity members, so both views read and
        /// write the same values.
        /// </summary>
        string IEntity.ID
        {
            get
            {
                return this.ID;
            }
            set
            {
                this.ID = value;
            }
        }

        string IEntity.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        bool IEntity.Grouping
        {
            get
            {
                return this.Grouping;
            }
            set
            {
                this.Grouping = value;
            }
        }

        object IEntity.Value
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.Value = value;
            }
        }

        IEntity IEntity.Parent
        {
            get
            {
                return this.Parent;
            }
            set
            {
                this.Parent = value;
            }
        }

        List<IEntity> IEntity.Children
        {
            get
            {
                return this.Children;
            }
        }
        #endregion
    }
}
