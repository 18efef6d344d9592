/// <summary>
/// A plain serializable record of a character's base stats and speeds.
/// </summary>
[System.Serializable]
public class Rig
{
    public int Health, STR, AGL, INT, Armor, BatteryCapacity;
    public float MoveSpeed, SprintSpeed;
}
