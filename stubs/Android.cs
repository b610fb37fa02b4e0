// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject). There is no device:
// each call is printed and returns the type's default.
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			Engine.Print("Android: " + className + "." + fieldName);
			return default(T);
		}
		public void CallStatic(string methodName, params object[] args) { Show(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Show(methodName, args); return default(T); }

		void Show(string methodName, object[] args)
		{
			Engine.Print("Android: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a == null ? "null" : a.ToString())) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
