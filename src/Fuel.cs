/// <summary>
/// Shared static fuel level, starting full at maxFuel, 100.
/// </summary>
public class Fuel
{
    public static float maxFuel = 100;
    public static float fuel = maxFuel;
}
