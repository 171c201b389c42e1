/*
 * Hosts the real server once for the test class. The constructor builds the server through
 * Program.CreateApp with command-line overrides, seeds rows through a scoped context, starts it
 * and publishes its address. Dispose stops the server and deletes the database file. The extern
 * alias keeps the server's entity classes apart from the client classes of the same names.
 */
extern alias server;

using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Server = server::SilverlightApplication6.Web;

namespace SilverlightApplication6.Tests;

/// <summary>
/// Starts the real server through its own start on a free 127.0.0.1 port with a temporary
/// database, puts rows in, and points SERVICE_BASE_URI at it.
/// </summary>
public sealed class ServerFixture : IDisposable
{
    /// <summary>
    /// A new file per fixture, so runs never share rows.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

    private readonly WebApplication _app;

    public ServerFixture()
    {
        // Port 0 lets the operating system pick a free port. CreateApp already ran EnsureCreated,
        // so the tables exist before seeding.
        _app = Server.Program.CreateApp(new[] { "--urls", "http://127.0.0.1:0", "--ConnectionStrings:Orders=Data Source=" + _database });
        using (IServiceScope scope = _app.Services.CreateScope())
        {
            Server.OrdersDbContext db = scope.ServiceProvider.GetRequiredService<Server.OrdersDbContext>();
            db.Orders.AddRange(
                new Server.Order { OrderID = 10248, CustomerID = "VINET", OrderDate = new DateTime(1996, 7, 4), Freight = 32.38m, ShipCity = "Reims" },
                new Server.Order { OrderID = 10249, CustomerID = "TOMSP" },
                new Server.Order { OrderID = 10250, CustomerID = "HANAR" });
            db.Products.AddRange(
                new Server.Product { ProductID = 11, ProductName = "Queso Cabrales" },
                new Server.Product { ProductID = 42, ProductName = "Singaporean Hokkien Fried Mee" },
                new Server.Product { ProductID = 72, ProductName = "Mozzarella di Giovanni" });
            db.Order_Details.AddRange(
                new Server.Order_Detail { OrderID = 10248, ProductID = 11, UnitPrice = 14m, Quantity = 12 },
                new Server.Order_Detail { OrderID = 10248, ProductID = 42, UnitPrice = 9.8m, Quantity = 10 },
                new Server.Order_Detail { OrderID = 10249, ProductID = 72, UnitPrice = 34.8m, Quantity = 5, Discount = 0.05f });
            // Rows are saved before StartAsync, so no request can see a half-seeded database.
            db.SaveChanges();
        }
        _app.StartAsync().GetAwaiter().GetResult();
        // After start, Urls holds the one bound address with its real port. The client reads the
        // variable on every query, so later tests reach this server.
        Environment.SetEnvironmentVariable("SERVICE_BASE_URI", _app.Urls.Single());
    }

    public void Dispose()
    {
        _app.StopAsync().GetAwaiter().GetResult();
        // Pooled SQLite connections can keep the file open, which would make the delete fail.
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }
}
