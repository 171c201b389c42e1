/*
 * Maps the three server entity classes to tables for Entity Framework Core. Orders and Products
 * follow the conventions, so only the detail rows need setup: a table name, a two-column key and
 * links to orders and products.
 */
namespace SilverlightApplication6.Web;

using Microsoft.EntityFrameworkCore;

/// <summary>
/// The tables Orders, Order Details and Products.
/// </summary>
public class OrdersDbContext : DbContext
{
    public OrdersDbContext(DbContextOptions<OrdersDbContext> options) : base(options)
    {
    }

    public DbSet<Order> Orders { get; set; }
    public DbSet<Order_Detail> Order_Details { get; set; }
    public DbSet<Product> Products { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Order_Detail>(detail =>
        {
            // The table name holds a space, so it is set explicitly. The key is the pair of
            // OrderID and ProductID, so an order lists a given product at most once.
            detail.ToTable("Order Details").HasKey(d => new { d.OrderID, d.ProductID });
            // Each link names no navigation property, so both foreign keys are declared here.
            detail.HasOne<Order>().WithMany().HasForeignKey(d => d.OrderID);
            detail.HasOne<Product>().WithMany().HasForeignKey(d => d.ProductID);
        });
    }
}
