/*
 * Contact trigger that passes its contact test only when the colliding object is a HeroBase,
 * whatever the direction; the base trigger condition must still hold.
 */
using System;
using Base;

namespace PlatformBase
{
    public class HeroContactTrigger : ContactTrigger
	{
        public HeroContactTrigger(Condition a_condition, Action a_action) :
            base(a_condition, a_action)
        {
        }

        public override bool ContactCondition(Collider a_collider, CollisionStruct a_collisionStruct)
        {
            if (a_collider is HeroBase)
                return true;
            else 
                return false;
        }
    }
}
