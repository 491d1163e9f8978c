using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

namespace CastlePain
{
    /// <summary>
    /// Keeps the active checkpoint and the trail of checkpoints reached, in order, which the
    /// ghost follows.
    /// </summary>
    public class CheckPointManager
    {
        private Texture2D m_passedCheckPointPicture;
        private CheckPoint m_activeCheckPoint;
        private List<CheckPoint> m_trail;

        /// <param name="a_checkPointName">Picture of a checkpoint not reached yet, which each checkpoint loads itself.</param>
        /// <param name="a_passedCheckPointName">Picture of a checkpoint the hero has gone past.</param>
        public CheckPointManager(ContentManager content, string a_checkPointName, string a_passedCheckPointName)
        {
            m_passedCheckPointPicture = content.Load<Texture2D>(a_passedCheckPointName);
            m_trail = new List<CheckPoint>();
        }

        /// <summary>
        /// Makes a checkpoint the active one and hands its completion to the hero. In the trial,
        /// a completion past the demo ends the game in DemoOver.
        /// </summary>
        public void SetCurrentCheckpoint(CheckPoint a_checkPoint, Hero a_hero)
        {
            if (m_activeCheckPoint != null)
            {
                m_activeCheckPoint.Pass(m_passedCheckPointPicture);
            }

            m_activeCheckPoint = a_checkPoint;
            a_checkPoint.Activate();
            m_trail.Add(a_checkPoint);

            if (a_checkPoint.Completion != null)
            {
                a_hero.Completion = a_checkPoint.Completion;

                if (Guide.IsTrialMode && a_checkPoint.Completion.Completion > ECompletion.Demo)
                {
                    a_hero.GameStatus = EGameStatus.DemoOver;
                }
            }
        }

        public CheckPoint ActiveCheckPoint
        {
            get { return m_activeCheckPoint; }
        }

        /// <summary>
        /// The checkpoints reached, in order.
        /// </summary>
        public List<CheckPoint> Trail
        {
            get { return m_trail; }
        }
    }
}
