namespace Base
{
    /// <summary>
    /// Handle of a Drawable in a MemoryPool: the pool and the slot in it.
    /// </summary>
    public struct PooledStruct
    {
        /// <summary>
        /// Marks a free slot or an object that is not locked.
        /// </summary>
        public static PooledStruct ms_pooledStructNotUsed = new PooledStruct(-1, -1);

        private int m_poolIndex;
        private int m_objectIndex;

        public PooledStruct(int a_poolIndex, int a_objectIndex)
        {
            m_poolIndex = a_poolIndex;
            m_objectIndex = a_objectIndex;
        }

        public int PoolIndex
        {
            get { return m_poolIndex; }
        }

        public int ObjectIndex
        {
            get { return m_objectIndex; }
        }

        public static bool operator ==(PooledStruct a_ps1, PooledStruct a_ps2)
        {
            return a_ps1.m_poolIndex == a_ps2.m_poolIndex && a_ps1.m_objectIndex == a_ps2.m_objectIndex;
        }

        public static bool operator !=(PooledStruct a_ps1, PooledStruct a_ps2)
        {
            return !(a_ps1 == a_ps2);
        }

        public override bool Equals(object o)
        {
            return o is PooledStruct && this == (PooledStruct)o;
        }

        public override int GetHashCode()
        {
            return m_poolIndex * 65536 + m_objectIndex;
        }
    }
}
