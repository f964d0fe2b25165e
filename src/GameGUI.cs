using UnityEngine;

/// <summary>
/// The in-game HUD button: Pause, top left.
/// </summary>
public class GameGUI {
	public delegate void OnClickEvent();
	public event OnClickEvent MainMenu_Button_Pause_OnClick;

	public void OnGUI()
	{
		if(GUI.Button(new Rect(Utils.getX(10), Utils.getY(10), Utils.getX(90), Utils.getY(50)), "Pause") && MainMenu_Button_Pause_OnClick != null)
		{
			MainMenu_Button_Pause_OnClick();
		}
	}
}
