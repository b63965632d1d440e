/// <summary>
/// Prices of the castle's upgrades.
/// </summary>
public static class BalancePrefsController
{
    private const int WALL_LEVELS = 174;

    /// <summary>
    /// The price of upgrading the wall from each level, levels 0 to 173.
    /// </summary>
    public static float[] price_Walls = GetWallPrices();

    private static float[] GetWallPrices()
    {
        float[] prices = new float[WALL_LEVELS];
        for (int level = 0; level < WALL_LEVELS; level++)
            prices[level] = 100 + 50 * level;
        return prices;
    }
}
