using Xunit;

namespace MtlConversion.Tests
{
    public class CommandLineTests
    {
        private readonly Exe exe = new Exe();

        [Fact]
        public void HelpSwitchPrintsTheHelp()
        {
            string output = exe.Run("/?");

            Assert.Contains("Usage: MtlConversion.exe <input> [<output>]", output);
            Assert.DoesNotContain("Please wait", output);
        }
    }
}
