/*
 * Names nine anchor positions, each pairing top/center/bottom with left/center/right placement.
 */
using UnityEngine;


namespace InControl
{
	public enum TouchControlAnchor
	{
		TopLeft,
		CenterLeft,
		BottomLeft,
		TopCenter,
		Center,
		BottomCenter,
		TopRight,
		CenterRight,
		BottomRight
	}
}
