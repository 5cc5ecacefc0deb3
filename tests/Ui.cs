using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// Drives the program's windows from inside the test process: reads the forms' private controls,
    /// calls Form2's handlers, and answers the modal dialogs and message boxes they open.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// The tests keep Mono's registry in a folder of their own; Mono reads MONO_REGISTRY_PATH on
        /// the first registry access.
        /// </summary>
        static Ui()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", TempDir());
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Any).GetValue(owner);
        }

        /// <summary>
        /// Runs Form2's handler of a control, e.g. "AddShortcutButton" runs AddShortcutButton_Click.
        /// </summary>
        public static void Click(Form2 form, string control)
        {
            typeof(Form2).GetMethod(control + "_Click", Any).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        public static void Press(Form dialog, string button)
        {
            Get<Button>(dialog, button).PerformClick();
        }

        public static Form2 NewWizard(string path = "")
        {
            Form2 form = new Form2(path);
            form.Show();
            return form;
        }

        /// <summary>
        /// Drops a project file on the window, which loads it, and answers Yes to the question
        /// whether to overwrite.
        /// </summary>
        public static void DropProject(Form2 form, string project)
        {
            DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { project }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
            using (Expect(Answer(DialogResult.Yes)))
            {
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { drop });
            }
        }

        public static Buffer BufferOf(Form2 form)
        {
            return Get<Buffer>(form, "buffer");
        }

        public static string[] Rows(Form2 form, string list, int column = 0)
        {
            return Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "installermaker-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string NewFile(string dir, string name, string text = "data")
        {
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Registers the repository's stubs/nsis as the NSIS folder, as stubs/start.sh does.
        /// </summary>
        public static void RegisterNsis()
        {
            string dir = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "stubs", "nsis")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\NSIS"))
            {
                key.SetValue(null, Path.Combine(dir, "stubs", "nsis"));
            }
        }

        /// <summary>
        /// The text of a message box (under Mono a MessageBoxForm), or a dialog's title.
        /// </summary>
        public static string TextOf(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", Any);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        /// <summary>
        /// A step that answers a message box, adding its text to the given list.
        /// </summary>
        public static Action<Form> Answer(DialogResult result, List<string> texts = null)
        {
            return box =>
            {
                texts?.Add(TextOf(box));
                box.DialogResult = result;
            };
        }

        /// <summary>
        /// Handles the modal windows that open while the returned object lives, one step a window,
        /// in order. Disposing it checks that every step ran and that no other window opened.
        /// </summary>
        public static Dialogs Expect(params Action<Form>[] steps)
        {
            return new Dialogs(steps);
        }

        public class Dialogs : IDisposable
        {
            private readonly Queue<Action<Form>> steps;
            private readonly HashSet<Form> busy = new HashSet<Form>();
            private readonly List<string> unexpected = new List<string>();
            private readonly Timer timer = new Timer { Interval = 50 };
            private Exception failure;

            public Dialogs(Action<Form>[] steps)
            {
                this.steps = new Queue<Action<Form>>(steps);
                timer.Tick += Tick;
                timer.Start();
            }

            private void Tick(object sender, EventArgs e)
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (top == null || busy.Contains(top))
                {
                    return;
                }
                if (steps.Count == 0 || failure != null)
                {
                    unexpected.Add(TextOf(top));
                    top.DialogResult = DialogResult.Cancel;
                    return;
                }
                Action<Form> step = steps.Dequeue();
                busy.Add(top);
                top.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        step(top);
                    }
                    catch (Exception ex)
                    {
                        failure = failure ?? ex;
                        top.DialogResult = DialogResult.Cancel;
                    }
                    finally
                    {
                        busy.Remove(top);
                    }
                }));
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
                if (failure != null)
                {
                    throw new Exception("A dialog step failed", failure);
                }
                Assert.Empty(unexpected);
                Assert.Empty(steps);
            }
        }
    }
}
