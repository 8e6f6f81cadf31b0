/*
 * Hosts a WebBrowser that POSTs the view model's Data, serialized as UTF-8 XML, to its PostURL
 * whenever the DataContext becomes a view model or one of its properties changes.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Controls;
using EasySaver.ViewModel;

namespace EasySaver {
  public class RecommendedProducts : UserControl {
    WebBrowser browser = new WebBrowser();

    public RecommendedProducts() {
      Content = browser;
      DataContextChanged += (sender, e) => {
        EasySaverViewModel viewModel = e.NewValue as EasySaverViewModel;
        if (viewModel != null)
          viewModel.PropertyChanged += Post;
        // Posts at once because the new view model may already be filled; a null model does
        // nothing.
        Post(viewModel, null);
      };
    }

    void Post(object sender, PropertyChangedEventArgs e) {
      EasySaverViewModel viewModel = sender as EasySaverViewModel;
      if (viewModel != null && !string.IsNullOrEmpty(viewModel.PostURL) && viewModel.Data != null)
        browser.Navigate(new Uri(viewModel.PostURL), null, Encoding.UTF8.GetBytes(viewModel.Data.ToXml()), "Content-Type: text/xml\r\n");
    }
  }
}
