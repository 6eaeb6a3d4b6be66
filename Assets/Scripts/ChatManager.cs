/*
 * Runs one persistent chat window: the first instance keeps itself and its UI root across scene
 * loads and loads a comma-separated blocked word list, and later copies destroy themselves.
 * OpenChat shows the window and calls RefreshMessage, which loads up to 50 stored messages for the
 * lobby or the player's union room, parses each "name{n}vip{n}text" entry and appends it to the
 * label. Send posts in that same format to currentRoomName, so OpenChat or SelectGroup must run
 * first. JoinUnion polls the room list before joining.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

[System.Serializable]
public class ChatManager : MonoBehaviour {
    public static ChatManager singleTon;
    public int curGroup;
    public UILabel myLabel;
    public UIPanel myLabelPanel;
    public UIInput myInput;
    public GameObject myRoot;
    public Camera myCamera;

    public static bool chatIsOpen;
    public TextAsset dirtyWordTextAsset;
    public static string[] dirtyWords;
    public static string lastUnionId;
    public static string joiningUnionId;
    public static string currentRoomName;
    public static int i;


    /// <summary>
    /// Only the first instance registers, and any later one removes both its root and itself, so
    /// two chat windows never coexist.
    /// </summary>
    public virtual void Awake() {
        if (!singleTon) {
            singleTon = this;
            DontDestroyOnLoad(myRoot);
            DontDestroyOnLoad(gameObject);
            myRoot.SetActive(false);
            dirtyWords = Regex.Split(dirtyWordTextAsset.text, @",", RegexOptions.IgnoreCase);
        } else {
            Destroy(myRoot);
            Destroy(gameObject);
        }
    }

    public virtual void Update() {
        // Checked every frame, so chat stays shut for as long as that display is up.
        if (TurtManager.displaying) {
            CloseChat();
        }
    }

    /// <summary>
    /// Retries while the room is not listed, waiting 1, 2, … 9 seconds between attempts (up to 45
    /// seconds in total), then gives up; the id is queued in needJoinUnions only once.
    /// </summary>
    public virtual IEnumerator JoinUnion(string unionId) {
        if (unionId != lastUnionId)
        {
            LeaveUnion();
            if (!SFSLobbyEventListener.needJoinUnions.Contains(unionId)) {
                SFSLobbyEventListener.needJoinUnions.Add(unionId);
            }
            if (SFSLobbyBinding.IsLoggedIn) {
                int times = 1;
                while (times < 10) {
                    bool isContains = false;
                    string[] roomNames = SFSLobbyBinding.GetRoomNames();
                    for (int i = 0, j = roomNames.Length; i < j; i++) {
                        if (roomNames[i] == unionId) {
                            isContains = true;
                            break;
                        }
                    }
                    if (isContains) {
                        SFSLobbyBinding.JoinRoom(unionId);
                        break;
                    }
                    yield return new WaitForSeconds(times);
                    times++;
                }
            }
            // Recorded even when not logged in or when every attempt fails.
            joiningUnionId = unionId;
        }
    }


    public virtual void LeaveUnion() {
        if (lastUnionId != string.Empty) {
            SFSLobbyBinding.LeaveRoom(lastUnionId);
            lastUnionId = string.Empty;
        }
    }

    /// <summary>
    /// Tab 0 reads the lobby room and any other value reads the player's union room;
    /// currentRoomName also becomes the target of later Send calls.
    /// </summary>
    public static void RefreshMessage(int msgType) {
        singleTon.curGroup = msgType;
        singleTon.ClearChat();

        currentRoomName =(msgType == 0? "TheLobby" : PlayerUnionData.singleTon.playerUnionId);
        foreach(string[] str in SFSLobbyBinding.GetPublicMessages(currentRoomName,50)) {
            // Entries without the separator are skipped. For example, "Ann{n}2{n}hi" splits into
            // three parts and shows as "[ffff00][VIP2][-][8888ff]Ann:[-]hi"; a vip of 0 drops the
            // yellow tag, and a non-numeric vip skips the entry.
            if(str[2].Contains("{n}")) {
                string[] strShow=Regex.Split (str[2], @"{n}",RegexOptions.IgnoreCase);
                if(strShow.Length < 3) {
                    continue;
                }
                int vipLevel;
                if(!int.TryParse(strShow[1], out vipLevel)) {
                    continue;
                }
                string strName=NGUITools.StripSymbols(strShow[0]);
                string strChatShow=NGUITools.StripSymbols(strShow[2]);
                singleTon.AddChat(((vipLevel>0)?"[ffff00][VIP"+vipLevel+"][-]":"")+
                    "[8888ff]"+strName+":[-]"+strChatShow);
            }   
        }


        // Passing true always resets the scroll position after a refill.
        singleTon.AmendPosition(true);
    }

    public virtual void SelectGroup(int groupIndex) {
        if (groupIndex != curGroup) {
            if (groupIndex == 0) {
                RefreshMessage(0);
            } else if (groupIndex == 1) {
                // The union tab is ignored when the player has no union, so the current tab stays
                // shown.
                if (PlayerUnionData.singleTon.playerUnionId != string.Empty) {
                    RefreshMessage(1);
                }
            }
        }
    }

    public virtual void DisplayChat(string[] strs) {
        myLabel.text = string.Empty;
        for(int i=0,j=strs.Length;i<j;++i) {
            myLabel.text += "\n" + strs[i];
        }
    }

    public virtual void ClearChat() {
        myLabel.text = string.Empty;
    }

    public virtual void AddChat(string str) {
        myLabel.text += "\n" + str;
    }

    public virtual void AmendPosition(bool must) {
        // Resets the panel, clip offset and label when the text is short (relativeSize.y 20 gives
        // 440, under 500) or when forced; longer text keeps its current scroll.
        if (myLabel.relativeSize.y * 22 < 500 || must) {
            Vector3 panelPosition = myLabelPanel.transform.localPosition;
            panelPosition.x = 0f;
            myLabelPanel.transform.localPosition = panelPosition;
            panelPosition = myLabelPanel.transform.localPosition;
            panelPosition.y = 6f;
            myLabelPanel.transform.localPosition = panelPosition;
            Vector4 clip = myLabelPanel.clipRange;
            clip.x = 0f;
            myLabelPanel.clipRange = clip;
            clip = myLabelPanel.clipRange;
            clip.y = 0f;
            myLabelPanel.clipRange = clip;
            Vector3 labelPosition = myLabel.transform.localPosition;
            labelPosition.y = -215f;
            myLabel.transform.localPosition = labelPosition;
        }
    }



    public virtual void Send() {
        if (myInput.text != string.Empty) {
            // A case-sensitive substring test: any blocked word inside the message rejects all of
            // it and leaves the input text in place.
            for (i = 0; i < dirtyWords.Length; i++) {
                if (myInput.text.Contains(dirtyWords[i])) {
                    PopupManager.SetCallBack(null, string.Empty);
                    PopupManager.CallPopupOneButton(string.Empty, LocLang.GetLocString("Chat_MessageIllegal"), "OK");
                    return;
                }
            }

            // Uses the same name{n}vip{n}text layout that RefreshMessage parses.
            SFSLobbyBinding.SendPublicMessage(
                PlayerData.singleTon.playerName+"{n}"+
                ""+PlayerData.singleTon.playerVipLevel+"{n}"+
                myInput.text,currentRoomName
            );
            myInput.text = string.Empty;
        }
    }

    public static void OpenChat(int tabIndex) {
        if (singleTon) {
            singleTon.myCamera.enabled = true;
            singleTon.myRoot.SetActive(true);
            chatIsOpen = true;
            RefreshMessage(tabIndex);
        }
    }

    /// <summary>
    /// Leaves the tab and label text as they are; the next OpenChat refills them.
    /// </summary>
    public virtual void CloseChat() {
        myCamera.enabled = false;
        myRoot.SetActive(false);

        chatIsOpen = false;
    }
}
