// Stand-in for the store's purchase record: the ads-removal boost is unpaid. Nothing in the game or
// the example sets it; only a test's own call may, to check the purchased branch.
public static class GameDataExample {
	public static bool IsBoostPurchased;
}
