// Stand-in for the game's SmartFox lobby server, in the same process: a plain server that holds
// the zone's rooms and users and answers the client's requests with queued events.
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Requests;

namespace Sfs2X
{
    public class LobbyServer
    {
        private static readonly Dictionary<string, LobbyServer> started = new Dictionary<string, LobbyServer>();
        internal readonly List<Room> rooms = new List<Room>();
        private readonly Dictionary<SmartFox, User> sessions = new Dictionary<SmartFox, User>();
        internal readonly List<SmartFox> clients = new List<SmartFox>();
        private readonly string address;
        private int lastUserId;

        private LobbyServer(string address)
        {
            this.address = address;
        }

        /// <summary>Starts a server answering at host:port with the given rooms.</summary>
        public static LobbyServer Start(string host, int port, params string[] roomNames)
        {
            LobbyServer server = new LobbyServer(host + ":" + port);
            foreach (string name in roomNames) server.AddRoom(name);
            started[server.address] = server;
            return server;
        }

        /// <summary>Stops answering and drops every connected client, which loses its connection.</summary>
        public void Stop()
        {
            started.Remove(address);
            foreach (SmartFox client in clients.ToArray()) client.Lose("server stopped");
        }

        internal static LobbyServer Find(string host, int port)
        {
            started.TryGetValue(host + ":" + port, out LobbyServer server);
            return server;
        }

        public void AddRoom(string name)
        {
            rooms.Add(new Room { Name = name });
        }

        /// <summary>Says a message into a room as the user "NPC", as the game's server does for notices.</summary>
        public void Say(string roomName, string message)
        {
            Room room = rooms.Find(r => r.Name == roomName);
            if (room != null) Broadcast(room, new User { Id = 0, Name = "NPC" }, message);
        }

        internal void Handle(SmartFox client, IRequest request)
        {
            sessions.TryGetValue(client, out User me);
            if (request is LoginRequest login)
            {
                foreach (User user in sessions.Values)
                {
                    if (user.Name == login.userName || me != null)
                    {
                        client.Queue(SFSEvent.LOGIN_ERROR, "errorMessage", "User " + login.userName + " already logged in", "errorCode", 6);
                        return;
                    }
                }
                me = new User { Id = ++lastUserId, Name = login.userName };
                sessions[client] = me;
                client.MySelf = me;
                client.Queue(SFSEvent.LOGIN, "user", me, "zone", login.zone);
                return;
            }
            if (me == null) return;
            if (request is JoinRoomRequest join)
            {
                Room room = rooms.Find(r => r.Name == join.roomName);
                if (room == null || room.UserList.Contains(me)) client.Queue(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", "cannot join " + join.roomName);
                else
                {
                    room.UserList.Add(me);
                    client.Queue(SFSEvent.ROOM_JOIN, "room", room);
                }
            }
            else if (request is LeaveRoomRequest leave)
            {
                leave.room.UserList.Remove(me);
            }
            else if (request is PublicMessageRequest say)
            {
                if (say.room != null && say.room.UserList.Contains(me)) Broadcast(say.room, me, say.message);
            }
            else if (request is PrivateMessageRequest tell)
            {
                foreach (KeyValuePair<SmartFox, User> pair in sessions)
                {
                    if (pair.Value.Id == tell.recipientId) pair.Key.Queue(SFSEvent.PRIVATE_MESSAGE, "sender", me, "message", tell.message);
                }
            }
            else if (request is LogoutRequest)
            {
                Drop(client);
                client.MySelf = null;
                client.Queue(SFSEvent.LOGOUT, "zone", string.Empty);
            }
        }

        internal void Drop(SmartFox client)
        {
            if (!sessions.TryGetValue(client, out User me)) return;
            foreach (Room room in rooms) room.UserList.Remove(me);
            sessions.Remove(client);
        }

        private void Broadcast(Room room, User sender, string message)
        {
            foreach (KeyValuePair<SmartFox, User> pair in sessions)
            {
                if (room.UserList.Contains(pair.Value)) pair.Key.Queue(SFSEvent.PUBLIC_MESSAGE, "room", room, "sender", sender, "message", message);
            }
        }
    }
}
