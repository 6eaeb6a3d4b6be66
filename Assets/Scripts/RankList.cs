/*
 * Shows one of five server leaderboards ten ranks per page, caching fetched rows in playerDic
 * keyed by rank. GetPlayerRank switches lists and makes a first fetch that also returns the
 * player's own rank, which picks the home page. Reflesh draws a page and fetches a 30-rank window
 * when rows are missing. The Page methods copy listPage into lastPage before changing it, so
 * Reflesh can tell which way the view moved. endPage records the last page once a step past the
 * data finds nothing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
	public class RankList : MonoBehaviour
	{
		public static RankList singleTon;
		public int curIndex = -1;
		public int listPage;
		public int lastPage;
		public int endPage;
		public int homePage;
		public string curListName;
		public System.Collections.Generic.Dictionary<int,TotalRankData> playerDic = new System.Collections.Generic.Dictionary<int,TotalRankData>();
		public UILabel[] listLabel;
		public UISprite[] listBg;
		public string[] buttonSlecetSpriteName;
		public string[] buttonNoSpriteName;
		public int myRank;
		public RankDisplayer[] displayer;
		public UILabel scoreLabel;
		public string[] scoreName;
		public TextMesh ladelNameLabel;
		public string[] ladelName;
		public GameObject noListTip;
		public virtual  void  Start (){
			singleTon = this;
			StartCoroutine(GetPlayerRank(0));
		}

		/// <summary>
		/// Switching to the list already shown does nothing. curIndex starts at -1, so Start's call
		/// loads list 0.
		/// </summary>
		public virtual  IEnumerator  GetPlayerRank ( int index  ){
			if (curIndex == index) {
				yield break;
			}
			curIndex = index;
			playerDic.Clear();
			if (index == 0) {
				curListName = "pve";
			}
			else if (index == 1) {
				curListName = "pvp";
			}
			else if (index == 2) {
				curListName = "power";
			}
			else if (index == 3) {
				curListName = "elo";
			}
			else if (index == 4) {
				curListName = "activity";
			}
			int i = 0;
			while ( i < listLabel.Length  ){
				if (i != index) {
					listLabel [i].color = Color.grey;
					listBg [i].spriteName = buttonNoSpriteName [i];
				}
				else {
					listLabel [i].color = Color.white;
					listBg [i].spriteName = buttonSlecetSpriteName [i];
				}
				i++;
			}
			// Zero start and end leave out the range fields and make GetData read the player's own
			// rank and set the home page.
			yield return StartCoroutine(GetData(0, 0));
			noListTip.SetActive(false);
			// An empty list resets paging to page 0; the empty-list tip is shown only for list 4.
			if (playerDic.Count == 0) {
				listPage = 0;
				lastPage = 0;
				if (index == 4) {
					noListTip.SetActive(true);
				}
			}
			yield return StartCoroutine(Reflesh(listPage));
			scoreLabel.text = GlobalFormulaForEquipSystem.GetACutFormString(scoreName[index]);
			ladelNameLabel.text = GlobalFormulaForEquipSystem.GetACutFormString(ladelName[index]);
			// Reset after the first page is drawn, so a newly shown list starts with no known last
			// page.
			endPage = -1;
		}

		public virtual  IEnumerator  GetData ( int start  ,   int end  ){
			WWWForm form = new WWWForm();
			form.AddField("type", curListName);
			// A range is sent only when both bounds are nonzero, and bounds below 1 become 1:
			// stepping back to page 1 asks for 1*10-19 = -9 to 20, which is sent as 1 to 20.
			if (start != 0 && end != 0) {
				if (start <= 0) {
					start = 1;
				}
				if (end <= 0) {
					end = 1;
				}
				form.AddField("start", start);
				form.AddField("end", end);
			}
			 NetDataHash resultHash = new NetDataHash();
			yield return StartCoroutine(NetDatatransformer.singleTon.SendData("user/rank/", form, resultHash, true));
			if (resultHash.isValid) {
				try {
					 System.Collections.Hashtable dataHash = resultHash.hash ["rank_list"] as System.Collections.Hashtable;
					if (dataHash.Keys.Count > 0) {
						foreach ( System.Collections.DictionaryEntry de in dataHash ) {
							 TotalRankData newRankData = new TotalRankData();
							newRankData.Inti(de.Value as System.Collections.Hashtable);
							// Ranks already cached are kept, so overlapping windows add only ranks
							// not yet present.
							if (!playerDic.ContainsKey(int.Parse(de.Key as string))) {
								playerDic.Add(int.Parse(de.Key as string), newRankData);
							}
						}
					}
					if (start == 0 && end == 0) {
						object ownRank = (resultHash.hash ["own"] as UnityScript.Lang.Array) [0];
						if (!(ownRank is string)) {
							ownRank = Boo.Lang.Runtime.RuntimeServices.Coerce (ownRank, typeof(string));
						}
						myRank = int.Parse ((string)ownRank);
						// With own rank 25, (25 - 1) / 10 = 2, so the home page is page 2, showing
						// ranks 21 to 30.
						homePage = Mathf.Max (0, (myRank - 1) / 10);
						listPage = homePage;
						lastPage = homePage;
					}
				}
				catch ( System.Exception e ) {
					// Any parse failure is only logged; rows added before it stay in playerDic.
					Debug.Log(e);
				}
			}
		}

		public virtual  IEnumerator  Reflesh ( int page  ){
			// Fetches only when some of the page's ten ranks are missing; a forward move loads
			// this page and the next two, and a backward move loads the two before it and this
			// one.
			if (!CheckCurPageOk(page, true)) {
				if (listPage > lastPage) {
					yield return StartCoroutine(GetData(page * 10 + 1, page * 10 + 30));
				}
				else if (listPage < lastPage) {
					yield return StartCoroutine(GetData(page * 10 - 19, page * 10 + 10));
				}
			}
			// A step right onto a page with no rows snaps back: from page 3 to an empty page 4,
			// listPage returns to 3 and endPage becomes 3.
			if (!CheckCurPageOk(listPage, false) && page == listPage && listPage == lastPage + 1) {
				listPage = lastPage;
				page = listPage;
				endPage = lastPage;
			}
			int i = 0;
			while ( i < displayer.Length  ){
				// Slot i shows rank page*10+1+i; slots with no cached row are hidden.
				if (playerDic.ContainsKey(page * 10 + 1 + i)) {
					displayer [i].Inti(page * 10 + 1 + i, playerDic [page * 10 + 1 + i]);
				}
				else {
					displayer [i].gameObject.SetActive(false);
				}
				i++;
			}
		}

		/// <summary>
		/// With fullpage true, all ten ranks of the page must be cached; with false, any one is
		/// enough.
		/// </summary>
		public virtual  bool  CheckCurPageOk ( int page  ,   bool fullpage  ){
			 bool finalresult;
			if (fullpage) {
				finalresult = true;
				for (int i = page * 10 + 1;i <= page * 10 + 10;i++) {
					if (!playerDic.ContainsKey(i)) {
						finalresult = false;
						break;
					}
				}
			}
			else {
				finalresult = false;
				for (int i = page * 10 + 1;i <= page * 10 + 10;i++) {
					if (playerDic.ContainsKey(i)) {
						finalresult = true;
						break;
					}
				}
			}
			return finalresult;
		}

		public virtual  void  PageLeft (){
			lastPage = listPage;
			// At page 0 nothing is redrawn, and lastPage equals listPage.
			if (listPage <= 0) {
				listPage = 0;
			}
			else {
				listPage--;
				StartCoroutine(Reflesh(listPage));
			}
		}

		public virtual  void  PageRight (){
			lastPage = listPage;
			// Stops at the known last page, and also when the current page has no rows.
			if (endPage != -1 && lastPage >= endPage) {
				return;
			}
			if (!CheckCurPageOk(listPage, false)) {
				return;
			}
			listPage++;
			StartCoroutine(Reflesh(listPage));
		}

		public virtual  void  PageHome (){
			lastPage = listPage;
			listPage = homePage;
			StartCoroutine(Reflesh(listPage));
		}

		public virtual  void  PageFirst (){
			lastPage = listPage;
			listPage = 0;
			StartCoroutine(Reflesh(listPage));
		}

		public virtual  void  Main (){
		}
	}
