using System.Windows.Forms;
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

        [Fact]
        public void FillBoxKeepsTypedDigitsInOrder()
        {
            using (MergeMemoryRecords window = new MergeMemoryRecords(true))
            {
                TextBox box = (TextBox)window.Controls.Find("textBoxFillData", true)[0];
                box.Text = "";
                // Each SelectedText assignment inserts at the caret; lower case must come out
                // upper case and in typed order.
                box.SelectedText = "a";
                box.SelectedText = "5";
                Assert.Equal("A5", box.Text);
            }
        }
    }
}
