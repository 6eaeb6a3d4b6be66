/*
 * Holds one unit built from equipment parts, where slot 0 is the core part that sets the unit
 * type, evolution buffs and base HP and Dps, and the other slots feed property additions. Parts
 * arrive from a {part}-separated string, or from a hashtable keyed "c" and "1" to "5" whose values
 * are matched against an owned part list or built from web or library data. ReCountUnitRawData
 * folds buffs and part properties into myAddProp and then asks the core part for raw HP and Dps;
 * the battle-rank methods weight these. ChangePart swaps parts and keeps each part's unit
 * back-reference in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UnitData
{
	/// <summary>
	/// Battle-rank weights: each raw HP point counts 0.5 and each raw Dps point 2.5 before support
	/// multipliers.
	/// </summary>
	[NonSerialized]
	public static float bpValueHP = 0.5f;

	[NonSerialized]
	public static float bpValueDPS = 2.5f;

	public string myName;

	/// <summary>
	/// Slot list in which index 0 is the core part; slots may hold null, and the loops here skip
	/// null slots.
	/// </summary>
	public List<EquipInstance> myParts;

	public bool isValid;

	public float buildTime;

	public float buildCost;

	public float rawHP;

	public float rawDPS;

	public string myType;

	/// <summary>
	/// When set, its color takes precedence over myColor in GetColor.
	/// </summary>
	private ColorMask myColorMask;

	public Color myColor;

	/// <summary>
	/// Collects evolution-buff and non-core part properties, which the core part applies when
	/// computing HP, Dps and popup values.
	/// </summary>
	public PropAddDic myAddProp;
	
	public UnitData()
	{
		this.myParts = new List<EquipInstance>();
		myColor = new Color(0.069f, 0.175f, 0f, 0.537f);
		this.myAddProp = new PropAddDic();
	}
	
	/// <summary>
	/// Parses a string shaped as name{part}partData{part}partData; the first piece is the name, and
	/// each later piece fills the next slot, with an unparsable part stored as null so that slot
	/// positions are kept.
	/// </summary>
	public virtual void ImportUnitData(string str)
	{
		
		this.isValid = false;
		int num;
		if (string.IsNullOrEmpty(str))
		{

		}
		else
		{
			string[] array = Regex.Split(str, "{part}", RegexOptions.IgnoreCase);
			// Without at least one {part} marker there is no part data, and the unit stays
			// invalid.
			if (array.Length < 2)
			{

			}
			else
			{
				this.myName = array[0];
		
				try
				{
					num = 1;
					for (; num < array.Length; num++)
					{
						EquipInstance equipInstance = new EquipInstance();
						equipInstance.IntiDataFromString(array[num]);
						if (equipInstance.isValid)
						{
							equipInstance.SetUnit(this);
							this.myParts.Add(equipInstance);
						}
						else
						{
							this.myParts.Add(null);
						}
					}
				}
				catch (Exception)
				{
					// Any exception while parsing the parts leaves isValid false.
					return;
				}
				// At least one slot is needed, though slot 0 may still be null here;
				// ReCountUnitRawData then leaves the raw values at zero.
				if (this.myParts.Count >= 1)
				{
					ReCountUnitRawData();
					this.isValid = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Rebuilds the slots from a hashtable in which key "c" holds the core part and keys "1" to "5"
	/// hold the others. With partList, the values are web ids moved out of partList; without it,
	/// each value is either a part's own hashtable or a key into RandomEquipManager's equipLibrary.
	/// </summary>
	public virtual void ImportUnitData(Hashtable hash, List<EquipInstance> partList)
	{
		
		this.isValid = false;
		int num;
		if (hash == null)
		{
	
		}
		else
		{
			this.myParts.Clear();
			num = 0;
			// Seven null slots are created, though only slots 0 to 5 are filled below, so slot 6
			// stays null.
			for (; num < 7; num++)
			{
				this.myParts.Add(null);
			}
			if (partList != null)
			{
				if (hash.Contains("c"))
				{
					// A missing id leaves the slot null; a found part is taken out of partList, so
					// the same part cannot be placed twice.
					this.myParts[0] = ExtractAPartFromPartList(hash["c"] as string, partList);
					
				}
				num = 1;
				for (; num < 6; num++)
				{
					if (hash.Contains("" + num))
					{
						this.myParts[num] = ExtractAPartFromPartList(hash["" + num] as string, partList);
					
					}
				}
			}
			else
			{
				EquipInstance equipInstance = null;
				if (hash.Contains("c"))
				{
					equipInstance = new EquipInstance();
				    // A nested hashtable is the part's own data; any other value is used as a
				    // string key into the equipment library and is loaded with true passed as the
				    // extra argument.
				    if (hash["c"].GetType() == typeof(Hashtable))
				    {
				        equipInstance.IntiDataFromWeb(null, hash["c"] as Hashtable);
				    }
				    else
				    {
                        equipInstance.IntiDataFromWeb(null, RandomEquipManager.singleTon.equipLibrary[hash["c"] as string] as Hashtable, true);
				    }
					
					this.myParts[0] = equipInstance;
				}
				num = 1;
				for (; num < 6; num++)
				{
					if (hash.Contains("" + num))
					{
						equipInstance = new EquipInstance();
						if (hash["" + num].GetType() == typeof(Hashtable))
						{
							equipInstance.IntiDataFromWeb(null, hash["" + num] as Hashtable);
						}
						else
						{
							equipInstance.IntiDataFromWeb(null, RandomEquipManager.singleTon.equipLibrary[hash["" + num] as string] as Hashtable, true);
						}
						this.myParts[num] = equipInstance;
					}
				}
			}
			// The unit counts as valid once the hashtable exists, even if every slot is still
			// null.
			this.isValid = true;
			num = 0;
			while (num < this.myParts.Count)
			{
				if (this.myParts[num] != null)
				{
					this.myParts[num].SetUnit(this);
				}
				num++;
			}
			// The color mask is replaced only when "clr" names an entry in the player's color
			// dictionary; otherwise the earlier mask stays.
			if (hash.Contains("clr") && PlayerData.singleTon.ColorDic.ContainsKey(hash["clr"] as string))
			{
				this.myColorMask = PlayerData.singleTon.ColorDic[hash["clr"] as string];
			}
			return;
		}
	}
	
	/// <summary>
	/// Does a linear search for the first part whose webId equals partID, removes it from partList
	/// and returns it, or returns null when none matches.
	/// </summary>
	public virtual EquipInstance ExtractAPartFromPartList(string partID, List<EquipInstance> partList)
	{
        int num = 0;
        EquipInstance equipInstance = null;
        for (; num < partList.Count; num++)
        {
            if (partList[num].webId == partID)
            {
                equipInstance = partList[num];
                partList.RemoveAt(num);
                return equipInstance;
            }
        }
        return null;
	}
	
	/// <summary>
	/// Recomputes myAddProp, rawHP and rawDPS from scratch; with no core part the raw values stay 0
	/// and myType keeps its previous value.
	/// </summary>
	public virtual void ReCountUnitRawData()
	{
		int num;
		this.rawHP = 0f;
		this.rawDPS = 0f;
		this.myAddProp.Clear();
		if (this.myParts.Count > 0 && this.myParts[0] != null)
		{
			this.myType = this.myParts[0].GetPropStr("VehicleType");
			List<EvolutionBuff> list = this.myParts[0].GetEBuff();
			if (list != null)
			{
				num = 0;
				for (; num < list.Count; num++)
				{
					EvolutionBuff evolutionBuff = list[num];
					// Buff keys are tested by substring in this order, and only the first match is
					// pushed. Up keys feed *_add entries and Add keys feed *_mul entries.
					if (evolutionBuff.key.Contains("DmgUp"))
					{
						this.myAddProp.Push("damage1_add", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("HpUp"))
					{
						this.myAddProp.Push("HP_add", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("PrcUp"))
					{
						this.myAddProp.Push("prc1_add", evolutionBuff.amount);
				
					}
					else if (evolutionBuff.key.Contains("AmrUp"))
					{
						this.myAddProp.Push("Armor_add", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("DmgAdd"))
					{
						this.myAddProp.Push("damage1_mul", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("HpAdd"))
					{
						this.myAddProp.Push("HP_mul", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("AmrAdd"))
					{
						this.myAddProp.Push("Armor_mul", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("PrcAdd"))
					{
						this.myAddProp.Push("prc1_mul", evolutionBuff.amount);
			
					}
					else if (evolutionBuff.key.Contains("SpdxUp"))
					{
						// Fire-rate and range buffs are pushed negated, so a buff amount of 0.2
						// enters as -0.2.
						this.myAddProp.Push("firerate1_mul", -evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("RgUp"))
					{
						this.myAddProp.Push("range1_mul", -evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("Klr"))
					{
						// Klr and Wkn buffs use the key's last character as the property name, so
						// a key ending in X pushes to "X".
						this.myAddProp.Push(evolutionBuff.key.Substring(evolutionBuff.key.Length - 1), evolutionBuff.amount);
				
					}
					else if (evolutionBuff.key.Contains("Wkn"))
					{
						this.myAddProp.Push(evolutionBuff.key.Substring(evolutionBuff.key.Length - 1), evolutionBuff.amount);
			
					}
					else if (evolutionBuff.key.Contains("Ftwod"))
					{
						this.myAddProp.Push("LowHpArmorAdd", evolutionBuff.amount);
				
					}
					else if (evolutionBuff.key.Contains("Blood"))
					{
						this.myAddProp.Push("LowHpDamageAdd", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("Press"))
					{
						this.myAddProp.Push("VsLowHpDamageAdd", evolutionBuff.amount);
				
					}
					else if (evolutionBuff.key.Contains("Resist"))
					{
						this.myAddProp.Push("VsHighHpDamageAdd", evolutionBuff.amount);
					
					}
					else if (evolutionBuff.key.Contains("SupAmr"))
					{
						this.myAddProp.Push("FinalDamageRes", evolutionBuff.amount);
					}
				}
			}
			// Every non-core part contributes all of its propDic entries; the core part's own
			// properties are not pushed here.
			num = 1;
			for (; num < this.myParts.Count; num++)
			{
				if (this.myParts[num] != null)
				{
					IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(this.myParts[num].propDic);
					while (enumerator.MoveNext())
					{
						KeyValuePair<string, string> current = (KeyValuePair<string, string>)enumerator.Current;
						this.myAddProp.Push(current.Key, current.Value);
						UnityRuntimeServices.Update(enumerator, current);
					}
				}
			}
			// The unit type is stored on myAddProp before the core part reads HP and Dps through
			// it.
			this.myAddProp.prop = this.myType;
			this.rawHP = this.myParts[0].GetProp("HP", this.myAddProp);
			this.rawDPS = this.myParts[0].GetProp("Dps", this.myAddProp);
		}
	}

	
	/// <summary>
	/// Writes the layout that ImportUnitData(string) reads: the name, then one {part} marker per
	/// slot, followed by that part's data or by nothing for an empty slot.
	/// </summary>
	public virtual string ExportUnitData()
	{
		string text = myName;
		int i = 0;
		for (; i < myParts.Count; i++)
		{
			text += "{part}";
			if (myParts[i] != null)
			{
				text += myParts[i].OutPutDataToString();
			}
		}
		return text;
	}
	
	/// <summary>
	/// Returns only the core part's webId, or an empty string when there is no valid core part.
	/// </summary>
	public virtual string ExportPartIndexList()
	{
		return (myParts.Count <= 0 || myParts[0] == null || !myParts[0].isValid) ? string.Empty : myParts[0].webId;
	}
	
	/// <summary>
	/// Puts part into slot partIndex and returns the displaced part with its unit reference
	/// cleared. Passing null for slot 0 instead dismantles the unit: all slots, nulls included, are
	/// emptied and returned, and the unit becomes invalid.
	/// </summary>
	public virtual List<EquipInstance> ChangePart(int partIndex, EquipInstance part)
	{
		
		int num;
		List<EquipInstance> list;
		if (partIndex == 0 && part == null)
		{
			this.isValid = false;
			list = new List<EquipInstance>();
			list.AddRange(this.myParts);
			this.myParts.Clear();
			num = 0;
			while (num < list.Count)
			{
				if (list[num] != null)
				{
					list[num].SetUnit(null);
				}
				num++;
			}
		}
		else
		{
			// Pads with null slots so that partIndex exists; for example, index 4 on a two-slot
			// unit adds three slots.
			while (this.myParts.Count < partIndex + 1)
			{
				this.myParts.Add(null);
			}
			list = new List<EquipInstance>();
			list.Add(this.myParts[partIndex]);
			this.myParts[partIndex] = part;
			num = 0;
			while (num < list.Count)
			{
				if (list[num] != null)
				{
					list[num].SetUnit(null);
				}
				num++;
			}
			if (part != null)
			{
				part.SetUnit(this);
			}
		}
		return list;
	}
	
	/// <summary>
	/// A unit is usable exactly when it has a non-null core part, and the result is also stored in
	/// isValid.
	/// </summary>
	public virtual bool CheckValidForUse()
	{
		int result;
		
		this.isValid = false;
		if (this.myParts.Count == 0 || this.myParts[0] == null)
		{
			result = 0;
		
		}
		else
		{
			this.isValid = true;
		
			result = 1;
		}
		return result != 0;
	}
	
	/// <summary>
	/// Builds a localized summary from HP summed over Chassic parts, positive Dps summed over
	/// Turret parts, the battle rank and build cost summed over all parts, with the fields
	/// separated by {para} markers.
	/// </summary>
	public virtual string CalPropLite()
	{
		int hp = 0;
		int dps = 0;
		int cost = 0;
		float totalBuildTime = 0f;
		int battlePower = 0;
		int j;
		string text = null;
		j = 0;
		for (; j < this.myParts.Count; j++)
		{
			if (this.myParts.Count > j && this.myParts[j] != null)
			{
				if (this.myParts[j].myBaseType.key == "Chassic")
				{
					// Each addition is truncated to int, so fractions are dropped per part rather
					// than once at the end.
					hp = (int)(hp + this.myParts[j].GetProp("HP"));
				}
				else if (this.myParts[j].myBaseType.key == "Turret")
				{
					if (this.myParts[j].GetProp("Dps") > 0f)
					{
						dps = (int)(dps + this.myParts[j].GetProp("Dps"));
					}
				}
				cost = (int)(cost + this.myParts[j].GetProp("BuildCost"));
				totalBuildTime += this.myParts[j].GetProp("BuildTime");
			}
		}
		// Uses ForceCalBattleRank, so the rank is computed even when isValid is false.
		battlePower = this.ForceCalBattleRank();
		text = LocLang.GetLocString("Unit_Hp") + "\n" + hp + "{para}";
		text += LocLang.GetLocString("Unit_Dps") + "\n" + dps + "{para}";
		text += LocLang.GetLocString("Unit_BattlePower") + "\n" + battlePower + "{para}";
		text += LocLang.GetLocString("Unit_Ip") + "\n" + cost;
		return text;
	}
	
	public virtual string GetAPorpStrForPopupDisplay(string key)
	{
		return (this.myParts.Count <= 0 || this.myParts[0] == null) ? string.Empty : this.myParts[0].GetAPorpStrForPopupDisplay(key, this.myAddProp);
	}
	
	public virtual List<string> GetEBuffForDisplay(bool needDisc)
	{
		return (this.myParts.Count <= 0 || this.myParts[0] == null) ? null : this.myParts[0].GetEBuffDisc(needDisc);
	}
	
	/// <summary>
	/// Returns the sum of every non-null part's BuildCost, truncated to int after each addition.
	/// </summary>
	public virtual int CalCost()
	{
		int num;
		int result = 0;
		num = 0;
		for (; num < this.myParts.Count; num++)
		{
			if (this.myParts.Count > num && this.myParts[num] != null)
			{
				result = (int)(result + this.myParts[num].GetProp("BuildCost"));
			}
		}
		return result;
	}

	
	
	/// <summary>
	/// Returns 0 for an invalid unit. Otherwise it reattaches every part, recomputes the raw stats
	/// and weights them, scaling the Dps and HP terms by 1 plus SupportManager powers 5 and 6; with
	/// both powers 0, rawHP 1000 and rawDPS 100 give 1000×0.5 + 100×2.5 = 750.
	/// </summary>
	public virtual int CalBattleRank()
	{
		int result;
		int num;
		float dpsRate;
		float hpRate;
		if (!this.isValid)
		{
			result = 0;
		
		}
		else
		{
			num = 0;
			for (; num < this.myParts.Count; num++)
			{
				if (this.myParts[num] != null)
				{
					this.myParts[num].SetUnit(this);
				}
			}
			this.ReCountUnitRawData();
			dpsRate = 1 + SupportManager.singleTon.GetPower(5);
			hpRate = 1 + SupportManager.singleTon.GetPower(6);

			result = (int)(rawHP * bpValueHP * hpRate + rawDPS * bpValueDPS * dpsRate);
		
		}
		return result;
	}
	
	/// <summary>
	/// Uses the same formula as CalBattleRank without the isValid check; with no core part the raw
	/// stats are zero, so the result is 0.
	/// </summary>
	public virtual int ForceCalBattleRank()
	{
		int result;

		{
			int num = 0;
			for (; num < this.myParts.Count; num++)
			{
				if (this.myParts[num] != null)
				{
					this.myParts[num].SetUnit(this);
				}
			}
			this.ReCountUnitRawData();
			float dpsRate = 1f + SupportManager.singleTon.GetPower(5);
			float hpRate = 1f + SupportManager.singleTon.GetPower(6);
		    result = (int)(rawHP * bpValueHP * hpRate + rawDPS * bpValueDPS * dpsRate);
		}
		return result;
	}
	
	public virtual Color GetColor()
	{
		return (this.myColorMask != null) ? this.myColorMask.color : this.myColor;
	}
	
	public virtual ColorMask GetColorMask()
	{
		return this.myColorMask;
	}
	
	public virtual void SetColorMask(ColorMask cm)
	{
		this.myColorMask = cm;
	}
	
	/// <summary>
	/// Rarity comes from the core part and is 0 when the unit or its core part is invalid or
	/// missing.
	/// </summary>
	public virtual int GetRarity()
	{
		return (!this.isValid || this.myParts.Count == 0 || this.myParts[0] == null || !this.myParts[0].isValid) ? 0 : this.myParts[0].myRarity;
	}
}
