/*
 * Draws a Yes/No exit prompt and raises the clicked button's event.
 */
using UnityEngine;

public class ConfirmationExitDialog : Dialog {
	public event OnClickEvent Exit_Button_Yes_OnClick;
	public event OnClickEvent Exit_Button_No_OnClick;

	public void OnGUI()
	{
		Choice("Exit to the main menu?", "Yes", Exit_Button_Yes_OnClick, "No", Exit_Button_No_OnClick);
	}
}
