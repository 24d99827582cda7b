/*
 * Numeric codes for an achievement's visibility and whether it is incremental.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{	
	enum GPGACState
	{		
		State_Unlocked=0,		
		State_Revealed=1,		
		State_Hidden=2
	}
	enum GPGACType
	{		
		Type_Standard=0,		
		Type_Incremental=1
	}
}
