/*
 * Holds the outcome of one collision test between a collider and a collidable: whether they
 * touched, which object, from which side, the collision-map color met, a hit flag and the gravity
 * to apply. Reset puts every field back to its defaults, Set fills only the four contact fields
 * and SetHit only the hit flag, so ToParent, HandleGravity and Gravity keep whatever Reset or a
 * contact handler left in them. Equality compares all eight fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Microsoft.Xna.Framework;
using Base;

namespace PlatformBase
{
    public class CollisionStruct : IComparer<CollisionStruct>
    {
        /// <summary>
        /// Shared and mutable: Reset copies its current value into Gravity, so changing it affects
        /// every later reset. In XNA screen coordinates +Y points down.
        /// </summary>
        public static Vector2 DefaultGravity = new Vector2(0f, 15f);

        public bool Collide;
        public Collidable Object;
        public ECollisionDirection Direction;
        public Color CollisionColor;
        public bool ToParent;
        public bool HandleGravity;
        public Vector2 Gravity;
        public bool Hit;

        public static bool operator ==(CollisionStruct a_cs1, CollisionStruct a_cs2)
        {
            return (a_cs1.Collide == a_cs2.Collide) &&
            (a_cs1.Object == a_cs2.Object) &&
            (a_cs1.Direction == a_cs2.Direction) &&
            (a_cs1.CollisionColor == a_cs2.CollisionColor) &&
            (a_cs1.ToParent == a_cs2.ToParent) &&
            (a_cs1.HandleGravity == a_cs2.HandleGravity) &&
            (a_cs1.Gravity == a_cs2.Gravity) &&
            (a_cs1.Hit == a_cs2.Hit);
        }

        public override bool Equals(Object o)
        {
            // Null and objects of another type are not equal.
            return (o is CollisionStruct) && this == (CollisionStruct)o;
        }

        public static bool operator !=(CollisionStruct a_cs1, CollisionStruct a_cs2)
        {
            return !(a_cs1 == a_cs2);
        }

        public override int GetHashCode()
        {
            // Built from compared fields only, so equal structs share it.
            return Direction.GetHashCode() ^ CollisionColor.GetHashCode();
        }

        public int Compare(CollisionStruct a_cs1, CollisionStruct a_cs2)
        {
            // Equal instances give 0; any other pair gives -1, whichever argument comes first.
            if (a_cs1 == a_cs2)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        public void Reset()
        {
            Collide = false;
            Object = null;
            Direction = ECollisionDirection.None;
            CollisionColor = Color.Transparent;
            ToParent = false;
            // Gravity is handled by default; a contact handler such as Ladder.HandleContact can
            // replace Gravity after the reset.
            HandleGravity = true;
            Gravity = DefaultGravity;
            Hit = false;
        }

        /// <summary>
        /// The color is taken by ref but only read and copied into CollisionColor.
        /// </summary>
        public void Set(bool a_collide, Collidable a_collidable, ECollisionDirection a_direction, ref Color a_color)
        {
            Collide = a_collide;
            Object = a_collidable;
            Direction = a_direction;
            CollisionColor = a_color;
        }

        public void SetHit(bool a_hit)
        {
            Hit = a_hit;
        }
    }
}
