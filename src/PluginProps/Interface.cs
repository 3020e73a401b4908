/*
 * Groups plugin enums for in-app purchase outcomes, ad sizes and screen positions, and calendar
 * units. The position and calendar values are bit flags that can be combined.
 */
using UnityEngine;

namespace PluginProps
{
	public enum InAppType {
		InAppNoPayment, 
		InAppNoWantToBuy, 
		InAppWantToBuy,   
		InAppFailed,      
		InAppRestored,    
		InAppRestoredFailed,
		InAppBuyed,
		InAppRefound     
	};

	public enum AdType {
		/// <summary>
		/// Numbering starts at 1, so default(AdType), which is 0, names no member.
		/// </summary>
		BANNER = 0x1,
		SQUARE = 0x2,
		LEADERBOARD = 0x3,
		LARGEBANNER = 0x4,
		SMARTBANNER = 0x5,
	};
	/// <summary>
	/// Each member is a distinct power of two, so positions combine with bitwise OR.
	/// </summary>
	public enum AdPos {
		LEFT = 0x1,
		TOP = 0x2,
		RIGHT = 0x4,
		BOTTOM = 0x8,
		CENTER_VERTICAL = 0x10,
		CENTER_HORIZONTAL = 0x20,
		CENTER = 0x40
	};
	public enum AdUserType {
		BANNER = 0x1,
		SQUARE = 0x2,
	};
	/// <summary>
	/// Each value is the OR of AdPos flags. For example, TOPLEFT is 0x2|0x1 = 0x3, and CENTER is
	/// 0x10|0x20 = 0x30, which is not AdPos.CENTER (0x40).
	/// </summary>
	public enum AdUserPos {
		TOPLEFT = AdPos.TOP | AdPos.LEFT,
		TOP = AdPos.TOP | AdPos.CENTER_HORIZONTAL,
		TOPRIGHT = AdPos.TOP | AdPos.RIGHT,
		LEFT = AdPos.LEFT | AdPos.CENTER_VERTICAL,
		CENTER = AdPos.CENTER_VERTICAL | AdPos.CENTER_HORIZONTAL,
		RIGHT = AdPos.RIGHT | AdPos.CENTER_VERTICAL,
		BOTTOMLEFT = AdPos.BOTTOM | AdPos.LEFT,
		BOTTOM = AdPos.BOTTOM | AdPos.CENTER_HORIZONTAL,
		BOTTOMRIGHT = AdPos.BOTTOM | AdPos.RIGHT
	};

	/// <summary>
	/// The bits run from 1&lt;&lt;2 (4) to 1&lt;&lt;8 (256), so units can be ORed into a mask.
	/// </summary>
	public enum CalendarUnit {
		//Year
		Year = 1 << 2,
		//Month
		Month = 1 << 3,
		//Day of Month
		Day = 1 << 4,
		// Hour
		Hour = 1 << 5,
		//Minute
		Minute = 1 << 6,
		//Seconde
		Second = 1 << 7,
		Week = 1 << 8,
	};
}
