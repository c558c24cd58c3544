/*
 * Chooses between percent and pixel units; Percent is the default zero value.
 */
using UnityEngine;


namespace InControl
{
	public enum TouchUnitType
	{
		Percent,
		Pixels
	}
}
