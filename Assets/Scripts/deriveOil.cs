/*
 * Handles a daily reward claim with a midday window and a night window. On start it asks the
 * server for both windows, puts their start and end times into the label, and enables the claim
 * when either window's status is true, with midday checked first. A click sends the claim for the
 * remembered window and greys the button at once; if the reply is not valid, the button is turned
 * back on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
	public class deriveOil : MonoBehaviour
	{
		public    System.Collections.Hashtable Datas;
		public    UILabel lable;
		public    GameObject buttonLight;
		public    GameObject huibutton;
		public    GameObject youTong;
		string middayStart;
		string middayEnd;
		string nightStart;
		string nightEnd;
		
		bool LingYou;
		
		int middaySP;
		int nightSP;
		
		string nightAndMidday;
		
		int ciShu;
		public static  deriveOil myderiveOil;
		
		public virtual  void  Start (){
			myderiveOil=this;
			StartCoroutine(getOilTime());
		}
		
		public virtual  void  buttonClick (){
			if(LingYou){				
				StartCoroutine(sendRequest());
				// StartCoroutine runs sendRequest up to its first yield, so the window is read
				// before whenFalse clears it.
				whenFalse();
			}
		}
		
		public virtual  IEnumerator  getOilTime ()
		{
			
			
			WWWForm form = new WWWForm ();
			
			
			 NetDataHash resultHash = new NetDataHash ();
			yield return StartCoroutine(NetDatatransformer.singleTon.SendData("user/daily_sp/", form, resultHash, true));
		 	if (resultHash.isValid) {
				
				Datas = resultHash.hash;
				
				
				 System.Collections.Hashtable middayHash = Datas["midday"] as System.Collections.Hashtable;
				
				 System.Collections.Hashtable nightHash = Datas["night"] as System.Collections.Hashtable;
				
				// The first two characters of each time string fill the label's {1} to {4}
				// placeholders.
				middayStart = (middayHash["start"] as string).Substring(0,2);
				middayEnd = (middayHash["end"] as string).Substring(0,2);
				nightStart = (nightHash["start"] as string).Substring(0,2);
				nightEnd = (nightHash["end"] as string).Substring(0,2);
				middaySP = int.Parse (middayHash ["sp"] as string);
				nightSP = int.Parse (nightHash ["sp"] as string);

                lable.text = LocLang.GetLocString("yao_lingYou").Replace("{1}",middayStart).Replace("{2}",middayEnd).Replace("{3}",nightStart).Replace("{4}",nightEnd);
				
				if (bool.Parse (middayHash ["status"] as string)) {
					LingYou = true;
					nightAndMidday="midday";
				}
				else if (bool.Parse (nightHash ["status"] as string)) {
					LingYou = true;
					nightAndMidday="night";
				}
				
				else
				whenFalse();				

			}
		}
		
		public virtual  IEnumerator  sendRequest ()
		{
			if(string.IsNullOrEmpty(nightAndMidday)) yield break;
			// Kept locally because whenFalse clears nightAndMidday while the request is pending.
			string window = nightAndMidday;
			WWWForm form = new WWWForm ();
			 NetDataHash resultHash = new NetDataHash ();
			
			form.AddField ("time_type",nightAndMidday);
			
			
			
			yield return StartCoroutine(NetDatatransformer.singleTon.SendData("user/receive_sp/", form, resultHash, true));
			// The warning is removed once the server has replied; with no reply the button comes back
			// so the claim can be sent again.
			if (resultHash.isValid)
				WarningManager.RemoveWarning("daily_sp");
			else {
				LingYou = true;
				nightAndMidday = window;
				buttonLight.SetActive(true);
				youTong.SetActive(true);
				huibutton.SetActive(false);
			}
			
			
		}
		
		
		
		
		public virtual  void  whenFalse ()
		{
			LingYou=false;
			
			buttonLight.SetActive(false);
			youTong.SetActive(false);
			huibutton.SetActive (true);
			nightAndMidday=string.Empty;
		}
		
		public virtual  void  Main (){
		}
	}
