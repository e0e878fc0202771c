using System.IO;
using SybeNix.Common;
using Xunit;

namespace SybeNix.Tests
{
	public class CommonTests
	{
		[Fact]
		public void LoggerWritesToItsFile()
		{
			// The file is read right after Info returns, so the line has to be on disk by then.
			LoggerCommon.Instance.Info("logger test line");
			Assert.Contains("logger test line", File.ReadAllText(LoggerCommon.FileName));
		}
	}
}
