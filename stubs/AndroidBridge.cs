// Stand-in for the Android Java bridge (a device): records every call made on it, sends nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		/// <summary>Every call made through the bridge, as "class.method(arg, ...)".</summary>
		public static readonly List<string> calls = new List<string>();
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new", args); }

		void Record(string method, object[] args)
		{
			List<string> parts = new List<string>();
			foreach (object a in args) parts.Add(a is AndroidJavaObject ? ((AndroidJavaObject)a).className : "" + a);
			calls.Add(className + "." + method + "(" + string.Join(", ", parts) + ")");
		}

		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)this : default(ReturnType);
		}

		/// <summary>A static field reads back as its class and name; an object field as a new object.</summary>
		public FieldType GetStatic<FieldType>(string fieldName)
		{
			string value = className + "." + fieldName;
			if (typeof(FieldType) == typeof(AndroidJavaObject)) return (FieldType)(object)new AndroidJavaObject(value);
			return (FieldType)(object)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
