/// <summary>
/// THis enum is used to solve if moving the GUI object will affect just the parent or also include the children GUI objects.	
/// <ul>
/// <li> Self - This option is used when wanting the entered object to move itself and leave all children alone - DEFAULT. </li>
/// <li> Children- This option is used when wanting a children to move alone and leave the parent where it is. </li>
/// <li> SelfAndChildren - When wanting both parent and children to move this option is used. </li>
/// </ul>
/// </summary>
public enum eGUIMove
{
		/// <summary>
		/// Self is the default according to the summary above.
		/// </summary>
		Self,
		Children,
		SelfAndChildren
}
