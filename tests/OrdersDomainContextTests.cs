/*
 * Runs the page's data jobs through the client OrdersDomainContext against the server that
 * ServerFixture starts. ServerFixture's seeded rows fix every expected value: three orders, three
 * products and three details. Each test creates its own context, so its entity sets start empty.
 * The server database is shared by the class, and edits here stay on client entities.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.ServiceModel.DomainServices.Client;
using SilverlightApplication6.Web;
using Xunit;

namespace SilverlightApplication6.Tests;

/// <summary>
/// The page's jobs, each through a new OrdersDomainContext as the page creates it, against the real server.
/// </summary>
public class OrdersDomainContextTests : IClassFixture<ServerFixture>
{
    [Fact]
    public void OrdersGridLoadsEveryOrderWithItsValues()
    {
        OrdersDomainContext context = new OrdersDomainContext();

        List<Order> orders = context.Load(context.GetOrdersQuery()).Entities.ToList();

        // GetOrders has no ordering, so this sequence relies on the database returning rows in key
        // order.
        Assert.Equal(new[] { 10248, 10249, 10250 }, orders.Select(o => o.OrderID));
        Assert.Equal("VINET", orders[0].CustomerID);
        Assert.Equal(new DateTime(1996, 7, 4), orders[0].OrderDate);
        Assert.Equal(32.38m, orders[0].Freight);
        Assert.Equal("Reims", orders[0].ShipCity);
        // Order 10249 was seeded without Freight, so the nullable value arrives as null.
        Assert.Null(orders[1].Freight);
        Assert.All(orders, o => Assert.Equal(EntityState.Unmodified, o.EntityState));
        // Load attaches each row to the context's entity set, so the set yields the same instances
        // in the same order.
        Assert.Equal(orders, context.Orders);
    }

    [Fact]
    public void ProductsGridLoadsTheSelectedOrdersProductsOrAllProducts()
    {
        OrdersDomainContext context = new OrdersDomainContext();

        // The queries as MyRadDomainDataSource2_LoadingData builds them.
        List<Product> related = context.Load(context.GetRelatedProductsQuery(10248).Select(products => products)).Entities.ToList();
        // Order 10250 has no detail rows, so its related products are empty, not an error.
        List<Product> none = context.Load(context.GetRelatedProductsQuery(10250).Select(products => products)).Entities.ToList();
        List<Product> all = context.Load(context.GetProductsQuery().Select(products => products)).Entities.ToList();

        // GetRelatedProducts has no ordering, so names are sorted before comparing; order 10248
        // has details for products 11 and 42.
        Assert.Equal(new[] { "Queso Cabrales", "Singaporean Hokkien Fried Mee" }, related.Select(p => p.ProductName).Order());
        Assert.Empty(none);
        Assert.Equal(new[] { 11, 42, 72 }, all.Select(p => p.ProductID).Order());
    }

    [Fact]
    public void FormStoresValidEditsAndRefusesInvalidOnes()
    {
        OrdersDomainContext context = new OrdersDomainContext();
        Order order = context.Load(context.GetOrdersQuery()).Entities.First();
        List<string> changed = new List<string>();
        order.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

        // The first edit of a loaded entity moves it from Unmodified to Modified and raises
        // exactly one PropertyChanged.
        order.ShipCity = "Lyon";

        Assert.Equal("Lyon", order.ShipCity);
        Assert.Equal(new[] { "ShipCity" }, changed);
        Assert.Equal(EntityState.Modified, order.EntityState);

        // Validation throws before the field is assigned, so the previous value stays.
        Assert.Throws<ValidationException>(() => order.CustomerID = "VINETS");
        Assert.Equal("VINET", order.CustomerID);
        // The key can't change once loaded; the value stays 10248.
        Assert.Throws<ValidationException>(() => order.OrderID = 1);
        Assert.Equal(10248, order.OrderID);
    }

    [Fact]
    public void EntitiesLoadedInOneContextLinkToEachOther()
    {
        OrdersDomainContext context = new OrdersDomainContext();
        List<Order> orders = context.Load(context.GetOrdersQuery()).Entities.ToList();
        List<Order_Detail> details = context.Load(context.GetOrder_DetailsQuery()).Entities.ToList();
        List<Product> products = context.Load(context.GetProductsQuery()).Entities.ToList();
        // This is the detail with order 10248 and product 42.
        Order_Detail detail = details.Single(d => (d.OrderID == 10248) && (d.ProductID == 42));

        // Associations resolve through the context's entity sets, so they return the very
        // instances loaded above. products[1] is product 42 only because products arrive in key
        // order.
        Assert.Same(orders[0], detail.Order);
        Assert.Same(products[1], detail.Product);
        Assert.Equal(details.Where(d => d.OrderID == 10248), orders[0].Order_Details);

        // Assigning the order also rewrites the detail's OrderID, and the order collections,
        // filtered by OrderID, follow it.
        detail.Order = orders[1];

        Assert.Equal(10249, detail.OrderID);
        Assert.Same(orders[1], detail.Order);
        Assert.DoesNotContain(detail, orders[0].Order_Details);
        Assert.Contains(detail, orders[1].Order_Details);

        // Attach matches by identity and returns the instance already held, so a reload adds
        // nothing and the set stays at three.
        List<Order> reloaded = context.Load(context.GetOrdersQuery()).Entities.ToList();
        Assert.All(orders.Zip(reloaded), pair => Assert.Same(pair.First, pair.Second));
        Assert.Equal(3, context.Orders.Count());
    }

    [Fact]
    public void LoadThrowsWithTheStatusOfAFailedAnswer()
    {
        // A relative Uri is resolved against SERVICE_BASE_URI, so the request reaches the test
        // server at a path with no route.
        OrdersDomainContext context = new OrdersDomainContext(new Uri("Missing.svc", UriKind.Relative));

        HttpRequestException error = Assert.Throws<HttpRequestException>(() => context.Load(context.GetOrdersQuery()));

        Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
    }
}
