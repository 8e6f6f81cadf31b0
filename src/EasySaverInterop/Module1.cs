/*
 * Bridges native code and a managed WPF view: it turns native null-terminated UTF-16 strings into
 * managed strings and decimals, copies a native item record into an Item, wraps that Item with two
 * named variables in an HTMLWidgetConfiguration, and hosts a RecommendedProducts view inside a
 * native parent window. CreateRecommendedProductsWindow binds the view to the view model that
 * Globals returns for the parent's parent window. SetViewModelData fills the view model for the
 * handle it is given, so it reaches the shown view only when that handle matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using Intuit.Sb.Cdm;
using Intuit.QBWindows;
using EasySaver;
using EasySaver.ViewModel;

internal class Module1 {
  [DllImport("user32.dll", SetLastError = true)]
  [SuppressUnmanagedCodeSecurity]
  internal static extern unsafe HWND__* GetParent(HWND__* p0);

  /// <summary>
  /// Returns zero for a null pointer or text that fails to parse, because TryParse writes 0 to its
  /// out value on failure; for example "12.50" gives 12.50 and "abc" gives 0. Parsing follows the
  /// current culture.
  /// </summary>
  internal static unsafe decimal BSTR_To_Decimal(char* input) {
    string buf = null;
    decimal pResult = new decimal();
    if (input != null) {
      try {
        buf = new string(input);
        decimal.TryParse(buf, out pResult);
      } catch (Exception) {
        pResult = decimal.Zero;
      }
    }
    return pResult;
  }

  /// <summary>
  /// A null pointer gives null, not an empty string, so Item fields filled from missing slots stay
  /// null.
  /// </summary>
  internal static unsafe string BSTR_To_String(char* input) {
    string str = null;
    if (input != null) {
      try {
        str = new string(input);
      } catch (Exception) {
        str = string.Empty;
      }
    }
    return str;
  }

  /// <summary>
  /// Reads the record as pointer-sized slots. Slots 0–2 and 4–11 hold strings, slots 12–18 hold
  /// decimals as text, and slot 3 holds flag bytes. Every Specified flag is set to true, even when
  /// the value fell back to 0 because its slot was null or could not be parsed.
  /// </summary>
  [SecurityCritical]
  internal static unsafe void ItemDTOToItemCDM(ItemDTO* dto, Item cdm) {
    // Slot 3 is read as raw bytes, not as a pointer. Its second byte sets Active and its first
    // byte sets Taxable, and any nonzero byte means true.
    cdm.Active = *((byte*) ((char**) dto + 3) + 1) != 0;
    cdm.Taxable = *(byte*) ((char**) dto + 3) != 0;
    cdm.AssetAccountRef = new AccountRef();
    cdm.AssetAccountRef.AccountName = Module1.BSTR_To_String(*((char**) dto + 10));
    cdm.COGSAccountRef = new AccountRef();
    cdm.COGSAccountRef.AccountName = Module1.BSTR_To_String(*((char**) dto + 9));
    cdm.ExpenseAccountRef = new AccountRef();
    cdm.ExpenseAccountRef.AccountName = Module1.BSTR_To_String(*((char**) dto + 8));
    cdm.IncomeAccountRef = new AccountRef();
    cdm.IncomeAccountRef.AccountName = Module1.BSTR_To_String(*((char**) dto + 6));
    cdm.Desc = Module1.BSTR_To_String(*((char**) dto + 2));
    cdm.AvgCost = new Money();
    Decimal num1 = Module1.BSTR_To_Decimal(*((char**) dto + 14));
    cdm.AvgCost.Amount = num1;
    cdm.AvgCost.AmountSpecified = true;
    cdm.ItemParentName = Module1.BSTR_To_String(*(char**) dto);
    cdm.Name = Module1.BSTR_To_String(*((char**) dto + 1));
    cdm.ManPartNum = Module1.BSTR_To_String(*((char**) dto + 5));
    cdm.PurchaseCost = new Money();
    Decimal num2 = Module1.BSTR_To_Decimal(*((char**) dto + 12));
    cdm.PurchaseCost.Amount = num2;
    cdm.PurchaseCost.AmountSpecified = true;
    Decimal num3 = Module1.BSTR_To_Decimal(*((char**) dto + 15));
    cdm.QtyOnHand = num3;
    cdm.QtyOnHandSpecified = true;
    Decimal num4 = Module1.BSTR_To_Decimal(*((char**) dto + 16));
    cdm.QtyOnPurchaseOrder = num4;
    cdm.QtyOnPurchaseOrderSpecified = true;
    Decimal num5 = Module1.BSTR_To_Decimal(*((char**) dto + 17));
    cdm.QtyOnSalesOrder = num5;
    cdm.QtyOnSalesOrderSpecified = true;
    Decimal num6 = Module1.BSTR_To_Decimal(*((char**) dto + 18));
    cdm.ReorderPoint = num6;
    cdm.ReorderPointSpecified = true;
    cdm.UOMAbbrv = Module1.BSTR_To_String(*((char**) dto + 4));
    cdm.PrefVendorRef = new VendorRef();
    cdm.PrefVendorRef.VendorName = Module1.BSTR_To_String(*((char**) dto + 11));
    cdm.PurchaseDesc = Module1.BSTR_To_String(*((char**) dto + 7));
    Money money = new Money();
    Decimal num7 = Module1.BSTR_To_Decimal(*((char**) dto + 13));
    money.Amount = num7;
    money.AmountSpecified = true;
    cdm.Item1 = money;
  }

  /// <summary>
  /// Slots 20 and 21 lie past the item fields. The result always holds exactly two variables and a
  /// one-element item list.
  /// </summary>
  [SecurityCritical]
  internal static unsafe HTMLWidgetConfiguration EasySaverDTO_To_ViewModel(ItemDTO* dto) {
    HTMLWidgetConfiguration widgetConfiguration = new HTMLWidgetConfiguration();
    widgetConfiguration.AceVariableList = new HTMLWidgetConfigurationAceVariable[2];
    HTMLWidgetConfigurationAceVariable configurationAceVariable1 = new HTMLWidgetConfigurationAceVariable();
    configurationAceVariable1.name = "Company.Industry";
    configurationAceVariable1.value = Module1.BSTR_To_String(*((char**) dto + 20));
    widgetConfiguration.AceVariableList[0] = configurationAceVariable1;
    HTMLWidgetConfigurationAceVariable configurationAceVariable2 = new HTMLWidgetConfigurationAceVariable();
    configurationAceVariable2.name = "Application.LicenseNumber";
    configurationAceVariable2.value = Module1.BSTR_To_String(*((char**) dto + 21));
    widgetConfiguration.AceVariableList[1] = configurationAceVariable2;
    widgetConfiguration.ItemList = new Item[1];
    Item cdm = new Item();
    Module1.ItemDTOToItemCDM(dto, cdm);
    widgetConfiguration.ItemList[0] = cdm;
    return widgetConfiguration;
  }

  /// <summary>
  /// The view is shown before DataContext is set, and the view model comes from the parent's parent
  /// window rather than from parent itself. Returns the bridge's host window handle.
  /// </summary>
  [SecurityCritical]
  internal static unsafe HWND__* CreateRecommendedProductsWindow(HWND__* parent, int x, int y, int width, int height) {
    IntPtr parentPtr = new IntPtr((void*) parent);
    QB2WPFBridge qB2WpfBridge = new QB2WPFBridge(parentPtr, x, y, width, height);
    RecommendedProducts recommendedProducts = new RecommendedProducts();
    qB2WpfBridge.Show(recommendedProducts);
    IntPtr hostWnd = qB2WpfBridge.GetHostWnd();
    HWND__* parent1 = Module1.GetParent(parent);
    IntPtr num = new IntPtr((void*) parent1);
    EasySaverViewModel viewModel = Globals.GetViewModel(num);
    recommendedProducts.DataContext = viewModel;
    return (HWND__*) hostWnd.ToPointer();
  }

  /// <summary>
  /// Slot 19 is always copied to PostURL. When dataSharing is zero, Data gets an empty
  /// configuration, so no item or variable values reach the view model.
  /// </summary>
  [SecurityCritical]
  internal static unsafe void SetViewModelData(HWND__* parent, ItemDTO* data, int dataSharing) {
    IntPtr num = new IntPtr((void*) parent);
    EasySaverViewModel viewModel = Globals.GetViewModel(num);
    viewModel.PostURL = Module1.BSTR_To_String(*((char**) data + 19));
    if (dataSharing != 0)
      viewModel.Data = Module1.EasySaverDTO_To_ViewModel(data);
    else
      viewModel.Data = new HTMLWidgetConfiguration();
  }

  internal static void FreeViewModels() {
    Globals.FreeAllViewModels();
  }
}
