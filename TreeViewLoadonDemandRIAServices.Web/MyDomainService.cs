/*
 * Serves MyDataTable rows from an Entity Framework context to clients as a parent/child tree that
 * can be loaded one level at a time. Root rows are those with a null ParentID, and a node's
 * children are fetched by passing that node's ID. The insert, update and delete methods only stage
 * changes on the context, and the domain service base class saves them when a changeset is
 * submitted.
 */
using System.Data;
using System.Linq;
using System.ServiceModel.DomainServices.EntityFramework;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;

namespace TreeViewLoadonDemandRIAServices.Web
{
    // Implements application logic using the MyDatabaseEntities context.
    [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.cs", Line=20, Column=1)]
    [EnableClientAccess()]
    public partial class MyDomainService : LinqToEntitiesDomainService<MyDatabaseEntities>
    {
        /// <summary>
        /// The base class builds MyDatabaseEntities through its parameterless constructor, so the
        /// service connects through the "MyDatabaseEntities" connection string in configuration and
        /// gets lazy loading enabled.
        /// </summary>
        [global::Microsoft.VisualStudio.ServiceModel.DomainServices.Intellisense.SourceInfo(FileName="C:\\TICKETS\\TreeView\\TreeViewLoadonDemandRIAServicesFlatHieararchy\\TreeViewLoadonDemandRIAServices.Web\\MyDomainService.cs", Line=20, Column=1)]
        public MyDomainService ()
        { }

        public IQueryable<MyDataTable> GetMyDataTables()
        {
            return this.ObjectContext.MyDataTables.Where(t => t.ParentID == null);
        }

        public IQueryable<MyDataTable> GetChildrenByParentID(int? parentID)
        {
            // Returns direct children only: for parentID 5 it yields rows whose ParentID is 5, not
            // their descendants.
            return this.ObjectContext.MyDataTables.Where(t => t.ParentID == parentID);
        }

        public void InsertMyDataTable(MyDataTable myDataTable)
        {
            // AddObject marks the entity Added, so the row is inserted on save.
            this.ObjectContext.MyDataTables.AddObject(myDataTable);
        }

        public void UpdateMyDataTable(MyDataTable currentMyDataTable)
        {
            this.ObjectContext.MyDataTables.Attach(currentMyDataTable);
            // Attach sets the incoming entity to Unchanged, so forcing Modified makes the save
            // write all of its columns.
            this.ObjectContext.ObjectStateManager.ChangeObjectState(currentMyDataTable, EntityState.Modified);
        }

        public void DeleteMyDataTable(MyDataTable myDataTable)
        {
            // DeleteObject only acts on an entity the context tracks, so the entity must be
            // attached first.
            this.ObjectContext.MyDataTables.Attach(myDataTable);
            this.ObjectContext.MyDataTables.DeleteObject(myDataTable);
        }
    }
}
