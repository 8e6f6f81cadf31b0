/*
 * Keeps one lazily created view model per window handle in a static dictionary until
 * FreeAllViewModels clears it.
 */
using System;
using System.Collections.Generic;
using EasySaver.ViewModel;

namespace EasySaver {
  public static class Globals {
    static Dictionary<IntPtr, EasySaverViewModel> viewModels = new Dictionary<IntPtr, EasySaverViewModel>();

    /// <summary>
    /// Never returns null; after a clear, the same handle gets a fresh instance.
    /// </summary>
    public static EasySaverViewModel GetViewModel(IntPtr window) {
      EasySaverViewModel viewModel;
      if (!viewModels.TryGetValue(window, out viewModel))
        viewModels[window] = viewModel = new EasySaverViewModel();
      return viewModel;
    }

    public static void FreeAllViewModels() {
      viewModels.Clear();
    }
  }
}
