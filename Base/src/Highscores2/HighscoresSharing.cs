using System.Linq;
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Net;

namespace Highscores2
{
    /// <summary>
    /// Shares the local tables with the other players of a network session, and takes theirs.
    /// A session is open only while the screen manager allows network sessions.
    /// </summary>
    public class HighscoresSharing : GameComponent
    {
        public const int MaxGamers = 8;

        private Highscores m_highscores;
        private ScreenManager m_screenManager;
        private NetworkSession m_session;
        private PacketWriter m_packetWriter = new PacketWriter();
        private PacketReader m_packetReader = new PacketReader();

        public HighscoresSharing(Game a_game, Highscores a_highscores) : base(a_game)
        {
            m_highscores = a_highscores;
        }

        public NetworkSession Session
        {
            get { return m_session; }
        }

        /// <summary>
        /// The game's screen manager is among its components by the time they are initialized.
        /// </summary>
        public override void Initialize()
        {
            m_screenManager = Game.Components.OfType<ScreenManager>().First();
            base.Initialize();
        }

        public override void Update(GameTime gameTime)
        {
            if (!m_screenManager.NetworkSessionCreationIsAllowed())
            {
                if (m_session != null)
                {
                    m_session.Dispose();
                    m_session = null;
                }

                return;
            }

            if (m_session == null)
            {
                m_session = NetworkSession.Create(NetworkSessionType.SystemLink, 1, MaxGamers);
                Send();
            }

            m_session.Update();
            Receive();
        }

        /// <summary>
        /// Sends every local table to the other players.
        /// </summary>
        private void Send()
        {
            m_packetWriter.Write(m_highscores.NbDifficulties);

            for (int i = 0; i < m_highscores.NbDifficulties; ++i)
            {
                m_highscores.GetLocalTable(i).Write(m_packetWriter);
            }

            m_session.LocalGamers[0].SendData(m_packetWriter, SendDataOptions.ReliableInOrder);
        }

        private void Receive()
        {
            LocalNetworkGamer gamer = m_session.LocalGamers[0];

            while (gamer.IsDataAvailable)
            {
                NetworkGamer sender;
                gamer.ReceiveData(m_packetReader, out sender);
                int nbDifficulties = m_packetReader.ReadInt32();

                for (int i = 0; i < nbDifficulties; ++i)
                {
                    m_highscores.Receive(i, ScoreTable.Read(m_packetReader));
                }
            }
        }
    }
}
