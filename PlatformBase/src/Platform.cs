#if !WIN_RT
using Helper = Base.Helper;
using Base;
#else
using OuyaSDK;
#endif

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformBase
{
    /// <summary>
    /// A Platform is a RefinedCollisionActor which is an object that colliders can test their collisions with.
    /// Unlike a RefinedCollisionActor, when a Collider collides against the lower part of the RefinedCollisionActor,
    /// it becomes the parent Movable of the Collider, i.e., its world position will be the sum of the position
    /// of the Collider relative to the Platform and the position of the Platform itself.
    /// </summary>
    public class Platform : RefinedCollisionActor, IInputHandler
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="pictureName">Visual file's name.</param>
        /// <param name="collisionName">Outline file's name.</param>
        /// <param name="clusterSet">ClusterGrid to use.</param>
        /// <param name="a_collider">Collider.</param>
        public Platform(ContentManager content, string pictureName, string collisionName, ClusterSet clusterSet, Collider a_collider)
            : base(content, pictureName, collisionName, clusterSet, a_collider, true)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="content">Content reserved.</param>
        /// <param name="a_pictureTex">Loaded visual.</param>
        /// <param name="a_collisionTex">Loaded outline.</param>
        /// <param name="a_collisionColorArray">Data of outline.</param>
        /// <param name="clusterSet">ClusterGrid to use.</param>
        /// <param name="a_collider">Collider.</param>
        public Platform(ContentManager content, Texture2D a_pictureTex, Texture2D a_collisionTex, Color[] a_collisionColorArray, ClusterSet clusterSet, Collider a_collider)
            : base(content, a_pictureTex, a_collisionTex, a_collisionColorArray, clusterSet, a_collider, true)
        {
        }

        /// <summary>
        /// Pespective handling of the case where the Platform is in contact against a hit.
        /// </summary>
        /// <param name="a_collider">Collider requesting the test.</param>
        /// <param name="collisionStruct">Results of the contact test.</param>
        /// <returns>Whether the Platform was touched or not.</returns>
        public override bool HandleContact(Collider a_collider, ref CollisionStruct collisionStruct)
        {
            base.HandleContact(a_collider, ref collisionStruct);

            if (collisionStruct.Direction == ECollisionDirection.Down && a_collider.ParentOnDownCollision())
            {
                a_collider.Parent = this;
                collisionStruct.ToParent = true;
                collisionStruct.HandleGravity = false;
            }

            return true;
        }

        /// <summary>
        /// Pespective handling of the case where the A button has been pressed of the controller
        /// triggering the Collider.
        /// </summary>
        /// <param name="a_collider">Collider requesting the test.</param>
        /// <param name="collisionStruct">Results of the contact test.</param>
        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct)
        {
            if (collisionStruct.Direction == ECollisionDirection.Down && collisionStruct.CollisionColor == Collidable.AnchorColor)
            {
                a_collider.TestAndHandleJump();
                PlatformBaseAudio.Instance.PlaySoundEffect((int)PlatformBaseSounds.Jump);
            }
        }

        /// <summary>
        /// Pespective handling of the case where the A button has been pressed or released of the controller
        /// triggering the Collider.
        /// </summary>
        /// <param name="a_collider">Collider requesting the test.</param>
        /// <param name="collisionStruct">Results of the contact test.</param>
        /// <param name="a_value">True if the button can resolve the collision handling, false if it has been released.</param>
        public virtual void HandleAPressed(Collider a_collider, CollisionStruct collisionStruct, float a_value)
        {
        }

        /// <summary>
        /// Determines if a release of the A button can resolve the contact handling.
        /// </summary>
        /// <returns>True if a release of the A button can resolve the contact handling.</returns>
        public virtual bool OnlyResolveAButtonIfHasBeenReleased()
        {
            return true;
        }
    }
}
