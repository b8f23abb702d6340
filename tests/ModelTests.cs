/*
 * Runs the two models, one per extern alias, against the same SQLite database file. The Database
 * fixture rebuilds that file from MyDatabase.sql once for this class, and each test then opens its
 * own contexts on it. Tests that save use different IDs (101, 9 and 8 for one model; 103, 7 and 10
 * for the other), so their edits never meet whatever order they run in. Test parallelization is
 * switched off, so only one test touches the file at a time.
 */
extern alias MyDatabaseModel;
extern alias MyModel;
using System;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;
using MyDatabaseEntities = MyDatabaseModel::TreeViewLoadonDemandRIAServices.Web.MyDatabaseEntities;
using MyDatabaseEntitiesItem = MyDatabaseModel::TreeViewLoadonDemandRIAServices.Web.MyDataTable;
using MyDatabase = MyModel::TreeViewLoadonDemandRIAServices.Web.MyDatabase;
using MyDatabaseItem = MyModel::TreeViewLoadonDemandRIAServices.Web.MyDataTable;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh SQLite database from MyDatabase.sql, once for the model tests.
public class Database
{
    /// <summary>
    /// File.Delete does nothing when the file is missing, so a first run and a rerun both start
    /// from the script alone.
    /// </summary>
    public Database()
    {
        var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MyDatabase.db");
        File.Delete(file);
        using (var connection = new SqliteConnection("Data Source=" + file))
        {
            connection.Open();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MyDatabase.sql"));
                command.ExecuteNonQuery();
            }
        }
    }
}

public class ModelTests : IClassFixture<Database>
{
    [Fact]
    public void MyDatabaseModelQueriesRootsAndLoadsChildrenLazily()
    {
        using (var db = new MyDatabaseEntities())
        {
            // Sorting happens in memory after ToList because SqlGenerator has no case for a sort
            // expression and would throw NotSupportedException; comparing ParentID to null becomes
            // an IS NULL test in the SQL.
            var roots = db.MyDataTables.Where(t => t.ParentID == null).ToList().OrderBy(t => t.ID).ToList();
            Assert.Equal(new[] { 1, 2, 3 }, roots.Select(t => t.ID));
            // Children is loaded lazily on first access, which runs a second query through the
            // same context.
            Assert.Equal(3, roots[0].Children.Count);
            Assert.Empty(roots[2].Children);
            Assert.Equal("Root 1", db.MyDataTables.First(t => t.ID == 4).Parent.Text);
        }
    }

    [Fact]
    public void MyDatabaseModelSavesInsertEditAndDelete()
    {
        using (var db = new MyDatabaseEntities())
        {
            // An ID above the script's rows, and distinct from the other model's 103, keeps the
            // insert from clashing with the rows the tests read.
            var item = MyDatabaseEntitiesItem.CreateMyDataTable(101, "New");
            item.ParentID = 2;
            db.AddToMyDataTables(item);
            db.MyDataTables.First(t => t.ID == 9).Text = "Edited";
            db.DeleteObject(db.MyDataTables.First(t => t.ID == 8));
            db.SaveChanges();
        }
        // A fresh context reads back from the file, so the checks see what SaveChanges stored and
        // not the objects the first context still tracks.
        using (var db = new MyDatabaseEntities())
        {
            Assert.Equal("New", db.MyDataTables.First(t => t.ID == 101).Text);
            Assert.Equal("Edited", db.MyDataTables.First(t => t.ID == 9).Text);
            Assert.Null(db.MyDataTables.FirstOrDefault(t => t.ID == 8));
        }
    }

    [Fact]
    public void MyDatabaseModelRefusesADuplicateKey()
    {
        using (var db = new MyDatabaseEntities())
        {
            // ID 1 already exists as a root, so the insert breaks SQLite's unique key; the failed
            // save leaves the file unchanged for the other tests.
            db.AddToMyDataTables(MyDatabaseEntitiesItem.CreateMyDataTable(1, "Twice"));
            var error = Assert.Throws<UpdateException>(() => db.SaveChanges());
            // Entity Framework wraps the provider's error, so SQLite's own constraint message is
            // in the inner exception.
            Assert.Contains("UNIQUE", error.InnerException.Message);
        }
    }

    [Fact]
    public void MyModelQueriesRootsAndLoadsChildrenLazily()
    {
        using (var db = new MyDatabase())
        {
            var roots = db.MyDataTables.Where(t => t.ParentID == null).ToList().OrderBy(t => t.ID).ToList();
            Assert.Equal(new[] { 1, 2, 3 }, roots.Select(t => t.ID));
            Assert.Equal(3, roots[0].Children.Count);
            Assert.Empty(roots[2].Children);
        }
    }

    [Fact]
    public void MyModelSavesInsertEditAndDelete()
    {
        using (var db = new MyDatabase())
        {
            var item = MyDatabaseItem.CreateMyDataTable(103, "New");
            item.ParentID = 2;
            db.AddToMyDataTables(item);
            db.MyDataTables.First(t => t.ID == 7).Text = "Edited";
            db.DeleteObject(db.MyDataTables.First(t => t.ID == 10));
            db.SaveChanges();
        }
        using (var db = new MyDatabase())
        {
            Assert.Equal("New", db.MyDataTables.First(t => t.ID == 103).Text);
            Assert.Equal("Edited", db.MyDataTables.First(t => t.ID == 7).Text);
            Assert.Null(db.MyDataTables.FirstOrDefault(t => t.ID == 10));
        }
    }
}
