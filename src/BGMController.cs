/*
 * An empty behaviour: the home scene's UIController holds one in bgmController.
 */
using UnityEngine;

public class BGMController : MonoBehaviour {
}
