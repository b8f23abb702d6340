#pragma warning disable 1591

[assembly: global::System.Data.Objects.DataClasses.EdmSchemaAttribute()]
[assembly: global::System.Data.Objects.DataClasses.EdmRelationshipAttribute("SelfReferencingDatabaseModel", "MyDataTableMyDataTable", "MyDataTable", global::System.Data.Metadata.Edm.RelationshipMultiplicity.ZeroOrOne, typeof(TreeViewLoadonDemandRIAServices.Web.MyDataTable), "MyDataTable1", global::System.Data.Metadata.Edm.RelationshipMultiplicity.Many, typeof(TreeViewLoadonDemandRIAServices.Web.MyDataTable), true)]

namespace TreeViewLoadonDemandRIAServices.Web
{
    
    public partial class MyDatabase : global::System.Data.Objects.ObjectContext
    {
        private global::System.Data.Objects.ObjectSet<MyDataTable> _MyDataTables;

        public MyDatabase()
            : base("name=MyDatabase", "MyDatabase")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public MyDatabase(string connectionString)
            : base(connectionString, "MyDatabase")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public MyDatabase(global::System.Data.EntityClient.EntityConnection connection)
            : base(connection, "MyDatabase")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public global::System.Data.Objects.ObjectSet<MyDataTable> MyDataTables
        {
            get
            {
                if ((_MyDataTables == null))
                {
                    _MyDataTables = base.CreateObjectSet<MyDataTable>("MyDataTables");
                }
                return _MyDataTables;
            }
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the MyDataTables EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToMyDataTables(MyDataTable myDataTable)
        {
            base.AddObject("MyDataTables", myDataTable);
        }
    }

    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="SelfReferencingDatabaseModel", Name="MyDataTable")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class MyDataTable : global::System.Data.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new MyDataTable object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="text">Initial value of the Text property.</param>
        public static MyDataTable CreateMyDataTable(int id, string text)
        {
            MyDataTable myDataTable = new MyDataTable();
            myDataTable.ID = id;
            myDataTable.Text = text;
            return myDataTable;
        }

        private int _ID;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if ((_ID != value))
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        #region ID

            partial void OnIDChanging(int value);
            partial void OnIDChanged();
        #endregion

    
        private string _Text;
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                OnTextChanging(value);
                ReportPropertyChanging("Text");
                _Text = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Text");
                OnTextChanged();
            }
        }
        #region Text

            partial void OnTextChanging(string value);
            partial void OnTextChanged();
        #endregion

    
        private global::System.Nullable<int> _ParentID;
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<int> ParentID
        {
            get
            {
                return _ParentID;
            }
            set
            {
                OnParentIDChanging(value);
                ReportPropertyChanging("ParentID");
                _ParentID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ParentID");
                OnParentIDChanged();
            }
        }
        #region ParentID

            partial void OnParentIDChanging(global::System.Nullable<int> value);
            partial void OnParentIDChanged();
        #endregion

    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SelfReferencingDatabaseModel", "MyDataTableMyDataTable", "MyDataTable1")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public global::System.Data.Objects.DataClasses.EntityCollection<MyDataTable> Children
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<MyDataTable>("SelfReferencingDatabaseModel.MyDataTableMyDataTable", "MyDataTable1");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<MyDataTable>("SelfReferencingDatabaseModel.MyDataTableMyDataTable", "MyDataTable1", value);
                }
            }
        }
    
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("SelfReferencingDatabaseModel", "MyDataTableMyDataTable", "MyDataTable")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public MyDataTable Parent
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MyDataTable>("SelfReferencingDatabaseModel.MyDataTableMyDataTable", "MyDataTable").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MyDataTable>("SelfReferencingDatabaseModel.MyDataTableMyDataTable", "MyDataTable").Value = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<MyDataTable> ParentReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<MyDataTable>("SelfReferencingDatabaseModel.MyDataTableMyDataTable", "MyDataTable");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<MyDataTable>("SelfReferencingDatabaseModel.MyDataTableMyDataTable", "MyDataTable", value);
                }
            }
        }

    }
}

#pragma warning restore 1591
