using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Base
{
    /// <summary>
    /// Loads and unloads banks at a frame boundary: requests are carried out by the next Update.
    /// </summary>
    public class BankManager
    {
        private List<Bank> m_requestedBankList = new List<Bank>();
        private List<bool> m_requestedLoadList = new List<bool>();

        public void RequestLoad(Bank a_bank)
        {
            m_requestedBankList.Add(a_bank);
            m_requestedLoadList.Add(true);
        }

        public void RequestUnload(Bank a_bank)
        {
            m_requestedBankList.Add(a_bank);
            m_requestedLoadList.Add(false);
        }

        /// <summary>
        /// Carries out the requests in order; a bank already in the requested state is left alone.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            for (int index = 0; index < m_requestedBankList.Count; ++index)
            {
                Bank bank = m_requestedBankList[index];

                if (m_requestedLoadList[index] && !bank.IsLoaded)
                {
                    bank.Load();
                }
                else if (!m_requestedLoadList[index] && bank.IsLoaded)
                {
                    bank.Unload();
                }
            }

            m_requestedBankList.Clear();
            m_requestedLoadList.Clear();
        }
    }
}
