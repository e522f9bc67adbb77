// Stand-in for the Play Games plug-in, with only the members the scripts call. No Google service
// is reached: sign-in takes the player named by the PLAYER_NAME environment variable, and the
// real-time room is a loopback with one other participant, "Loopback", that hands each message
// sent back to the room's listener as that player's message.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Participant
    {
        public string DisplayName { get; internal set; }
        public string ParticipantId { get; internal set; }
    }

    public interface RealTimeMultiplayerListener
    {
        void OnRoomConnected(bool success);
        void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data);
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public RealTimeClient RealTime { get; } = new RealTimeClient();

        public void Authenticate(Action<bool> callback)
        {
            string name = Environment.GetEnvironmentVariable("PLAYER_NAME");
            RealTime.self.DisplayName = string.IsNullOrEmpty(name) ? null : name;
            callback(RealTime.self.DisplayName != null);
        }

        public void SignOut() => RealTime.self.DisplayName = null;
    }

    public class RealTimeClient
    {
        internal readonly Participant self = new Participant { ParticipantId = "p_1" };
        readonly Participant other = new Participant { DisplayName = "Loopback", ParticipantId = "p_2" };
        RealTimeMultiplayerListener listener;

        public void CreateQuickGame(uint minOpponents, uint maxOpponents, uint variant, RealTimeMultiplayerListener listener)
        {
            this.listener = listener;
            listener.OnRoomConnected(true);
        }

        public Participant GetSelf() => self;
        public List<Participant> GetConnectedParticipants() => new List<Participant> { self, other };
        public void SendMessageToAll(bool reliable, byte[] data) => listener?.OnRealTimeMessageReceived(reliable, other.ParticipantId, data);
        public void LeaveRoom() => listener = null;
    }
}
