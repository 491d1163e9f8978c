// Stand-in for Xbox LIVE networking (Microsoft.Xna.Framework.Net), which MonoGame does not have:
// a session on this machine alone, with one local gamer and no remote gamers, so what is sent
// reaches nobody and nothing ever arrives from peers.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        Local,
        SystemLink
    }

    public enum SendDataOptions
    {
        None,
        ReliableInOrder
    }

    public class NetworkGamer
    {
    }

    public class LocalNetworkGamer : NetworkGamer
    {
        /// <summary>
        /// Packets come only from remote gamers, and there are none.
        /// </summary>
        public bool IsDataAvailable
        {
            get { return false; }
        }

        /// <summary>
        /// Sends the written data to every remote gamer (none), and empties the writer.
        /// </summary>
        public void SendData(PacketWriter a_data, SendDataOptions a_options)
        {
            a_data.TakeData();
        }

        public int ReceiveData(PacketReader a_data, out NetworkGamer a_sender)
        {
            throw new InvalidOperationException("No data is available.");
        }
    }

    public class PacketWriter : BinaryWriter
    {
        public PacketWriter() : base(new MemoryStream())
        {
        }

        internal byte[] TakeData()
        {
            MemoryStream stream = (MemoryStream)BaseStream;
            byte[] data = stream.ToArray();
            stream.SetLength(0);
            return data;
        }
    }

    public class PacketReader : BinaryReader
    {
        public PacketReader() : base(new MemoryStream())
        {
        }
    }

    public class NetworkSession : IDisposable
    {
        private List<LocalNetworkGamer> m_localGamers = new List<LocalNetworkGamer>();
        private List<NetworkGamer> m_remoteGamers = new List<NetworkGamer>();
        private bool m_isDisposed;

        /// <summary>
        /// Opens a session with one local gamer; no other machine ever joins.
        /// </summary>
        public static NetworkSession Create(NetworkSessionType a_sessionType, int a_maxLocalGamers, int a_maxGamers)
        {
            NetworkSession session = new NetworkSession();
            session.m_localGamers.Add(new LocalNetworkGamer());
            return session;
        }

        public IList<LocalNetworkGamer> LocalGamers
        {
            get { return m_localGamers.AsReadOnly(); }
        }

        public IList<NetworkGamer> RemoteGamers
        {
            get { return m_remoteGamers.AsReadOnly(); }
        }

        public bool IsDisposed
        {
            get { return m_isDisposed; }
        }

        /// <summary>
        /// Pumps the session; with no remote gamers there is nothing to exchange.
        /// </summary>
        public void Update()
        {
        }

        public void Dispose()
        {
            m_isDisposed = true;
        }
    }
}
