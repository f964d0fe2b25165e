using UnityEngine;

/// <summary>
/// What the game's dialogs share: shown or hidden, and a panel with a row of buttons laid out on
/// 800x480. The dialog's owner draws it from its own OnGUI while it is shown.
/// </summary>
public class Dialog {
	public delegate void OnClickEvent();
	public bool isShown;

	public void Show()
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}

	protected void Panel(string text)
	{
		GUI.Box(new Rect(Utils.getX(200), Utils.getY(120), Utils.getX(400), Utils.getY(240)), text);
	}

	/// <summary>
	/// A button in the panel's row, x on the 800 layout.
	/// </summary>
	protected bool Button(float x, string text)
	{
		return GUI.Button(new Rect(Utils.getX(x), Utils.getY(280), Utils.getX(90), Utils.getY(50)), text);
	}

	/// <summary>
	/// The panel with two buttons, each raising its event when clicked.
	/// </summary>
	protected void Choice(string text, string yes, OnClickEvent onYes, string no, OnClickEvent onNo)
	{
		Panel(text);
		if(Button(300, yes) && onYes != null) onYes();
		if(Button(410, no) && onNo != null) onNo();
	}
}
