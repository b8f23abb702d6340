// Prints the tree that the site serves: the root items, then the children of each root whose ChildrenCount is
// not 0, each item with its ChildrenCount. The site's address is the first argument (default http://127.0.0.1:8080/).
using System;
using TreeViewLoadonDemandRIAServices.Web;

static class Program
{
    static void Main(string[] args)
    {
        var site = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:8080/");
        var context = new MyDomainContext(new Uri(site, "TreeViewLoadonDemandRIAServices-Web-MyDomainService.svc"));
        foreach (var root in context.Load(context.GetMyDataTablesQuery()))
        {
            Console.WriteLine($"{root.Text} ({root.ChildrenCount})");
            if (root.ChildrenCount != 0)
            {
                context.Load(context.GetChildrenByParentIDQuery(root.ID));
                foreach (var child in root.Children)
                    Console.WriteLine($"    {child.Text} ({child.ChildrenCount})");
            }
        }
    }
}
