using System.Text.RegularExpressions;

public class GlobalFormulaForEquipSystem
{
	/// <summary>
	/// The piece of a "text{l}text" string for the current language.
	/// </summary>
	public static string GetACutFormString(string str)
	{
		return GetACutFormString(str, "{l}", GlobalOption.langIndex);
	}

	/// <summary>
	/// The index-th piece of str cut at cut, or the first when there are fewer.
	/// </summary>
	public static string GetACutFormString(string str, string cut, int index)
	{
		string[] pieces = Regex.Split(str, Regex.Escape(cut));
		return index >= 0 && index < pieces.Length ? pieces[index] : pieces[0];
	}

	/// <summary>
	/// Seconds as hh:mm:ss.
	/// </summary>
	public static string floatToTime(float seconds)
	{
		int total = (int)seconds;
		return (total / 3600).ToString("00") + ":" + (total / 60 % 60).ToString("00") + ":" + (total % 60).ToString("00");
	}

	/// <summary>
	/// part of whole as a percentage with that many decimals: 150 of 200 gives "75%".
	/// </summary>
	public static string TwoFloatToRate(float part, float whole, int digits)
	{
		return (part / whole * 100f).ToString("F" + digits, System.Globalization.CultureInfo.InvariantCulture) + "%";
	}
}
