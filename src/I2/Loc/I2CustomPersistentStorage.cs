/*
 * Subclasses I2BasePersistentStorage without adding or overriding members.
 */
using UnityEngine;
namespace I2.Loc
{	
	public class I2CustomPersistentStorage : I2BasePersistentStorage
	{
	}
}
