/*
 * Holds a four-part version number as unsigned major, minor, patch and build fields.
 */
using UnityEngine;


namespace InControl
{
	public struct NativeVersionInfo
	{
		public uint major;

		public uint minor;

		public uint patch;

		public uint build;
	}
}
