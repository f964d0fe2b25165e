/*
 * Shows a locked-mode notice; OK hides it, then raises sound_click.
 */
using UnityEngine;

public class LevelLockedDialog : Dialog {
	public event System.Action sound_click;

	public void OnGUI()
	{
		Panel("This mode is locked.");
		if(Button(355, "OK"))
		{
			Hide();
			if(sound_click != null) sound_click();
		}
	}
}
