/*
 * Gives an installer's managed custom actions their entry points. ChooseItem picks one of three
 * strings by number and shows it. EchoCustomActionData reads the session's CustomActionData
 * property, shows it, then throws. MsiWrapper and SimpleWrapper pass messages to LegacyClass,
 * built either from the ProductName read through the install handle or from a caller-supplied
 * caption.
 */
using System;
using System.Windows.Forms;

using InstallShield.Interop;

namespace SampleClassLibrary
{
    public class DeferredSample
    {
        public static string ChooseItem(
            int choice,
            string value1,
            string value2,
            string value3,
            string @default)
        {
            string chosen = null;
            switch (choice)
            {
                case 1:
                    chosen = value1;
                    break;
                case 2:
                    chosen = value2;
                    break;
                case 3:
                    chosen = value3;
                    break;
                default:
                    chosen = @default;
                    break;
            }

            MessageBox.Show(
                chosen, "ChooseItem",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return chosen;
        }

        /// <summary>
        /// CustomActionData is the property through which a deferred custom action receives its
        /// data. After showing it, the method always throws, so every call fails the action.
        /// </summary>
        public static void EchoCustomActionData(int handle)
        {
            Msi.Install install = Msi.CustomActionHandle(handle);

            string customActionData = install.GetProperty("CustomActionData");

            MessageBox.Show(
                customActionData, "EchoCustomActionData",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Abort the setup
            throw new Exception("Aborting setup by throwing an exception");
        }
    }

    public class MsiWrapper
    {
        public MsiWrapper()
        {
        }

        /// <summary>
        /// Each call wraps the handle again and builds a new LegacyClass from ProductName. Nothing
        /// is cached between Error, Warn and Note.
        /// </summary>
        private LegacyClass GetLegacy(int handle)
        {
            Msi.Install install = Msi.CustomActionHandle(handle);
            string productName = install.GetProperty("ProductName");
            return new LegacyClass(productName);
        }

        public DialogResult Error(int handle)
        {
            return this.GetLegacy(handle).Error("This is a hardcoded error message");
        }

        public DialogResult Warn(int handle)
        {
            return this.GetLegacy(handle).Warn("This is a hardcoded warning message");
        }

        public DialogResult Note(int handle)
        {
            return this.GetLegacy(handle).Note("This is a hardcoded informational message");
        }
    }

    public class SimpleWrapper
    {
        /// <summary>
        /// These methods need no install handle and can be called outside a session. Each call
        /// constructs its own LegacyClass from the given caption.
        /// </summary>
        public static DialogResult Error(string caption, string message)
        {
            LegacyClass legacy = new LegacyClass(caption);
            return legacy.Error(message);
        }

        public static DialogResult Warn(string caption, string message)
        {
            LegacyClass legacy = new LegacyClass(caption);
            return legacy.Warn(message);
        }

        public static DialogResult Note(string caption, string message)
        {
            LegacyClass legacy = new LegacyClass(caption);
            return legacy.Note(message);
        }
    }
}
