/*
 * A chaser whose items are plain movables built from one picture. The constructor is protected, so
 * code outside the class hierarchy builds one through Create. Create calls Initialize after
 * construction, once the content manager and picture name that AllocateItem needs have been
 * stored.
 */
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class MovableChaser : IChaser
    {
        public static MovableChaser Create(Microsoft.Xna.Framework.Content.ContentManager a_content,
                                           IPositionUpdater a_positionUpdater,
                                           int a_bakingTimeMs,
                                           int a_nbItems,
                                           Base.ITextureUpdater a_textureUpdater,
                                           string a_pictureName)
        {
            MovableChaser instance = new MovableChaser(a_content,
                                                       a_positionUpdater,
                                                       a_bakingTimeMs,
                                                       a_nbItems,
                                                       a_textureUpdater,
                                                       a_pictureName);
            instance.Initialize();
            return instance;
        }

        protected MovableChaser(ContentManager a_content,
                                IPositionUpdater a_positionUpdater,
                                int a_bakingTimeMs,
                                int a_nbItems,
                                Base.ITextureUpdater a_textureUpdater,
                                string a_pictureName)
            : base(a_content,
                   a_positionUpdater,
                   a_bakingTimeMs,
                   a_nbItems,
                   a_textureUpdater)
        {
            // These fields are assigned only after the base constructor returns, so AllocateItem
            // can use them only once construction has finished.
            m_content     = a_content;
            m_pictureName = a_pictureName;
        }

        public override Movable AllocateItem()
        {
            // Each call builds a new movable from the stored content manager and picture name.
            return new Movable(m_content, m_pictureName);
        }

        private Microsoft.Xna.Framework.Content.ContentManager m_content;
        private string m_pictureName;
    }
}
