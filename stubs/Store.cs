// Stand-ins for the store (UnityEngine.Purchasing), Unity's UI and audio modules and the Chartboost SDK:
// the product that PurchaseResults reads, and the namespaces it imports, empty where nothing is called.
namespace UnityEngine.Purchasing {
	public class Product { public ProductDefinition definition; }
	public class ProductDefinition { public string id; }
}

namespace UnityEngine.UI { }
namespace UnityEngine.Audio { }
namespace ChartboostSDK { }
