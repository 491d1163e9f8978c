/*
 * A bank manager that keeps a reference to the dynamic level it feeds, set at construction or
 * later through CurrentLevel.
 */
using Base;

namespace PlatformBase
{
    public class LevelBankManager : BankManager
    {
        public LevelBankManager(DynamicLevel a_level)
        {
            m_level = a_level;
        }

        public DynamicLevel CurrentLevel
        {
            get
            {
                return m_level;
            }
            set
            {
                m_level = value;
            }
        }

        private DynamicLevel m_level;
    }
}
