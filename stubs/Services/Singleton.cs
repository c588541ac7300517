// Stand-in for the device plug-ins' SA.Common.Pattern.Singleton: one lazily made instance per class.
namespace SA.Common.Pattern
{
	public class Singleton<T> where T : Singleton<T>, new()
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null) instance = new T();
				return instance;
			}
		}
	}
}
