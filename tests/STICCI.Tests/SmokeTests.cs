using Xunit;
namespace STICCI.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.Equal(FormatFile.None, new STICCIClass().GetFormatFile(System.IO.Path.Combine("Samples", "none.txt"))); }
    }
}
