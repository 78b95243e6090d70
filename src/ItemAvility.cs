/// <summary>
/// Each costume item's ability in percent and its price in coins, [slot, item] as GameData holds them. Slots 0
/// to 3 and item 0 of slot 4 add to the energy bar, the others to its refill speed (myani.SetMaxEnergy).
/// </summary>
public static class ItemAvility {
	
	public static float[,] fAbility = new float[8, 6] {
		{ 5, 10, 15, 20, 30, 40 },
		{ 5, 10, 15, 20, 30, 40 },
		{ 5, 10, 15, 20, 30, 40 },
		{ 5, 10, 15, 20, 30, 40 },
		{ 20, 30, 50, 0, 0, 0 },
		{ 10, 20, 30, 40, 50, 60 },
		{ 10, 20, 30, 40, 50, 60 },
		{ 10, 20, 30, 40, 50, 60 },
	};
	
	public static int[,] iPrice = new int[8, 6] {
		{ 500, 1000, 2000, 4000, 8000, 15000 },
		{ 500, 1000, 2000, 4000, 8000, 15000 },
		{ 500, 1000, 2000, 4000, 8000, 15000 },
		{ 500, 1000, 2000, 4000, 8000, 15000 },
		{ 3000, 6000, 12000, 0, 0, 0 },
		{ 1000, 2000, 4000, 8000, 15000, 30000 },
		{ 1000, 2000, 4000, 8000, 15000, 30000 },
		{ 1000, 2000, 4000, 8000, 15000, 30000 },
	};
}
