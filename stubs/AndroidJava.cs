// Stand-in for Unity's Android bridge: each Java object records the calls made on it, and the current
// activity's startActivity prints the intent it is given.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		readonly string className;
		readonly List<string> calls = new List<string>();
		public AndroidJavaObject(string className) {
			this.className = className;
		}
		public T Call<T>(string method, params object[] args) {
			calls.Add(method + "(" + string.Join(", ", args) + ")");
			return this is T self ? self : default;
		}
		public void Call(string method, params object[] args) {
			if (method == "startActivity") {
				Console.WriteLine(className + ".startActivity: " + string.Join(" ", ((AndroidJavaObject)args[0]).calls));
			}
		}
		// A static field stands as its own name: a string, or a Java object of that name.
		public T GetStatic<T>(string field) {
			string path = className + "." + field;
			return typeof(T) == typeof(string) ? (T)(object)path : (T)(object)new AndroidJavaObject(path);
		}
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
