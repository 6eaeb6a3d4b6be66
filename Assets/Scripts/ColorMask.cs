/*
 * Builds a color option from one server hashtable: "clr" is split on commas into red, green, blue
 * and alpha floats, "vip" and "price" become integers, and the shown name is looked up by key.
 */
using UnityEngine;
using System.Collections;
using System.Text.RegularExpressions;

[System.Serializable]
public class ColorMask 
{
	public string key;
	public Color color;
	public int vipNeed;
	public int cost;
	
	public static string[] tempStrs;

	public virtual  void  Inti ( string _key  ,   System.Collections.Hashtable hash  ){
		key = _key;
		tempStrs = Regex.Split((hash["clr"] as string),",",RegexOptions.IgnoreCase);
		 				color = new Color(float.Parse(tempStrs[0]),float.Parse(tempStrs[1]),float.Parse(tempStrs[2]),float.Parse(tempStrs[3]));
		vipNeed = int.Parse (hash ["vip"] as string);
		cost = int.Parse (hash ["price"] as string);
	}
	
	public virtual  string  GetName (){
		return LocLang.GetLocString("ColorName_" + key );
	}
}
