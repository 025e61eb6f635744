// Stand-in for the Unity engine's Android Java bridge (AndroidJavaClass/AndroidJavaObject), as the device
// answers AssetSwitcher: UnityPlayer's current activity, its window manager, the default display and
// DisplayMetrics, whose pixels and densities come from Screen.width/height/dpi.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class AndroidJavaObject : IDisposable
	{
		readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object>();

		/// <summary>
		/// The constructor arguments are ignored and no Java object is made, unlike Unity's bridge,
		/// which calls the Java constructor with them.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public FieldType Get<FieldType>(string fieldName) { return (FieldType)fields[fieldName]; }

		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)Invoke(methodName, args); }
		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		object Invoke(string methodName, object[] args)
		{
			switch (className + "." + methodName)
			{
				case "android.app.Activity.getWindowManager": return new AndroidJavaObject("android.view.WindowManager");
				case "android.view.WindowManager.getDefaultDisplay": return new AndroidJavaObject("android.view.Display");
				case "android.view.Display.getMetrics":
					AndroidJavaObject metrics = (AndroidJavaObject)args[0];
					metrics.fields["widthPixels"] = Screen.width;
					metrics.fields["heightPixels"] = Screen.height;
					metrics.fields["densityDpi"] = Mathf.RoundToInt(Screen.dpi);
					metrics.fields["xdpi"] = Screen.dpi;
					return null;
				default: throw new Exception("java.lang.NoSuchMethodError: " + className + "." + methodName);
			}
		}

		/// <summary>
		/// Dispose does nothing in this stub, while Unity's releases the Java reference.
		/// </summary>
		public void Dispose() { }
	}

	public partial class AndroidJavaClass : AndroidJavaObject
	{
		readonly string name;
		public AndroidJavaClass(string className) : base(className) { name = className; }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (name == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (FieldType)(object)new AndroidJavaObject("android.app.Activity");
			throw new Exception("java.lang.NoSuchFieldError: " + name + "." + fieldName);
		}
	}
}
