/*
 * Picks the input scheme from the saved "Control" preference at startup and, in joystick mode,
 * turns the active device's vertical direction into player movement on every frame.
 */
using UnityEngine;
using InControl;

public class control_selection : MonoBehaviour {
	[SerializeField]
	private GameObject twoBCon,inc;
	[SerializeField]
	private GameObject[] buttoms;
	bool useInControl;
	Renderer cachedRenderer;
	[SerializeField]
	private player Player;
	private bool rush;
	void Start()
	{
		// A missing key reads as 0, so joystick mode is the default; 2 shows the two-button
		// control, and any other value shows the on-screen buttons.
		if(PlayerPrefs.GetInt("Control") == 0)
		{
			for (int i = 0; i < buttoms.Length; i++)
			{
				buttoms[i].SetActive(false);
			}
			inc.SetActive (true);
			cachedRenderer = GetComponent<Renderer> ();
			useInControl = true;
		}else if(PlayerPrefs.GetInt("Control") == 2)
		{
			for (int i = 0; i < buttoms.Length; i++)
			{
				buttoms[i].SetActive(false);
			}
			inc.SetActive (false);
			twoBCon.SetActive (true);
			useInControl = false;
		}else
		{
			inc.SetActive (false);
			for (int i = 0; i < buttoms.Length; i++) {
				buttoms [i].SetActive (true);
			}
			useInControl = false;
		}
	}
	void Update()
	{
		if (useInControl) {
			var inputDevice = InputManager.ActiveDevice;
			if (inputDevice.Direction.Y > 0)
			{
				Player.changeDu ();
			}
			else if (inputDevice.Direction.Y < 0)
			{
				Player.changeDd ();
			}
			else
			{
				Player.stop ();
			}
		}
	}
}
