/*
 * Lists four kinds of touch input: direct, indirect, stylus and mouse.
 */
using UnityEngine;


namespace InControl
{
	public enum TouchType
	{
		Direct,
		Indirect,
		Stylus,
		Mouse
	}
}
