/*
 * A level whose content can grow and shrink at run time: Add merges a bank's layer objects into
 * the level's layer list and Remove takes them out again. Each Update first updates the bank
 * manager and then the level itself. It reports true whatever the base update returns.
 */
using Base;
using Base.Collections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class DynamicLevel : LevelBase
    {
        public DynamicLevel(ContentManager content,
                            string pictureName,
                            string collisionName,
                            HeroBase a_hero,
                            int a_clusterSetCellWidth,
                            int a_clusterSetCellHeight,
                            int a_clusterSetWidth,
                            int a_clusterSetHeight,
                            bool a_clusterSetPooledStruct,
                            LevelBankManager a_bankManager)
            : base(content,
                   pictureName, 
                   collisionName, 
                   a_hero, 
                   a_clusterSetCellWidth,
                   a_clusterSetCellHeight,
                   a_clusterSetWidth,
                   a_clusterSetHeight,
                   a_clusterSetPooledStruct)
        {
            // A LevelBankManager takes its level in its constructor, so one of the pair is built
            // first and the link is completed through CurrentBankManager or CurrentLevel.
            m_bankManager = a_bankManager;
        }

        public void Add(LevelBank a_bank)
        {
            LayerObjectsList.Merge(a_bank.LayerObjectsList);
        }

        public void Remove(LevelBank a_bank)
        {
            LayerObjectsList.Remove(a_bank.LayerObjectsList);
        }

        public override bool Update(GameTime gameTime)
        {
            // The bank manager must be set; a null one makes this call throw.
            m_bankManager.Update(gameTime);
            base.Update(gameTime);
            return true;
        }

        public LevelBankManager CurrentBankManager
        {
            get
            {
                return m_bankManager;
            }
            set
            {
                m_bankManager = value;
            }
        }

        private LevelBankManager m_bankManager;
    }
}
