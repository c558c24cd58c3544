/*
 * Toggles a settings panel made of seven objects: Start hides them, settingck shows them all and
 * Hide hides them again, while hidsh is handled apart and only hideshare turns it off.
 */
using UnityEngine;

public class Setting_con : MonoBehaviour {

	[SerializeField]
	GameObject hidsh,s1,s2,backs,subm,bac2,s3,SC;
	// Use this for initialization
	void Start () {
		s1.SetActive (false);
		s2.SetActive (false);
		s3.SetActive (false);
		backs.SetActive (false);
		subm.SetActive (false);
		bac2.SetActive (false);
		SC.SetActive (false);
	}
	public void hideshare(){
		hidsh.SetActive (false);
	}
	public void settingck()
	{
		s1.SetActive (true);
		s2.SetActive (true);
		backs.SetActive (true);
		subm.SetActive (true);
		bac2.SetActive (true);
		s3.SetActive (true);
		SC.SetActive (true);
	}
	public void Hide()
	{
		s1.SetActive (false);
		s2.SetActive (false);
		backs.SetActive (false);
		subm.SetActive (false);
		bac2.SetActive (false);
		s3.SetActive (false);
		SC.SetActive (false);
	}
}
