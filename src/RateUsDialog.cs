/*
 * Draws a Sure/Later rating prompt in its OnGUI and raises the clicked button's event.
 */
using UnityEngine;

public class RateUsDialog : Dialog {
	public event OnClickEvent RateUs_Button_Sure_OnClick;
	public event OnClickEvent RateUs_Button_Later_OnClick;

	public void OnGUI()
	{
		Choice("Enjoying the game? Rate us!", "Sure", RateUs_Button_Sure_OnClick, "Later", RateUs_Button_Later_OnClick);
	}
}
