/*
 * Wraps one shared SmartFox client in static methods for a chat lobby. Init builds the client,
 * registers the event handlers and connects. Login either sends at once or is replayed by
 * OnConnection once the link is up. After login, callers join and leave rooms and send public or
 * private text, while the handlers record incoming messages into capped histories and forward
 * every result to a callback GameObject through Unity's SendMessage. All state is static, so there
 * is only one session at a time, and ProcessEvents lets the client dispatch its events to these
 * handlers.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Logging;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class SFSLobbyBinding : MonoBehaviour
{
    /// <summary>
    /// Cap on each history list, both per room and private; Init(string, int) passes the current
    /// value back in, so a cap set once survives reconnects.
    /// </summary>
    private static int privateMessageSum = 100;
    /// <summary>
    /// Room names still waiting to be joined; joins go out one at a time, and OnJoinRoom takes the
    /// next name from the front once a join completes.
    /// </summary>
    private static List<string> needJoinRooms = new List<string>();
    /// <summary>
    /// Public history keyed by room name; each entry is {room name, sender name, text}.
    /// </summary>
    private static Dictionary<string, List<string[]>> publicMessages = new Dictionary<string, List<string[]>>();
    /// <summary>
    /// Private history; entries have the same three-slot shape as public ones, with an empty room
    /// slot.
    /// </summary>
    private static List<string[]> privateMessages = new List<string[]>();

    /// <summary>
    /// Null until the first Init; every Init replaces it with a fresh client, so a reference to the
    /// old one held elsewhere goes stale.
    /// </summary>
    private static SmartFox smartFox;
    /// <summary>
    /// Connection target and credentials are kept so that OnConnectionLost can rebuild the client
    /// and OnConnection can replay a pending Login.
    /// </summary>
    private static string privateServerName;
    private static int privateServerPort;
    private static string privateUserName;
    private static string privatePassword;
    private static string privateZone;
    /// <summary>
    /// Set when Login ran without a connection, or when the link dropped while logged in;
    /// OnConnection consumes it after a successful connect.
    /// </summary>
    private static bool needLogin = false;
    private static bool isLoggedIn = false;
    /// <summary>
    /// True from Init until Disconnect; while it is set, a lost connection makes OnConnectionLost
    /// call Init again.
    /// </summary>
    private static bool needReconnect = false;

    /// <summary>
    /// When true, OnDebugMessage echoes the client's debug log lines to the Unity console.
    /// </summary>
    public static bool isDebug = false;
    /// <summary>
    /// Taken by the message handlers while they append to the histories; a caller iterating a list
    /// returned by GetPublicMessages or GetPrivateMessages can hold it through MessagesLocker.
    /// </summary>
    private static object messagesLocker = new object();
    /// <summary>
    /// Receiver of all SendMessage callbacks; it starts as a new empty GameObject, so results reach
    /// no handler until SetCallback supplies a real receiver.
    /// </summary>
    private static GameObject callbackObj = new GameObject();

    public static bool IsConnecting
    {
        get
        {
            if (smartFox != null)
            {
                return smartFox.IsConnecting;
            }

            return false;
        }
    }

    public static bool IsConnected
    {
        get
        {
            if (smartFox != null)
            {
                return smartFox.IsConnected;
            }

            return false;
        }
    }

    /// <summary>
    /// Tracked here by the LOGIN, LOGOUT and CONNECTION_LOST handlers rather than read from the
    /// client.
    /// </summary>
    public static bool IsLoggedIn
    {
        get
        {
            return isLoggedIn;
        }
    }

    public static bool IsJoining
    {
        get
        {
            if (smartFox != null)
            {
                return smartFox.IsJoining;
            }

            return false;
        }
    }

    public static User CurrentUser
    {
        get
        {
            if (smartFox != null)
            {
                return smartFox.MySelf;
            }

            return null;
        }
    }

    public static object MessagesLocker
    {
        get
        {
            return messagesLocker;
        }
    }

    /// <summary>
    /// Reconnects with the current history cap, which starts at 100.
    /// </summary>
    public static void Init(string serverName, int serverPort)
    {
        Init(serverName, serverPort, privateMessageSum);
    }

    /// <summary>
    /// Tears down any previous client first: its connection is killed and its listeners are
    /// removed, so its events no longer reach these handlers. A new client is then built and wired,
    /// and isLoggedIn is reset because the new connection has no session.
    /// </summary>
    public static void Init(string serverName, int serverPort, int messageSum)
    {
        isLoggedIn = false;

        if (smartFox != null)
        {
            Disconnect();
            smartFox.RemoveAllEventListeners();
            smartFox = null;
        }

        smartFox = new SmartFox(true);

        smartFox.AddEventListener(SFSEvent.CONNECTION,
                                       new EventListenerDelegate(OnConnection));
        smartFox.AddEventListener(SFSEvent.CONNECTION_LOST,
                                       new EventListenerDelegate(OnConnectionLost));
        smartFox.AddEventListener(SFSEvent.LOGIN,
                                       new EventListenerDelegate(OnLogin));
        smartFox.AddEventListener(SFSEvent.LOGIN_ERROR,
                                       new EventListenerDelegate(OnLoginError));
        smartFox.AddEventListener(SFSEvent.LOGOUT,
                                       new EventListenerDelegate(OnLogout));
        smartFox.AddEventListener(SFSEvent.ROOM_JOIN,
                                       new EventListenerDelegate(OnJoinRoom));
        smartFox.AddEventListener(SFSEvent.PUBLIC_MESSAGE,
                                       new EventListenerDelegate(OnPublicMessage));
        smartFox.AddEventListener(SFSEvent.PRIVATE_MESSAGE,
                                       new EventListenerDelegate(OnPrivateMessage));
        smartFox.AddLogListener(LogLevel.DEBUG,
                                       new EventListenerDelegate(OnDebugMessage));

        privateServerName = serverName;
        privateServerPort = serverPort;

        privateMessageSum = messageSum;
        // Set after the teardown, because Disconnect above clears it; this turns automatic
        // reconnect back on for the new client.
        needReconnect = true;

        // The result of the attempt arrives later as a CONNECTION event, handled by OnConnection.
        smartFox.Connect(serverName, serverPort);
    }

    /// <summary>
    /// Clears needReconnect before killing the link, so a connection-lost event that follows does
    /// not start a new Init.
    /// </summary>
    public static void Disconnect()
    {
        if (smartFox != null)
        {
            needReconnect = false;
            smartFox.KillConnection();
        }
    }

    /// <summary>
    /// Credentials are always stored first so OnConnection and a reconnect can replay them; without
    /// a live connection the request is deferred through needLogin instead of being sent.
    /// </summary>
    public static void Login(string userName, string password, string zone)
    {
        privateUserName = userName;
        privatePassword = password;
        privateZone = zone;

        if (smartFox != null && IsConnected)
        {
            smartFox.Send(new LoginRequest(userName, password, zone));
        }
        else
        {
            needLogin = true;
        }
    }

    /// <summary>
    /// Sends the same text to every joined room, one request per room; nothing is sent before
    /// login.
    /// </summary>
    public static void SendPublicMessage(string newMessage)
    {
        if (isLoggedIn)
        {
            foreach (Room room in smartFox.JoinedRooms)
            {
                smartFox.Send(new PublicMessageRequest(newMessage, null, room));
            }
        }
    }

    /// <summary>
    /// roomIndex counts into JoinedRooms, not RoomList; an out-of-range index sends nothing.
    /// </summary>
    public static void SendPublicMessage(string newMessage, int roomIndex)
    {
        if (isLoggedIn && roomIndex >= 0 && roomIndex < smartFox.JoinedRooms.Count)
        {
            smartFox.Send(new PublicMessageRequest(newMessage, null, smartFox.JoinedRooms[roomIndex]));
        }
    }

    /// <summary>
    /// Matches by name among joined rooms only; a room the user has not joined gets nothing.
    /// </summary>
    public static void SendPublicMessage(string newMessage, string roomName)
    {
        if (isLoggedIn)
        {
            foreach (Room room in smartFox.JoinedRooms)
            {
                if (room.Name == roomName)
                {
                    smartFox.Send(new PublicMessageRequest(newMessage, null, room));
                }
            }
        }
    }

    /// <summary>
    /// Sends one private request to every user the client's user manager knows about.
    /// </summary>
    public static void SendPrivateMessage(string newMessage)
    {
        if (isLoggedIn)
        {
            foreach (User user in smartFox.UserManager.GetUserList())
            {
                smartFox.Send(new PrivateMessageRequest(newMessage, user.Id, null));
            }
        }
    }

    /// <summary>
    /// Sends only if a known user has this id; an unknown id sends nothing.
    /// </summary>
    public static void SendPrivateMessage(string newMessage, int userId)
    {
        if (isLoggedIn)
        {
            foreach (User user in smartFox.UserManager.GetUserList())
            {
                if (user.Id == userId)
                {
                    smartFox.Send(new PrivateMessageRequest(newMessage, user.Id, null));
                }
            }
        }
    }

    /// <summary>
    /// Every known user with this name receives the message, so duplicate names each get a copy.
    /// </summary>
    public static void SendPrivateMessage(string newMessage, string userName)
    {
        if (isLoggedIn)
        {
            foreach (User user in smartFox.UserManager.GetUserList())
            {
                if (user.Name == userName)
                {
                    smartFox.Send(new PrivateMessageRequest(newMessage, user.Id, null));
                }
            }
        }
    }

    /// <summary>
    /// isLoggedIn is cleared only when the LOGOUT event arrives, not here.
    /// </summary>
    public static void Logout()
    {
        if (isLoggedIn)
        {
            smartFox.Send(new LogoutRequest());
        }
    }

    /// <summary>
    /// Queues every room in the room list; JoinRoom(string) sends the first, and the rest follow
    /// one by one from OnJoinRoom.
    /// </summary>
    public static void JoinRoom()
    {
        if (isLoggedIn)
        {
            foreach (Room room in smartFox.RoomList)
            {
                JoinRoom(room.Name);
            }
        }
    }

    /// <summary>
    /// Unlike the send and leave overloads, roomIndex counts into RoomList, the rooms available to
    /// join.
    /// </summary>
    public static void JoinRoom(int roomIndex)
    {
        if (isLoggedIn && roomIndex >= 0 && roomIndex < smartFox.RoomList.Count)
        {
            JoinRoom(smartFox.RoomList[roomIndex].Name);
        }
    }
    
    /// <summary>
    /// Adds the name to the queue once, then sends a join only when no other join is in progress;
    /// if one is, the name waits until OnJoinRoom picks it up. A name absent from RoomList stays
    /// queued, but no request goes out for it.
    /// </summary>
    public static void JoinRoom(string roomName)
    {
        if (isLoggedIn)
        {
            if (!needJoinRooms.Contains(roomName))
            {
                needJoinRooms.Add(roomName);
            }

            if (IsJoining) return;

            foreach (Room room in smartFox.RoomList)
            {
                if (room.Name == roomName)
                {
                    // Joins with an empty password.
                    smartFox.Send(new JoinRoomRequest(roomName, string.Empty, -1));
                }
            }
        }
    }

    /// <summary>
    /// One leave request per joined room.
    /// </summary>
    public static void LeaveRoom()
    {
        if (isLoggedIn)
        {
            foreach (Room room in smartFox.JoinedRooms)
            {
                smartFox.Send(new LeaveRoomRequest(room));
            }
        }
    }

    public static void LeaveRoom(int roomIndex)
    {
        if (isLoggedIn && roomIndex >= 0 && roomIndex < smartFox.JoinedRooms.Count)
        {
            smartFox.Send(new LeaveRoomRequest(smartFox.JoinedRooms[roomIndex]));
        }
    }

    public static void LeaveRoom(string roomName)
    {
        if (isLoggedIn)
        {
            foreach (Room room in smartFox.JoinedRooms)
            {
                if (room.Name == roomName)
                {
                    smartFox.Send(new LeaveRoomRequest(room));
                }
            }
        }
    }

    /// <summary>
    /// Before login both room-name methods return an empty array without reading the client.
    /// </summary>
    public static string[] GetRoomNames()
    {
        List<string> roomNames = new List<string>();

        if (isLoggedIn)
        {
            foreach (Room room in smartFox.RoomList)
            {
                roomNames.Add(room.Name);
            }
        }

        return roomNames.ToArray();
    }

    public static string[] GetJoinedRoomNames()
    {
        List<string> roomNames = new List<string>();

        if (isLoggedIn)
        {
            foreach (Room room in smartFox.JoinedRooms)
            {
                roomNames.Add(room.Name);
            }
        }

        return roomNames.ToArray();
    }

    /// <summary>
    /// The index is into JoinedRooms; an index out of range, or no login, gives an empty array.
    /// </summary>
    public static string[] GetUserNames(int roomIndex)
    {
        if (isLoggedIn && roomIndex >= 0 && roomIndex < smartFox.JoinedRooms.Count)
        {
            return GetUserNames(smartFox.JoinedRooms[roomIndex].Name);
        }

        return new string[] { };
    }

    /// <summary>
    /// Only joined rooms are searched, so the name of an unjoined room yields an empty array.
    /// </summary>
    public static string[] GetUserNames(string roomName)
    {
        List<string> userNames = new List<string>();

        if (isLoggedIn)
        {
            foreach (Room room in smartFox.JoinedRooms)
            {
                if (room.Name == roomName)
                {
                    foreach (User user in room.UserList)
                    {
                        userNames.Add(user.Name);
                    }
                }
            }
        }

        return userNames.ToArray();
    }

    public static List<string[]> GetPublicMessages(int roomIndex, int size)
    {
        if (isLoggedIn && roomIndex >= 0 && roomIndex < smartFox.JoinedRooms.Count)
        {
            return GetPublicMessages(smartFox.JoinedRooms[roomIndex].Name, size);
        }

        return new List<string[]>();
    }

    /// <summary>
    /// A size of zero or less, or one at least the list length, returns the live stored list
    /// itself; otherwise a copy of the newest size entries is returned. For 10 stored messages and
    /// size 3, GetRange(7, 3) returns entries 7 to 9. Unlike the index overload, this one needs no
    /// login, since it reads only stored history.
    /// </summary>
    public static List<string[]> GetPublicMessages(string roomName, int size)
    {
        if (publicMessages.ContainsKey(roomName))
        {
            if (size <= 0 || size >= publicMessages[roomName].Count)
            {
                return publicMessages[roomName];
            }

            return publicMessages[roomName].GetRange(publicMessages[roomName].Count - size, size);
        }

        return new List<string[]>();
    }

    /// <summary>
    /// Same size rule as GetPublicMessages: with 5 stored, size 0 returns the live list and size 2
    /// returns a copy of entries 3 and 4.
    /// </summary>
    public static List<string[]> GetPrivateMessages(int size)
    {
        if (size <= 0 || size >= privateMessages.Count)
        {
            return privateMessages;
        }

        return privateMessages.GetRange(privateMessages.Count - size, size);
    }

    /// <summary>
    /// A pending login is replayed here once the connection succeeds; Login now sees IsConnected
    /// and sends at once. The callback receives the success flag either way.
    /// </summary>
    private static void OnConnection(BaseEvent evt)
    {
        bool success = (bool)evt.Params["success"];
        if (success && needLogin)
        {
            needLogin = false;
            Login(privateUserName, privatePassword, privateZone);
        }
        callbackObj.SendMessage("OnConnection", success, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// needLogin takes the old login state, so a session that was logged in logs in again after the
    /// reconnect, which runs through Init and then OnConnection.
    /// </summary>
    private static void OnConnectionLost(BaseEvent evt)
    {
        needLogin = isLoggedIn;
        isLoggedIn = false;
        if (needReconnect)
        {
            Init(privateServerName, privateServerPort);
        }
        callbackObj.SendMessage("OnConnectionLost", (string)evt.Params["reason"], SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// A fresh session starts with an empty join queue and empty histories.
    /// </summary>
    private static void OnLogin(BaseEvent evt)
    {
        isLoggedIn = true;
        needJoinRooms.Clear();
        publicMessages.Clear();
        privateMessages.Clear();
        // Receivers must define their method under this exact name, spelling included.
        callbackObj.SendMessage("LoginSecceeded", privateZone, SendMessageOptions.DontRequireReceiver);
    }

    private static void OnLoginError(BaseEvent evt)
    {
        callbackObj.SendMessage("LoginFailed", (string)evt.Params["errorMessage"], SendMessageOptions.DontRequireReceiver);
    }

    private static void OnLogout(BaseEvent evt)
    {
        isLoggedIn = false;
        callbackObj.SendMessage("OnLogout", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Each join resets that room's history. Every name already in JoinedRooms is then dropped from
    /// the queue, and if any remain the first is requested, so a list queued by JoinRoom() is
    /// worked through one join at a time.
    /// </summary>
    private static void OnJoinRoom(BaseEvent evt)
    {
        Room room = (Room)evt.Params["room"];

        if (publicMessages.ContainsKey(room.Name))
        {
            publicMessages[room.Name].Clear();
        }
        else
        {
            publicMessages.Add(room.Name, new List<string[]> { });
        }

        foreach (Room joinedRoom in smartFox.JoinedRooms)
        {
            if (needJoinRooms.Contains(joinedRoom.Name))
            {
                needJoinRooms.Remove(joinedRoom.Name);
            }
        }

        if (needJoinRooms.Count > 0)
        {
            JoinRoom(needJoinRooms[0]);
        }

        callbackObj.SendMessage("JoinRoomSecceeded", room.Name, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Appends {room, sender, text} under the lock, removing the oldest entry first when the list
    /// is full. With the default cap of 100, the 101st message removes index 0 before it is added,
    /// so the list stays at 100. A room with no list yet gets one holding just this message.
    /// </summary>
    private static void OnPublicMessage(BaseEvent evt)
    {
        Room room = (Room)evt.Params["room"];
        User sender = (User)evt.Params["sender"];
        string message = (string)evt.Params["message"];

        string[] newMessage = new string[] { room.Name, sender.Name, message };

        lock (messagesLocker)
        {
            if (publicMessages.ContainsKey(room.Name))
            {
                if (publicMessages[room.Name].Count >= privateMessageSum)
                {
                    publicMessages[room.Name].RemoveAt(0);
                }

                publicMessages[room.Name].Add(newMessage);
            }
            else
            {
                publicMessages.Add(room.Name, new List<string[]> { newMessage });
            }
        }

        callbackObj.SendMessage("OnPublicMessage", newMessage, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Same capped append as for public messages, with an empty first slot because private messages
    /// have no room.
    /// </summary>
    private static void OnPrivateMessage(BaseEvent evt)
    {
        User sender = (User)evt.Params["sender"];
        string message = (string)evt.Params["message"];

        string[] newMessage = new string[] { string.Empty, sender.Name, message };

        lock (messagesLocker)
        {
            if (privateMessages.Count >= privateMessageSum)
            {
                privateMessages.RemoveAt(0);
            }

            privateMessages.Add(newMessage);
        }

        callbackObj.SendMessage("OnPrivateMessage", newMessage, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Log lines containing the connection-error text are also reported to the callback as a failed
    /// OnConnection.
    /// </summary>
    private static void OnDebugMessage(BaseEvent evt)
    {
        string message = (string)evt.Params["message"];

        if (message.Contains("Connection error"))
        {
            callbackObj.SendMessage("OnConnection", false, SendMessageOptions.DontRequireReceiver);
        }

        if (isDebug)
        {
            Debug.Log("[SFS DEBUG] " + message);
        }
    }

    /// <summary>
    /// Lets the client dispatch its events to the handlers above; does nothing before the first
    /// Init.
    /// </summary>
    public static void ProcessEvents()
    {
        if (smartFox != null)
        {
            smartFox.ProcessEvents();
        }
    }

    /// <summary>
    /// Replaces the receiver for all later callbacks; callbacks sent before this call went to the
    /// placeholder object.
    /// </summary>
    public static void SetCallback(GameObject obj)
    {
        callbackObj = obj;
    }
}
