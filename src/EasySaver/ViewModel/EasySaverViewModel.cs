/*
 * Holds the post target and the widget configuration, and raises PropertyChanged on every set,
 * even when the value is unchanged, so listeners such as RecommendedProducts post again.
 */
using System.ComponentModel;

namespace EasySaver.ViewModel {
  public class EasySaverViewModel : INotifyPropertyChanged {
    string postURL;
    HTMLWidgetConfiguration data;

    public event PropertyChangedEventHandler PropertyChanged;

    public string PostURL {
      get { return postURL; }
      set {
        postURL = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("PostURL"));
      }
    }

    public HTMLWidgetConfiguration Data {
      get { return data; }
      set {
        data = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Data"));
      }
    }
  }
}
