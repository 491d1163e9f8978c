using System.Collections.Generic;

namespace Base
{
    /// <summary>
    /// Pools of Drawables addressed by PooledStruct handles.
    /// </summary>
    public class MemoryPool
    {
        private List<Drawable[]> m_pools = new List<Drawable[]>();

        /// <summary>
        /// Adds a pool of objects, all free.
        /// </summary>
        /// <returns>Index of the pool.</returns>
        public int AddPool(Drawable[] a_objects)
        {
            m_pools.Add(a_objects);
            return m_pools.Count - 1;
        }

        /// <summary>
        /// Locks the first free object of a pool.
        /// </summary>
        /// <returns>The object, or null if the pool is exhausted.</returns>
        public Drawable Lock(int a_poolIndex)
        {
            Drawable[] pool = m_pools[a_poolIndex];

            for (int objectIndex = 0; objectIndex < pool.Length; ++objectIndex)
            {
                if (pool[objectIndex].PooledStruct == PooledStruct.ms_pooledStructNotUsed)
                {
                    pool[objectIndex].Lock(a_poolIndex, objectIndex);
                    return pool[objectIndex];
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the object of a handle, or null for ms_pooledStructNotUsed.
        /// </summary>
        public object GetObject(PooledStruct a_pooledStruct)
        {
            if (a_pooledStruct == PooledStruct.ms_pooledStructNotUsed)
            {
                return null;
            }

            return m_pools[a_pooledStruct.PoolIndex][a_pooledStruct.ObjectIndex];
        }
    }
}
