/*
 * Integration tests that start the web site as a child process, wait until its domain service
 * answers, and then exercise it through the client domain context. Site is an xUnit class fixture,
 * so one server and one database serve every test in ServiceTests, and the server is stopped when
 * the fixture is disposed. Each test uses its own context, but changes submitted by one test stay
 * in the shared database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.DomainServices.Client;
using System.Threading;
using TreeViewLoadonDemandRIAServices.Web;
using Xunit;

// The site started by ./start on free loopback ports over a fresh database made from MyDatabase.sql; ended at the end.
public sealed class Site : IDisposable
{
    readonly Process start;

    public Site()
    {
        var root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        // Removing the database file makes start rebuild it from the script's data; File.Delete
        // does not throw when the file is absent.
        File.Delete(Path.Combine(root, "TreeViewLoadonDemandRIAServices.Web/App_Data/MyDatabase.db"));
        // Port 0 lets the OS choose a free port, and both listeners are open at once, so the two
        // ports differ; they are stopped again so the child can bind them.
        var listeners = new[] { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
        Array.ForEach(listeners, l => l.Start());
        var ports = listeners.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
        Array.ForEach(listeners, l => l.Stop());
        var info = new ProcessStartInfo("bash", Path.Combine(root, "start")) { UseShellExecute = false };
        info.EnvironmentVariables["PORT"] = ports[0].ToString();
        info.EnvironmentVariables["FASTCGI_PORT"] = ports[1].ToString();
        start = Process.Start(info);
        ServiceUri = new Uri($"http://127.0.0.1:{ports[0]}/TreeViewLoadonDemandRIAServices-Web-MyDomainService.svc");
        // Polls every 500 ms: attempts with tries 0 to 119 are caught, and a failure when tries is
        // 120 escapes the filter and fails the fixture, giving about 60 seconds in all.
        for (var tries = 0; ; tries++)
            try
            {
                var context = new MyDomainContext(ServiceUri);
                // A successful load shows the service answers and the database can be read.
                context.Load(context.GetMyDataTablesQuery());
                return;
            }
            catch (Exception) when (tries < 120)
            {
                Thread.Sleep(500);
            }
    }

    public Uri ServiceUri { get; }

    public void Dispose()
    {
        // Sends SIGTERM to the bash process through kill and waits for kill to finish before
        // waiting on bash itself.
        Process.Start("kill", "-TERM " + start.Id).WaitForExit();
        start.WaitForExit();
    }
}

public class ServiceTests : IClassFixture<Site>
{
    readonly Site site;

    public ServiceTests(Site site) { this.site = site; }

    /// <summary>
    /// A fresh context per call keeps cached entities from one test out of another.
    /// </summary>
    MyDomainContext NewContext() => new MyDomainContext(site.ServiceUri);

    [Fact]
    public void LoadsTheRootItemsWithTheirChildrenCount()
    {
        var context = NewContext();
        var roots = context.Load(context.GetMyDataTablesQuery()).OrderBy(t => t.ID).ToList();
        Assert.Equal(new[] { 1, 2, 3 }, roots.Select(t => t.ID));
        Assert.All(roots, t => Assert.Null(t.ParentID));
        Assert.Equal("Root 1", roots[0].Text);
        Assert.Equal(3, roots[0].ChildrenCount);
        // Loaded entities are also attached to the context's entity set.
        Assert.Equal(roots, context.MyDataTables.OrderBy(t => t.ID));
    }

    [Fact]
    public void LoadsChildrenOnDemandIntoTheLoadedTree()
    {
        var context = NewContext();
        var root = context.Load(context.GetMyDataTablesQuery()).Single(t => t.ID == 1);
        // The root query brings no child rows, so the association starts empty until children are
        // loaded.
        Assert.Empty(root.Children);
        var children = context.Load(context.GetChildrenByParentIDQuery(1)).OrderBy(t => t.ID).ToList();
        Assert.Equal(new[] { 4, 5, 6 }, children.Select(t => t.ID));
        Assert.Equal(new[] { 2, 0, 0 }, children.Select(t => t.ChildrenCount));
        Assert.Equal(children, root.Children.OrderBy(t => t.ID));
        Assert.All(children, t => Assert.Same(root, t.Parent));
        // Loading a key that is already cached returns the same instance, not a copy.
        Assert.Same(children[0], context.Load(context.GetChildrenByParentIDQuery(1)).Single(t => t.ID == 4));
    }

    [Fact]
    public void SubmitsInsertEditAndDelete()
    {
        var context = NewContext();
        var root = context.Load(context.GetMyDataTablesQuery()).Single(t => t.ID == 3);
        context.Load(context.GetChildrenByParentIDQuery(2)).Single().Text = "Edited";
        context.MyDataTables.Remove(context.Load(context.GetChildrenByParentIDQuery(7)).Single());
        var added = new MyDataTable { ID = 30, Text = "New" };
        context.MyDataTables.Add(added);
        // Setting Parent fills ParentID and adds the item to the root's Children, as checked
        // below.
        added.Parent = root;
        Assert.Equal(3, added.ParentID);
        Assert.Same(added, root.Children.Single());
        // One submit carries the edit, the delete and the insert together.
        context.SubmitChanges();

        // A new, empty context makes these loads come from the server, not from the first
        // context's cache.
        var check = NewContext();
        Assert.Equal("Edited", check.Load(check.GetChildrenByParentIDQuery(2)).Single().Text);
        Assert.Empty(check.Load(check.GetChildrenByParentIDQuery(7)));
        Assert.Equal("New", check.Load(check.GetChildrenByParentIDQuery(3)).Single().Text);
    }

    [Fact]
    public void RefusesTextThatBreaksItsRulesWhenSet()
    {
        var item = new MyDataTable { Text = "Item" };
        // The setter validates before it stores the value, so both rejected values leave Text as
        // "Item".
        Assert.Throws<ValidationException>(() => item.Text = "");
        Assert.Throws<ValidationException>(() => item.Text = "12345678901");
        Assert.Equal("Item", item.Text);
    }

    [Fact]
    public void ReportsTheServicesMessageWhenAnInsertBreaksTheKey()
    {
        var context = NewContext();
        // ID 1 already belongs to a root, so the insert breaks the key and the database's message
        // reaches the client in the exception.
        context.MyDataTables.Add(new MyDataTable { ID = 1, Text = "Twice" });
        var error = Assert.Throws<DomainOperationException>(() => context.SubmitChanges());
        Assert.Contains("UNIQUE constraint failed: MyDataTable.ID", error.Message);
    }
}
