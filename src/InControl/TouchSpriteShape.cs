/*
 * Distinguishes two touch sprite shapes, oval or rectangle; Oval is the default value.
 */
using UnityEngine;


namespace InControl
{
	public enum TouchSpriteShape
	{
		Oval,
		Rectangle
	}
}
