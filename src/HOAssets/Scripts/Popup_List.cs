/*
 * Draws an immediate-mode GUI popup list. A press on the button rect opens it, and a later mouse
 * up or move closes it. The selected index is written through listEntry and the open state through
 * showList, which the caller keeps between calls.
 */
using System;
using UnityEngine;

/// Displays a popup list
public class Popup
{
    public delegate void ListCallBack();

	static int popupListHash = "PopupList".GetHashCode();
    public static bool List (Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] list, GUIStyle listStyle, ListCallBack callBack)
    {
        // Uses the built-in "button" and "box" styles, converted from their names, for the header
        // and backdrop.
        return List(position, ref showList, ref listEntry, buttonContent, list, "button", "box", listStyle, callBack);
    }
	public static bool List (Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] list, GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle, ListCallBack callBack)
    {
        // Each entry is 20 pixels tall, so five entries give a 100-pixel list below the top of
        // position.
        Rect listRect = new Rect (position.x, position.y, position.width, list.Length * 20);
		int controlID = GUIUtility.GetControlID(popupListHash, FocusType.Passive);
        bool done = false;
        bool cancelled = false;	
        switch (Event.current.GetTypeForControl(controlID))
        {
		    case EventType.mouseDown:			
			    if (position.Contains (Event.current.mousePosition))
                {
				    GUIUtility.hotControl = controlID;
				    showList = true;
			    }
			    break;
		    // While open, a release or a mouse move ends the interaction; it counts as cancelled
		    // when the pointer is outside the list, and the callback runs either way.
		    case EventType.mouseUp:
		    case EventType.MouseMove:
                if (showList)
                {
    			    if (!listRect.Contains (Event.current.mousePosition))
                    {
	    				cancelled = true;
		    		}
				    done = true;

                    if (callBack != null)
                    {
                        callBack();
                    }
			    }
 			break;
		}
		
		GUI.Label(position, buttonContent, buttonStyle);
        if (showList)
        {
            string[] listContent = new string[list.Length];
            for (int i = 0; i < list.Length; ++i)
            {
                listContent[i] = list[i].text;
            }

            GUI.Box(listRect, string.Empty, boxStyle);
            listEntry = GUI.SelectionGrid(listRect, listEntry, listContent, 1, listStyle);			
        }
	
        if (done || cancelled)
        {
            showList = false;
		}
			
		// True only when the list closed with the pointer inside it.
		return (done && !cancelled);
	}
}
