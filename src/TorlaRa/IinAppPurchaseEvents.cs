/*
 * Contract for being told a purchase succeeded, identified by its SKU.
 */
using UnityEngine;

namespace TorlaRa {
	public interface IinAppPurchaseEvents {
		void PurchaseSuccessful (string SKU);
	}
}
