/*
 * Declares three enums in the ChartboostSDK namespace: click error kinds numbered from zero, level
 * types numbered one to five, and status bar behaviors.
 */
using UnityEngine;

namespace ChartboostSDK {
	public enum CBClickError
	{
		UriInvalid = 0, 
		UriUnrecognized, 
		AgeGateFailure, 
		Internal
	};


	public enum CBLevelType
	{
		 HIGHEST_LEVEL_REACHED = 1,
		 CURRENT_AREA = 2,
		 CHARACTER_LEVEL = 3,
		 OTHER_SEQUENTIAL = 4,
		 OTHER_NONSEQUENTIAL = 5,
	};

	public enum CBStatusBarBehavior
	{
		Ignore = 0,
		RespectButtons = 1,
		Respect = 2
	};

}
