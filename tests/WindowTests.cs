using Xunit;

namespace DatasetReadWrite.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WindowOpensWithItsResources()
        {
            using (MergeMemoryRecords window = new MergeMemoryRecords(true))
            {
                Assert.NotNull(window.Icon);
                Assert.Equal("Merge Memory Records", window.Text);
            }
        }
    }
}
