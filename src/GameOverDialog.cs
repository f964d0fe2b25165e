/*
 * Draws the game-over panel with four 90-wide buttons at x 215, 310, 405 and 500 on the 800
 * layout; a clicked button raises its event when that event has a handler.
 */
using UnityEngine;

public class GameOverDialog : Dialog {
	public event OnClickEvent Button_Restart_OnClick;
	public event OnClickEvent Button_MainMenu_OnClick;
	public event OnClickEvent Button_Next_OnClick;
	public event System.Action Leader_board;

	public void OnGUI()
	{
		Panel("Game over");
		if(Button(215, "Restart") && Button_Restart_OnClick != null) Button_Restart_OnClick();
		if(Button(310, "Main menu") && Button_MainMenu_OnClick != null) Button_MainMenu_OnClick();
		if(Button(405, "Next") && Button_Next_OnClick != null) Button_Next_OnClick();
		if(Button(500, "Leaderboard") && Leader_board != null) Leader_board();
	}
}
