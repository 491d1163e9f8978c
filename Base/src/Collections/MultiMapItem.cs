using System.Collections.Generic;

namespace Base.Collections
{
    /// <summary>
    /// One entry of a multimap: a key and the values stored under it.
    /// </summary>
    public class MultiMapItem<T>
    {
        private int m_key;
        private List<T> m_valueList;

        public MultiMapItem(int a_key)
        {
            m_key = a_key;
            m_valueList = new List<T>();
        }

        public int Key
        {
            get { return m_key; }
        }

        public List<T> ValueList
        {
            get { return m_valueList; }
        }
    }
}
