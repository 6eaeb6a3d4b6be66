/// <summary>
/// The kind of a part: key is "Chassic", "Turret", "Driver"...
/// </summary>
[System.Serializable]
public class EquipBaseType
{
	public string key;

	public EquipBaseType(string _key)
	{
		key = _key;
	}
}
