using System.Collections;
using System.Collections.Generic;

namespace Base.Collections
{
    /// <summary>
    /// Drawables grouped by layer, enumerated from the lowest layer key to the highest.
    /// </summary>
    public class LayerDrawableList : IEnumerable<MultiMapItem<Drawable>>
    {
        private List<MultiMapItem<Drawable>> m_itemList = new List<MultiMapItem<Drawable>>();

        /// <summary>
        /// Adds a Drawable under its Layer.
        /// </summary>
        public void Add(Drawable a_drawable)
        {
            int index = 0;

            while (index < m_itemList.Count && m_itemList[index].Key < a_drawable.Layer)
            {
                ++index;
            }

            if (index == m_itemList.Count || m_itemList[index].Key != a_drawable.Layer)
            {
                m_itemList.Insert(index, new MultiMapItem<Drawable>(a_drawable.Layer));
            }

            m_itemList[index].ValueList.Add(a_drawable);
        }

        /// <summary>
        /// Adds every Drawable of another list, each under its layer.
        /// </summary>
        public void Merge(LayerDrawableList a_list)
        {
            foreach (MultiMapItem<Drawable> item in a_list)
            {
                foreach (Drawable drawable in item.ValueList)
                {
                    Add(drawable);
                }
            }
        }

        /// <summary>
        /// Removes every Drawable of another list; layers left empty are dropped.
        /// </summary>
        public void Remove(LayerDrawableList a_list)
        {
            foreach (MultiMapItem<Drawable> item in a_list)
            {
                MultiMapItem<Drawable> ownItem = m_itemList.Find(i => i.Key == item.Key);

                if (ownItem == null)
                {
                    continue;
                }

                foreach (Drawable drawable in item.ValueList)
                {
                    ownItem.ValueList.Remove(drawable);
                }

                if (ownItem.ValueList.Count == 0)
                {
                    m_itemList.Remove(ownItem);
                }
            }
        }

        public IEnumerator<MultiMapItem<Drawable>> GetEnumerator()
        {
            return m_itemList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
