namespace SilverlightApplication6.Web;

/// <summary>
/// The queries that OrdersDomainContext names.
/// </summary>
public class OrdersDomainService
{
    private readonly OrdersDbContext _db;

    public OrdersDomainService(OrdersDbContext db)
    {
        _db = db;
    }

    public IQueryable<Order> GetOrders() => _db.Orders;

    public IQueryable<Order_Detail> GetOrder_Details() => _db.Order_Details;

    public IQueryable<Product> GetProducts() => _db.Products;

    /// <summary>
    /// The products that appear in the details of order pK, each once.
    /// </summary>
    public IQueryable<Product> GetRelatedProducts(int pK) =>
        _db.Products.Where(p => _db.Order_Details.Any(d => d.OrderID == pK && d.ProductID == p.ProductID));
}
