namespace SybeNix.Common
{
	/// <summary>
	/// One instance per type. The users are built with <c>new</c> and constructor arguments, so the
	/// base constructor registers the instance being built; the latest one built is the instance.
	/// </summary>
	public abstract class Singleton<T> where T : class
	{
		private static T _instance;

		protected Singleton()
		{
			_instance = this as T;
		}

		public static T GetInstance()
		{
			return _instance;
		}
	}
}
