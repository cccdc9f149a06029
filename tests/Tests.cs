/*
 * Runs xUnit tests on methods that block on message boxes. A timer clicks each box away, and each
 * test compares a "title: text = result" string. All tests share one session opened with
 * CustomActionData and ProductName.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using InstallShield.Interop;
using Xunit;

namespace SampleClassLibrary
{
    public class Tests
    {
        private static readonly int Handle = Msi.OpenSession("CustomActionData=data", "ProductName=P");

        // Clicks OK on the box that the call shows: "title: text = result".
        private static string Dismiss(Func<object> call)
        {
            string shown = null;
            // A Windows Forms timer fires during the modal loop that MessageBox.Show runs, so it
            // can close the box that call() is waiting on.
            Timer timer = new Timer { Enabled = true };
            timer.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The message text is read by reflection from a non-public field named
                    // msgbox_text. If the form's type has no such field, GetField returns null and
                    // this line throws.
                    shown = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    // The first button is OK on these single-button boxes.
                    box.Controls.OfType<Button>().First().PerformClick();
                }
            };
            object result = call();
            timer.Dispose();
            return shown + " = " + result;
        }

        [Fact]
        public void ChooseItemShowsTheChoiceElseTheDefault()
        {
            // The assertions expect index 3 to give the third item and index 0 to fall back to the
            // last.
            Assert.Equal("ChooseItem: c = c", Dismiss(() => DeferredSample.ChooseItem(3, "a", "b", "c", "d")));
            Assert.Equal("ChooseItem: d = d", Dismiss(() => DeferredSample.ChooseItem(0, "a", "b", "c", "d")));
        }

        [Fact]
        public void EchoCustomActionDataShowsTheDataThenAborts()
        {
            // The box shows the data first. The message of the exception that follows becomes the
            // result after "=".
            Assert.Equal(
                "EchoCustomActionData: data = Aborting setup by throwing an exception",
                Dismiss(() => Assert.Throws<Exception>(() => DeferredSample.EchoCustomActionData(Handle)).Message));
        }

        [Fact]
        public void MsiWrapperTitlesWithTheProductName()
        {
            Assert.Equal("P: This is a hardcoded warning message = OK", Dismiss(() => new MsiWrapper().Warn(Handle)));
        }

        [Fact]
        public void SimpleWrapperTitlesWithTheCaption()
        {
            Assert.Equal("C: m = OK", Dismiss(() => SimpleWrapper.Note("C", "m")));
        }
    }
}
