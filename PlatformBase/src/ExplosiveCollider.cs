/*
 * A collider that stamps an impact texture into whatever it hits and explodes once. Each hit
 * centres the impact on the collider's picture and applies it as damage to the hit object. Only
 * the first hit runs the base hit handling and SpawnExplosion, which subclasses override. They use
 * TweakExplosion to centre the explosion movable on the collider.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PlatformBase
{
    public class ExplosiveCollider : Collider
    {
        public ExplosiveCollider(ContentManager content,
                                 string pictureName,
                                 string collisionName,
                                 string impactName)
            : base(content,
                   pictureName,
                   collisionName,
                   impactName)
        { }

        public override bool HandleHit(Collidable a_collidable)
        {
            // Example: a collider at (100, 50) with a 32 by 32 picture and a hit object at (80,
            // 40) give an impact centre of (36, 26) in the hit object's space. A 16 by 16 impact
            // is then drawn from (28, 18). Integer division rounds odd sizes down.
            int localPositionOfImpactRelativeToCollidableX = WorldPosition.X + PictureTex.Width / 2 - a_collidable.WorldPosition.X;
            int localPositionOfImpactRelativeToCollidableY = WorldPosition.Y + PictureTex.Height / 2 - a_collidable.WorldPosition.Y;

            int destImpactPosX = localPositionOfImpactRelativeToCollidableX - ImpactTex.Width / 2;
            int destImpactPosY = localPositionOfImpactRelativeToCollidableY - ImpactTex.Height / 2;

            Point destImpactPoint = new Point(destImpactPosX, destImpactPosY);

            a_collidable.Damage(ImpactTex, ImpactTextureData, destImpactPoint);

            // Damage is applied on every hit, but the flag limits the explosion to one; clearing
            // HasExplosed allows another.
            if (!HasExplosed)
            {
                HasExplosed = true;
                base.HandleHit(a_collidable);
                SpawnExplosion();
            }

            return true;
        }

        //explosion methods
        public virtual void SpawnExplosion()
        { }

        public virtual Movable CreateExplosionMovable(ContentManager a_content)
        {
            return null;
        }

        protected void TweakExplosion(Movable a_explosion,
                                      ITextureUpdater a_textureUpdater,
                                      Vector2 a_explosionOffset)
        {
            a_explosion.TextureUpdater = a_textureUpdater;
            // The explosion picture is centred on the collider's picture centre, then shifted by
            // the offset.
            a_explosion.LocalPosition = new Vector2(WorldPosition.X + PictureTex.Width / 2 - a_explosion.PictureTex.Width / 2 + a_explosionOffset.X,
                                                    WorldPosition.Y + PictureTex.Height / 2 - a_explosion.PictureTex.Height / 2 + a_explosionOffset.Y);
        }

        public bool HasExplosed
        {
            get
            {
                return m_hasExplosed;
            }
            set
            {
                m_hasExplosed = value;
            }
        }

        private bool m_hasExplosed;
    }
}
