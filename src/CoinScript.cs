/*
 * An empty MonoBehaviour; attached, it gives its object no behaviour.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
}
