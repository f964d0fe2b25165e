using UnityEngine;

/// <summary>
/// A button of the pause dialog: Touch_down_click is the Button touch-down event.
/// </summary>
public class Dailogesbutton : Button {
	public event System.Action Touch_down_click
	{
		add { TouchDown_Click_Event += value; }
		remove { TouchDown_Click_Event -= value; }
	}
}
