// Stand-in for the project's iOS StoreKit bridge (native calls into the App Store): product details
// never arrive, every payment is cancelled, and a restore finds no products.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IOSStoreManager : MonoBehaviour
{
	public static event Action<string> OnUseProduct;
	public static event Action<List<string>> ValidateFinish;
	public static event Action<string> CancelBuy;
	public static event Action<string> OnCancelRestore;
	public static event Action<string> OnCompleteRestore;

	public List<string> ProductID = new List<string>();
	public List<string> ProductPrice = new List<string>();

	public void _StoreInit(List<string> productIds) => ValidateFinish?.Invoke(ProductID);

	public void _PaymentRequest(string productId) => CancelBuy?.Invoke(productId);

	public void _Restore() => OnCompleteRestore?.Invoke(string.Empty);
}
