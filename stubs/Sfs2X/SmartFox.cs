// Stand-in for the SmartFox client API (Sfs2X) that SFSLobbyBinding calls: events wait in a queue
// and are handed out by ProcessEvents. It talks to the in-process LobbyServer stand-in, not a
// network.
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Logging;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class SmartFox
    {
        private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly Queue<BaseEvent> events = new Queue<BaseEvent>();
        private LobbyServer server;
        private bool isJoining;
        public readonly UserManager UserManager;

        public SmartFox(bool debug)
        {
            UserManager = new UserManager(this);
        }

        public bool IsConnecting
        {
            get { return false; }
        }

        public bool IsConnected
        {
            get { return server != null; }
        }

        public bool IsJoining
        {
            get { return isJoining; }
        }

        public User MySelf { get; internal set; }

        public List<Room> RoomList
        {
            get { return MySelf == null ? new List<Room>() : new List<Room>(server.rooms); }
        }

        public List<Room> JoinedRooms
        {
            get { return MySelf == null ? new List<Room>() : server.rooms.FindAll(r => r.UserList.Contains(MySelf)); }
        }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.ContainsKey(eventType)) listeners[eventType] = new List<EventListenerDelegate>();
            listeners[eventType].Add(listener);
        }

        public void AddLogListener(LogLevel level, EventListenerDelegate listener)
        {
            AddEventListener("log" + level, listener);
        }

        public void RemoveAllEventListeners()
        {
            listeners.Clear();
        }

        public void Connect(string host, int port)
        {
            server = LobbyServer.Find(host, port);
            if (server == null)
            {
                Queue("log" + LogLevel.DEBUG, "message", "Connection error: nothing answers at " + host + ":" + port);
                Queue(SFSEvent.CONNECTION, "success", false);
            }
            else
            {
                server.clients.Add(this);
                Queue(SFSEvent.CONNECTION, "success", true);
            }
        }

        public void KillConnection()
        {
            Lose("killed");
        }

        /// <summary>The connection ends: the client is disconnected and told why at its next ProcessEvents.</summary>
        internal void Lose(string reason)
        {
            if (server == null) return;
            server.Drop(this);
            server.clients.Remove(this);
            server = null;
            MySelf = null;
            Queue(SFSEvent.CONNECTION_LOST, "reason", reason);
        }

        public void Send(IRequest request)
        {
            if (server == null) return;
            if (request is JoinRoomRequest) isJoining = true;
            server.Handle(this, request);
        }

        /// <summary>Hands the queued events to their listeners.</summary>
        public void ProcessEvents()
        {
            int count = events.Count;
            for (int i = 0; i < count; i++)
            {
                BaseEvent evt = events.Dequeue();
                if (evt.Type == SFSEvent.ROOM_JOIN || evt.Type == SFSEvent.ROOM_JOIN_ERROR) isJoining = false;
                if (!listeners.TryGetValue(evt.Type, out List<EventListenerDelegate> list)) continue;
                foreach (EventListenerDelegate listener in list.ToArray()) listener(evt);
            }
        }

        internal void Queue(string type, params object[] keysAndValues)
        {
            Hashtable data = new Hashtable();
            for (int i = 0; i < keysAndValues.Length; i += 2) data[keysAndValues[i]] = keysAndValues[i + 1];
            events.Enqueue(new BaseEvent(type, data));
        }
    }

    /// <summary>The users this client knows: those in the rooms it has joined.</summary>
    public class UserManager
    {
        private readonly SmartFox client;

        internal UserManager(SmartFox client)
        {
            this.client = client;
        }

        public List<User> GetUserList()
        {
            List<User> users = new List<User>();
            foreach (Room room in client.JoinedRooms)
            {
                foreach (User user in room.UserList) if (!users.Contains(user)) users.Add(user);
            }
            return users;
        }
    }
}

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public readonly string Type;
        public readonly Hashtable Params;

        public BaseEvent(string type, Hashtable args)
        {
            Type = type;
            Params = args;
        }
    }

    public class SFSEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string PUBLIC_MESSAGE = "publicMessage";
        public const string PRIVATE_MESSAGE = "privateMessage";
    }
}

namespace Sfs2X.Logging
{
    public enum LogLevel
    {
        DEBUG
    }
}

namespace Sfs2X.Entities
{
    public class User
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
    }

    public class Room
    {
        public string Name { get; internal set; }
        public readonly List<User> UserList = new List<User>();
    }
}

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
    }
}

namespace Sfs2X.Requests
{
    using Sfs2X.Entities;
    using Sfs2X.Entities.Data;

    public interface IRequest
    {
    }

    public class LoginRequest : IRequest
    {
        internal readonly string userName, zone;

        public LoginRequest(string userName, string password, string zoneName)
        {
            this.userName = userName;
            zone = zoneName;
        }
    }

    public class LogoutRequest : IRequest
    {
    }

    public class JoinRoomRequest : IRequest
    {
        internal readonly string roomName;

        public JoinRoomRequest(string roomName, string password, int roomIdToLeave)
        {
            this.roomName = roomName;
        }
    }

    public class LeaveRoomRequest : IRequest
    {
        internal readonly Room room;

        public LeaveRoomRequest(Room room)
        {
            this.room = room;
        }
    }

    public class PublicMessageRequest : IRequest
    {
        internal readonly string message;
        internal readonly Room room;

        public PublicMessageRequest(string message, ISFSObject parameters, Room targetRoom)
        {
            this.message = message;
            room = targetRoom;
        }
    }

    public class PrivateMessageRequest : IRequest
    {
        internal readonly string message;
        internal readonly int recipientId;

        public PrivateMessageRequest(string message, int recipientId, ISFSObject parameters)
        {
            this.message = message;
            this.recipientId = recipientId;
        }
    }
}
