namespace TorlaRa
{
/// <summary>
/// IinAppPurchaseEvents is the events/callback used to deliver information regarding purchase activities.
/// This is automatically called by the plugin SDK when it receives events about purchases. 
/// </summary>
	public interface IinAppPurchaseEvents 
	{

		/// <summary>
		/// Purchases the successful.
		/// This event returns the Successful in-app purchace product ID to the game
		/// </summary>
		/// <param name="SKU">Sku - which is the product ID entered when the product was created in the android developer console.</param>
		void PurchaseSuccessful(string SKU);


	}
}
