/*
 * Drives Module1.SetViewModelData with hand-built ItemDTO memory and checks, through Globals, what
 * each window's view model receives; integers cast to pointers act as window keys, with a distinct
 * key per test.
 */
using System;
using System.Runtime.InteropServices;
using EasySaver;
using Intuit.Sb.Cdm;
using Xunit;

public unsafe class Tests {
  /// <summary>
  /// Mimics ItemDTO's layout as 22 pointer slots: slots 0–2 hold parent, name and description, the
  /// first two bytes of slot 3 hold Taxable and Active, and slots 4–21 hold the remaining strings
  /// in declaration order, so the slots array needs 22 entries with null at index 3.
  /// </summary>
  static ItemDTO* Dto(byte taxable, byte active, params string[] slots) {
    char** dto = (char**) Marshal.AllocHGlobal(22 * IntPtr.Size);
    for (int i = 0; i < 22; i++)
      dto[i] = slots[i] == null ? null : (char*) Marshal.StringToBSTR(slots[i]);
    ((byte*) (dto + 3))[0] = taxable;
    ((byte*) (dto + 3))[1] = active;
    return (ItemDTO*) dto;
  }

  static ItemDTO* Full() {
    return Dto(1, 0, "parent", "name", "desc", null, "ea", "part", "inc", "buy", "exp", "cogs", "asset", "vend",
      "12", "13", "14", "15", "16", "17", "18", "http://localhost/", "Retail", "L21");
  }

  [Fact]
  public void SharingOnSendsItemAndAceVariables() {
    Module1.SetViewModelData((HWND__*) 11, Full(), 1);
    var data = Globals.GetViewModel((IntPtr) 11).Data;
    var item = Assert.Single(data.ItemList);
    // Industry and LicenseNumber become the two AceVariables; Taxable 1 gives true, Active 0 gives
    // false, and text such as "12" parses to 12m.
    Assert.Equal(new object[] { "Company.Industry", "Retail", "Application.LicenseNumber", "L21", "parent", "name", "desc", true,
      false, "ea", "part", "inc", "buy", "exp", "cogs", "asset", "vend", 12m, 13m, 14m, 15m, 16m, 17m, 18m },
      new object[] { data.AceVariableList[0].name, data.AceVariableList[0].value, data.AceVariableList[1].name,
      data.AceVariableList[1].value, item.ItemParentName, item.Name, item.Desc, item.Taxable, item.Active, item.UOMAbbrv,
      item.ManPartNum, item.IncomeAccountRef.AccountName, item.PurchaseDesc, item.ExpenseAccountRef.AccountName,
      item.COGSAccountRef.AccountName, item.AssetAccountRef.AccountName, item.PrefVendorRef.VendorName, item.PurchaseCost.Amount,
      ((Money) item.Item1).Amount, item.AvgCost.Amount, item.QtyOnHand, item.QtyOnPurchaseOrder, item.QtyOnSalesOrder, item.ReorderPoint });
    // SalesPrice lives in Item1 as Money, yet it serializes under the SalesPrice element.
    Assert.Contains("<SalesPrice><Amount>13</Amount></SalesPrice>", data.ToXml());
  }

  [Fact]
  public void SharingOffSendsPostURLAndEmptyConfiguration() {
    // With sharing 0, PostURL is still set, but Data's lists stay null.
    Module1.SetViewModelData((HWND__*) 12, Full(), 0);
    var viewModel = Globals.GetViewModel((IntPtr) 12);
    Assert.Equal("http://localhost/", viewModel.PostURL);
    Assert.Null(viewModel.Data.AceVariableList);
    Assert.Null(viewModel.Data.ItemList);
  }

  [Fact]
  public void FreeViewModelsDropsThemAll() {
    var first = Globals.GetViewModel((IntPtr) 13);
    var second = Globals.GetViewModel((IntPtr) 14);
    Module1.FreeViewModels();
    Assert.NotSame(first, Globals.GetViewModel((IntPtr) 13));
    Assert.NotSame(second, Globals.GetViewModel((IntPtr) 14));
  }

  [Fact]
  public void NullTextAndUnparsedNumbersComeBackEmpty() {
    var slots = new string[22];
    // Slot 12 is PurchaseCost; "twelve" fails to parse and, like the null QtyOnHand, comes back as
    // 0m.
    slots[12] = "twelve";
    Module1.SetViewModelData((HWND__*) 15, Dto(0, 1, slots), 1);
    var item = Globals.GetViewModel((IntPtr) 15).Data.ItemList[0];
    Assert.Equal(new object[] { null, 0m, 0m, true, false }, new object[] { item.Name, item.PurchaseCost.Amount, item.QtyOnHand, item.Active, item.Taxable });
  }

  [Fact]
  public void EachWindowHasOneViewModel() {
    Assert.Same(Globals.GetViewModel((IntPtr) 16), Globals.GetViewModel((IntPtr) 16));
    Assert.NotSame(Globals.GetViewModel((IntPtr) 16), Globals.GetViewModel((IntPtr) 17));
  }
}
