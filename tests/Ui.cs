using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Rebut_MK2018_v1.Tests
{
    /// <summary>
    /// Drives MainForm as a user would: through its buttons and menus, answering the modal
    /// windows that they open from a timer that ticks inside the modal loop.
    /// </summary>
    static class Ui
    {
        public static string OptionsPath => Path.Combine(Application.StartupPath, "Options.cfg");

        public static MainForm Start(string port = "COM1", string baud = "9600")
        {
            File.WriteAllText(OptionsPath, port + "\n" + baud + "\n");
            var form = new MainForm();
            form.Show();
            return form;
        }

        public static T Get<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Loads file through the button "Загрузка данных из файла"; returns the messages shown.</summary>
        public static List<string> Load(MainForm form, string file)
        {
            return Answer(Get<Button>(form, "butLoadData").PerformClick, file);
        }

        /// <summary>Clicks a menu item given by the texts from the menu bar down.</summary>
        public static void Menu(MainForm form, params string[] texts)
        {
            ToolStripItemCollection items = Get<MenuStrip>(form, "menuStrip1").Items;
            ToolStripMenuItem item = null;
            foreach (string text in texts)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
        }

        /// <summary>
        /// Runs act while a timer answers every window it opens: the file dialog is given file,
        /// a message box is closed and its text returned, any other form goes to other.
        /// </summary>
        public static List<string> Answer(Action act, string file = null, Action<Form> other = null)
        {
            var messages = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f is MainForm || !f.Visible || !seen.Add(f)) continue;
                        string kind = f.GetType().Name;
                        if (kind == "MessageBoxForm")
                        {
                            messages.Add((string)f.GetType().GetField("msgbox_text",
                                BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                            f.Close();
                        }
                        else if (kind == "DialogForm")
                        {
                            All<ComboBox>(f).Single(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("*.ffd")).Text = file;
                            All<Button>(f).Single(b => b.Text == "Open").PerformClick();
                        }
                        else other(f);
                    }
                };
                timer.Start();
                act();
            }
            return messages;
        }

        static IEnumerable<T> All<T>(Control root)
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        /// <summary>
        /// Writes an .ffd file: the payload length (little-endian), the payload, then the kind,
        /// kod_number, software version, kod0 and kod1 at offsets 61442 to 61446.
        /// </summary>
        public static string Ffd(byte kind, int length, byte version = 7)
        {
            var data = new byte[61447];
            data[0] = (byte)length;
            data[1] = (byte)(length >> 8);
            for (int i = 0; i < length; i++) data[i + 2] = Payload(i);
            data[61442] = kind;
            data[61443] = 11;
            data[61444] = version;
            data[61445] = 22;
            data[61446] = 33;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ffd");
            File.WriteAllBytes(path, data);
            return path;
        }

        public static byte Payload(int i) => (byte)(i * 7 + 1);
    }
}
