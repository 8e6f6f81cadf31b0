// Stand-in for Intuit's item data model: only the members EasySaver sets.
using System.Xml.Serialization;

namespace Intuit.Sb.Cdm {
  public class Item {
    public bool Active, Taxable;
    public string ItemParentName, Name, Desc, UOMAbbrv, ManPartNum, PurchaseDesc;
    public AccountRef IncomeAccountRef, ExpenseAccountRef, COGSAccountRef, AssetAccountRef;
    public VendorRef PrefVendorRef;
    public Money PurchaseCost, AvgCost;
    [XmlElement("SalesPrice", typeof(Money))]
    public object Item1;
    public decimal QtyOnHand, QtyOnPurchaseOrder, QtyOnSalesOrder, ReorderPoint;
    [XmlIgnore]
    public bool QtyOnHandSpecified, QtyOnPurchaseOrderSpecified, QtyOnSalesOrderSpecified, ReorderPointSpecified;
  }

  public class AccountRef {
    public string AccountName;
  }

  public class VendorRef {
    public string VendorName;
  }

  public class Money {
    public decimal Amount;
    [XmlIgnore]
    public bool AmountSpecified;
  }
}
