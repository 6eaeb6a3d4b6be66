using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The bonuses a unit's parts and buffs add, summed per property key; prop is the unit's type.
/// </summary>
[System.Serializable]
public class PropAddDic
{
	public string prop;
	private Dictionary<string, float> myTotals = new Dictionary<string, float>();

	/// <summary>
	/// The key's total, 0 when nothing was pushed for it.
	/// </summary>
	public float this[string key]
	{
		get
		{
			float total;
			return myTotals.TryGetValue(key, out total) ? total : 0f;
		}
	}

	public virtual void Push(string key, float amount)
	{
		myTotals[key] = this[key] + amount;
	}

	public virtual void Push(string key, string amount)
	{
		Push(key, ToFloat(amount));
	}

	public virtual void Clear()
	{
		myTotals.Clear();
	}

	/// <summary>
	/// A property's text as a number; text that is no number, such as a VehicleType, counts 0.
	/// </summary>
	public static float ToFloat(string text)
	{
		float value;
		float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}
}
