/*
 * Lets an object report which sprite collection it uses and rebuild itself on demand.
 */
using UnityEngine;

namespace tk2dRuntime 
{
	public interface ISpriteCollectionForceBuild
	{
		bool UsesSpriteCollection( tk2dSpriteCollectionData spriteCollection );
		void ForceBuild();
	}
}
