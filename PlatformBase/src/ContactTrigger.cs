/*
 * Trigger that first checks a contact test and then its base condition and action; the default
 * contact test accepts every contact.
 */
using System;
using Base;

namespace PlatformBase
{
	public class ContactTrigger : Trigger
	{
		public ContactTrigger(Condition a_condition, Action a_action) : 
			base(a_condition, a_action)
		{
		}

		public bool TryDo(Collider a_collider, CollisionStruct a_collisionStruct)
		{
			return ContactCondition(a_collider, a_collisionStruct) && base.TryDo();
		}

		public virtual bool ContactCondition(Collider a_collider, CollisionStruct a_collisionStruct)
		{
			return true;
		}

	}
}
