/// <summary>
/// A buff a main part has evolved, such as "HpUp" with amount 300.
/// </summary>
[System.Serializable]
public class EvolutionBuff
{
	public string key;
	public float amount;
}
