/*
 * A Dialog that adds nothing, not even an OnGUI to draw itself.
 */
using UnityEngine;

public class UnlockCarDialog : Dialog {
}
