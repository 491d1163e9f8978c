/*
 * Contact trigger that passes its contact test only when the collision struct reports a downward
 * direction, whatever the collider is; the base trigger condition must still hold.
 */
using System;
using Base;

namespace PlatformBase
{
    public class DownContactTrigger : ContactTrigger
	{
        public DownContactTrigger(Condition a_condition, Action a_action) :
            base(a_condition, a_action)
        {
        }


        public override bool ContactCondition(Collider a_collider, CollisionStruct a_collisionStruct)
        {
            if (a_collisionStruct.Direction == ECollisionDirection.Down )
                return true;
            else 
                return false;
        }
    }
}
