/// <summary>
/// Which turrets a mount takes.
/// </summary>
public enum CompatibleType
{
}
