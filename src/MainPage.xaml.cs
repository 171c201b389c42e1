/*
 * Drives a master–detail view: selecting a row in OrdersGrid reloads MyRadDomainDataSource2, and
 * that source's LoadingData handler picks the query it runs from the current selection.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.DomainServices;
using System.Linq.Expressions;
using System.ServiceModel.DomainServices.Client;
using SilverlightApplication6.Web;
using System.ServiceModel.DomainServices.Client.ApplicationServices;


namespace SilverlightApplication6
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }
        
        private void MyRadDomainDataSource2_LoadingData(object sender, LoadingDataEventArgs e)
        {
            // With an order selected, the products are narrowed by that order's OrderID through
            // GetRelatedProductsQuery; with nothing selected, for example after the selection is
            // cleared, every product from GetProductsQuery is loaded.
            if(this.OrdersGrid.SelectedItem!=null)
            e.Query = ((sender as RadDomainDataSource).DomainContext as OrdersDomainContext).GetRelatedProductsQuery(
                (this.OrdersGrid.SelectedItem as Order).OrderID).Select(products=>products);
        
            else
            {
                e.Query = (((sender as RadDomainDataSource).DomainContext as OrdersDomainContext).GetProductsQuery())
                    .Select(products=>products);
            
            }
        }

        private void OrdersGrid_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            this.MyRadDomainDataSource2.Load();
        }
    }
}
