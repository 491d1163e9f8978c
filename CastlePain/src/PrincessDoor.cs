using Microsoft.Xna.Framework.Content;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// The exit. The hero who reaches it within its limits of deaths and seconds wins; past them,
    /// the princess has left and the game is over.
    /// </summary>
    public class PrincessDoor : SimpleCollisionActor
    {
        private Hero m_hero;
        private int m_maxDeaths;
        private int m_maxSeconds;

        public PrincessDoor(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Hero a_hero,
            int a_maxDeaths, int a_maxSeconds)
            : base(content, pictureName, collisionName, clusterSet, a_hero)
        {
            m_hero = a_hero;
            m_maxDeaths = a_maxDeaths;
            m_maxSeconds = a_maxSeconds;
        }

        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            m_hero.Completion = new CastlePainCompletionEnum(ECompletion.Princess);

            if (m_hero.Deaths <= m_maxDeaths && m_hero.PlayTime.TotalSeconds <= m_maxSeconds)
            {
                m_hero.GameStatus = EGameStatus.Success;
            }
            else
            {
                m_hero.GameStatus = EGameStatus.Over;
            }

            return true;
        }
    }
}
