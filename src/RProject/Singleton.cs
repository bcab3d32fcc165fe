// The maker's framework (RProject): a plain class of which the game keeps one, made on first use.
namespace RProject
{
	public class Singleton<T> where T : class, new()
	{
		private static T _instance;

		public static T instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new T();
				}
				return _instance;
			}
		}
	}
}
