using System;
using System.Text;

namespace SybeNix.Common
{
	/// <summary>
	/// Random names for temporary files: letters and digits only.
	/// </summary>
	public static class RandomStringBuilder
	{
		private const string Chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
		private static readonly Random _random = new Random();

		public static string Create(int length)
		{
			var builder = new StringBuilder(length);
			lock (_random)
				for (var i = 0; i < length; i++)
					builder.Append(Chars[_random.Next(Chars.Length)]);
			return builder.ToString();
		}
	}
}
