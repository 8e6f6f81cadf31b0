// Stand-in for QuickBooks' Intuit.QBWindows.QB2WPFBridge: shows WPF content in a child window.
using System;
using System.Windows;
using System.Windows.Interop;

namespace Intuit.QBWindows {
  public class QB2WPFBridge {
    HwndSource source;

    public QB2WPFBridge(IntPtr parent, int x, int y, int width, int height) {
      source = new HwndSource(0, 0x50000000, 0, x, y, width, height, "EasySaver", parent);
    }

    public void Show(UIElement element) {
      source.RootVisual = element;
    }

    public IntPtr GetHostWnd() {
      return source.Handle;
    }
  }
}
