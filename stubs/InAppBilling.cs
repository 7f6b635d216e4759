// Stand-in for the Android billing plug-in (InAppBilling), a billing service that is not rebuilt.
// It answers unpaid: billing is supported from Init until Close, DummyBuy starts nothing, and no
// purchase is ever out unless a test's own call sets one.
public static class InAppBilling {
	static bool running;
	public static bool purchaseFullVersionOut;
	public static bool purchaseHelpPackOut;

	public static void Init() { running = true; }
	public static void CheckOwnedIntems() { }
	public static bool IsBillingSuported() { return running; }
	public static bool DummyBuy(bool fullVersion) { return false; }
	public static bool getPurchaseFullVersionOut() { return purchaseFullVersionOut; }
	public static bool getPurchaseHelpPackOut() { return purchaseHelpPackOut; }
	public static void PurchaseRestoreOut() { purchaseFullVersionOut = false; purchaseHelpPackOut = false; }
	public static void Close() { running = false; }
}
