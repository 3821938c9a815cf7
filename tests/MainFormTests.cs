/*
 * Exercises MainForm with no device attached: start-up from Options.cfg, loading .ffd files
 * through the file dialog, the settings dialog and the About window. Ui.Start writes Options.cfg
 * before creating the form, and Ui.Answer answers each modal window from a timer so that every
 * click returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Rebut_MK2018_v1.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void Start_ReadsOptionsAndOpensMainWindow()
        {
            using (MainForm form = Ui.Start())
            {
                Assert.True(form.Visible);
                Assert.Equal("Обновление ПО МК2018", form.Text);
            }

            // Without Options.cfg the constructor throws, so the file must exist before any
            // MainForm is built.
            File.Delete(Ui.OptionsPath);
            Assert.ThrowsAny<IOException>(() => new MainForm());
        }

        [Theory]
        [InlineData(221, "Загружен файл для блока с светодиодным экраном")]
        [InlineData(218, "Загружен файл для блока с ЖК экраном")]
        public void Load_AcceptsFileOfEachKind(byte kind, string message)
        {
            // Version 42 differs from Ui.Ffd's default of 7, so the check below reads the byte at
            // offset 61444 rather than the default.
            string file = Ui.Ffd(kind, 1000, version: 42);
            using (MainForm form = Ui.Start())
            {
                var messages = Ui.Load(form, file);

                Assert.Equal(new[] { message }, messages);
                Assert.Equal(kind, form.tip_soft);
                // sim takes the little-endian length from the first two bytes; 1000 is written as
                // 232, 3.
                Assert.Equal(1000, form.sim);
                Assert.Equal(42, form.software_version);
                // These come from offsets 61443, 61445 and 61446, where Ui.Ffd puts 11, 22 and 33.
                Assert.Equal(new byte[] { 11, 22, 33 }, new[] { form.kod_number, form.kod0, form.kod1 });
                Assert.Equal(Enumerable.Range(0, 1000).Select(Ui.Payload), form.DataFlash.Take(1000));
                Assert.True(Ui.Get<Label>(form, "label1").Visible);
                // NameFile shows the full path typed into the file dialog.
                Assert.Equal(file, Ui.Get<Label>(form, "NameFile").Text);
                Assert.Equal("Версия ПО: 42", Ui.Get<Label>(form, "label2").Text);
            }
        }

        [Fact]
        public void Load_RejectsWrongKindAndTooLongPayload()
        {
            using (MainForm form = Ui.Start())
            {
                // Kind 100 matches neither accepted kind, so only the refusal message appears.
                var messages = Ui.Load(form, Ui.Ffd(100, 1000));
                Assert.Equal(new[] { "Не верные данные" }, messages);
                Assert.Equal(0, form.sim);
                Assert.False(Ui.Get<Label>(form, "label2").Visible);

                // A 61440-byte payload passes the kind check first, which shows its message and
                // sets tip_soft. It then fails on length, leaving sim at 0.
                messages = Ui.Load(form, Ui.Ffd(218, 61440));
                Assert.Equal(new[] { "Загружен файл для блока с ЖК экраном", "Не верные данные" }, messages);
                Assert.Equal(218, form.tip_soft);
                Assert.Equal(0, form.sim);
            }
        }

        [Fact]
        public void Settings_AcceptedRewritesOptions()
        {
            using (MainForm form = Ui.Start("COM7", "19200"))
            {
                string shown = null;
                // SettingsMenu is neither a message box nor a file dialog, so Answer passes it to
                // this callback.
                Ui.Answer(() => Ui.Menu(form, "Настройки"), other: f =>
                {
                    shown = Ui.Get<TextBox>(f, "textBoxPort").Text + " " + Ui.Get<TextBox>(f, "textBoxBaudRate").Text;
                    Ui.Get<TextBox>(f, "textBoxPort").Text = "COM3";
                    Ui.Get<TextBox>(f, "textBoxBaudRate").Text = "115200";
                    Ui.Get<Button>(f, "buttonSave").PerformClick();
                });

                // The dialog opened with the values from Options.cfg, and Save wrote the new ones
                // back as two lines.
                Assert.Equal("COM7 19200", shown);
                Assert.Equal(new[] { "COM3", "115200" }, File.ReadAllLines(Ui.OptionsPath));
            }
        }

        [Fact]
        public void Settings_CancelledOrInvalidLeavesOptions()
        {
            using (MainForm form = Ui.Start("COM7", "19200"))
            {
                Ui.Answer(() => Ui.Menu(form, "Настройки"), other: f =>
                {
                    Ui.Get<TextBox>(f, "textBoxPort").Text = "COM3";
                    Ui.Get<Button>(f, "buttonCancel").PerformClick();
                });

                // Cancel leaves Options.cfg unchanged even though the port box was edited.
                Assert.Equal(new[] { "COM7", "19200" }, File.ReadAllLines(Ui.OptionsPath));

                // A baud rate that is not a number is refused before Options.cfg is written, so
                // the next start can still read it.
                Assert.Throws<FormatException>(() => Ui.Answer(() => Ui.Menu(form, "Настройки"), other: f =>
                {
                    // The letter O makes the text unparsable; the FormatException is expected to
                    // reach the test out of Answer, through the menu click.
                    Ui.Get<TextBox>(f, "textBoxBaudRate").Text = "96OO";
                    Ui.Get<Button>(f, "buttonSave").PerformClick();
                }));
                Assert.Equal(new[] { "COM7", "19200" }, File.ReadAllLines(Ui.OptionsPath));
            }
        }

        [Fact]
        public void About_OpensAndCloses()
        {
            using (MainForm form = Ui.Start())
            {
                Form about = null;
                Ui.Answer(() => Ui.Menu(form, "Справка", "О программе"), other: f =>
                {
                    about = f;
                    Ui.Get<Button>(f, "button_about").PerformClick();
                });

                Assert.IsType<About>(about);
                // After its button is clicked, the About window is gone from
                // Application.OpenForms, so it was closed rather than hidden.
                Assert.DoesNotContain(about, Application.OpenForms.Cast<Form>());
            }
        }
    }
}
