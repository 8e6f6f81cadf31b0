/*
 * Builds an ItemDTO from name=value arguments and passes it to Module1.SetViewModelData for a
 * window struct on the stack. It then prints the resulting view model's PostURL and XML. Finally
 * it frees all view models and checks that the window now maps to a new view model.
 */
using System;
using System.Runtime.InteropServices;
using EasySaver;
using EasySaver.ViewModel;

internal class Program {
  static unsafe void Main(string[] args) {
    ItemDTO dto = new ItemDTO();
    int dataSharing = 1;
    foreach (string arg in args) {
      if (arg == "--no-sharing") {
        dataSharing = 0;
        continue;
      }
      // For "Name=Widget", name is "Name" and value is "Widget"; an argument without '=' makes
      // Remove(-1) throw.
      string name = arg.Remove(arg.IndexOf('=')), value = arg.Substring(name.Length + 1);
      byte* field = (byte*) &dto + (int) Marshal.OffsetOf(typeof(ItemDTO), name);
      if (typeof(ItemDTO).GetField(name).FieldType == typeof(byte))
        *field = byte.Parse(value);
      else
        *(IntPtr*) field = Marshal.StringToBSTR(value);
    }
    HWND__ window = new HWND__();
    Module1.SetViewModelData(&window, &dto, dataSharing);
    EasySaverViewModel viewModel = Globals.GetViewModel((IntPtr) (&window));
    Console.WriteLine("PostURL: " + viewModel.PostURL);
    Console.WriteLine(viewModel.Data.ToXml());
    Module1.FreeViewModels();
    Console.WriteLine("view model dropped: " + (Globals.GetViewModel((IntPtr) (&window)) != viewModel));
  }
}
