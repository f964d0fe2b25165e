/*
 * Draws a Yes/No restart prompt each OnGUI and raises the clicked button's event.
 */
using UnityEngine;

public class ConfirmationRestartDialog : Dialog {
	public event OnClickEvent Restart_Button_Yes_OnClick;
	public event OnClickEvent Restart_Button_No_OnClick;

	public void OnGUI()
	{
		Choice("Restart the level?", "Yes", Restart_Button_Yes_OnClick, "No", Restart_Button_No_OnClick);
	}
}
