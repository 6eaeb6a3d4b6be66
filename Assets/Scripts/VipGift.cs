/*
 * Reads a gift's current and original prices and its numbered typeN and valueN pairs from a server
 * hashtable.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class VipGift 
{
	public string serverKey;
	public int clientKey;
	public int oldPrice;
	public int price;
	public string[] keys;
	public string[] contents;
	public bool brought;
	
	public static int i;
	
	public virtual  void  Import ( System.Collections.Hashtable hash  ){
		// The number of slots is half the key count minus one: with 8 keys, 8 / 2 - 1 = 3 slots,
		// filled from type1 to type3 and value1 to value3.
		keys = new string[hash.Keys.Count / 2 - 1];
		contents = new string[hash.Keys.Count / 2 - 1];
		if (hash.ContainsKey ("price")) {
			price = int.Parse (hash ["price"] as string);
		}
		if (hash.ContainsKey ("origin")) {
			oldPrice = int.Parse (hash ["origin"] as string);
		}
		i = 0;
		while ( i < keys.Length  ){
			if (hash.ContainsKey("type" + (i + 1))) {
				keys [i] = hash ["type" + (i + 1)] as string;
			}
			if (hash.ContainsKey("value" + (i + 1))) {
				contents [i] = hash ["value" + (i + 1)] as string;
			}
			i++;
		}
	}
}
