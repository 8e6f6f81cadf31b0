/// <summary>
/// HWND__ serves only by its address, as a window key; ItemDTO carries item text as string pointers
/// plus two byte flags.
/// </summary>
public struct HWND__ {
  public int unused;
}

public unsafe struct ItemDTO {
  public char* ItemParentName, Name, Desc;
  public byte Taxable, Active;
  public char* UOMAbbrv, ManPartNum, IncomeAccount, PurchaseDesc, ExpenseAccount, COGSAccount, AssetAccount, PrefVendor;
  public char* PurchaseCost, SalesPrice, AvgCost, QtyOnHand, QtyOnPurchaseOrder, QtyOnSalesOrder, ReorderPoint;
  public char* PostURL, Industry, LicenseNumber;
}
