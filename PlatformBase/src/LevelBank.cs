/*
 * A bank that registers itself with a DynamicLevel while loaded, taking that level from the bank
 * manager's current level at construction.
 */
using System.Collections.Generic;
using Base;

namespace PlatformBase
{
    public class LevelBank : Bank
    {
        private DynamicLevel m_level;

        #region Constructors
        public LevelBank(LevelBankManager a_bankManager)
            : base(a_bankManager)
        {
            m_level = a_bankManager.CurrentLevel;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Removes itself from m_level, so changing CurrentLevel after Load makes Unload remove it
        /// from the new level instead.
        /// </summary>
        public override void Unload()
        {
            m_level.Remove(this);
            base.Unload();
        }

        public override void Load()
        {
            m_level.Add(this);
            base.Load();
        }

        public DynamicLevel CurrentLevel
        {
            get { return m_level; }
            set { m_level = value; }
        }
        #endregion

    }
    
}
