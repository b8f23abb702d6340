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
    }
}
