/*
 * Holds one group of Drawables sorted by layer, a loaded flag and its BankManager; Load and Unload
 * only flip the flag, which BankManager.Update reads to skip repeated requests.
 */
using Base.Collections;

namespace Base
{
    /// <summary>
    /// Chunk of objects that is loaded into, and unloaded from, a level as a whole.
    /// </summary>
    public class Bank
    {
        private BankManager m_bankManager;
        private LayerDrawableList m_layerObjectsList;
        private bool m_isLoaded;

        public Bank(BankManager a_bankManager)
        {
            m_bankManager = a_bankManager;
            m_layerObjectsList = new LayerDrawableList();
            m_isLoaded = false;
        }

        /// <summary>
        /// Overrides should call the base so IsLoaded changes; otherwise BankManager calls Load
        /// again on every request.
        /// </summary>
        public virtual void Load()
        {
            m_isLoaded = true;
        }

        public virtual void Unload()
        {
            m_isLoaded = false;
        }

        public LayerDrawableList LayerObjectsList
        {
            get { return m_layerObjectsList; }
        }

        public bool IsLoaded
        {
            get { return m_isLoaded; }
        }

        public BankManager CurrentBankManager
        {
            get { return m_bankManager; }
        }
    }
}
