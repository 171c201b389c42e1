/*
 * Builds and runs the web host that answers the client's queries. CreateApp registers a SQLite
 * context and a scoped OrdersDomainService, creates the schema and maps one GET route per query.
 * Each route hands its IQueryable to Answer, which runs the query and writes the rows as XML.
 */
namespace SilverlightApplication6.Web;

using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using Microsoft.EntityFrameworkCore;

/// <summary>
/// The start: serves OrdersDomainService's queries as GET
/// /SilverlightApplication6-Web-OrdersDomainService.svc/{operation}, answering QueryResult XML.
/// </summary>
public static class Program
{
    private const string Service = "/SilverlightApplication6-Web-OrdersDomainService.svc/";

    public static void Main(string[] args)
    {
        CreateApp(args).Run();
    }

    /// <summary>
    /// Builds the server from its settings and creates the tables when the database is new.
    /// </summary>
    public static WebApplication CreateApp(string[] args)
    {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        // Command-line arguments such as --ConnectionStrings:Orders=... override this setting, as
        // the test fixture does.
        builder.Services.AddDbContext<OrdersDbContext>(options => options.UseSqlite(builder.Configuration.GetConnectionString("Orders")));
        builder.Services.AddScoped<OrdersDomainService>();
        WebApplication app = builder.Build();
        using (IServiceScope scope = app.Services.CreateScope())
        {
            // EnsureCreated builds the schema from the model only when the database doesn't exist
            // yet. The context is scoped, so it is taken from a scope that disposes it.
            scope.ServiceProvider.GetRequiredService<OrdersDbContext>().Database.EnsureCreated();
        }
        app.MapGet(Service + "GetOrders", (OrdersDomainService service) => Answer(service.GetOrders()));
        app.MapGet(Service + "GetOrder_Details", (OrdersDomainService service) => Answer(service.GetOrder_Details()));
        app.MapGet(Service + "GetProducts", (OrdersDomainService service) => Answer(service.GetProducts()));
        // pK binds from the query string, as in ?pK=10248. When it is missing or not an integer,
        // the request fails before the query runs.
        app.MapGet(Service + "GetRelatedProducts", (OrdersDomainService service, int pK) => Answer(service.GetRelatedProducts(pK)));
        return app;
    }

    private static IResult Answer<T>(IQueryable<T> query)
    {
        // The query runs once here, so TotalCount equals the number of rows written; three orders
        // give 3.
        List<T> rows = query.ToList();
        MemoryStream xml = new MemoryStream();
        // The serializer type QueryResult<T> sets the root element name and namespace the client
        // expects.
        new DataContractSerializer(typeof(QueryResult<T>)).WriteObject(xml, new QueryResult<T> { RootResults = rows, TotalCount = rows.Count });
        return Results.Bytes(xml.ToArray(), "application/xml");
    }
}
