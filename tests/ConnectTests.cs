using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Rebut_MK2018_v1.Tests
{
    public class ConnectTests
    {
        static string Status(MainForm form) =>
            Ui.Get<StatusStrip>(form, "statusStripMain").Items["toolStripStatusLabelMK"].Text;

        /// <summary>
        /// Returns the texts of the message boxes that the connect menu item opens, in the order
        /// they appear.
        /// </summary>
        static string[] Connect(MainForm form) =>
            Ui.Answer(() => Ui.Menu(form, "Подключение", "Установить соединение")).ToArray();

        /// <summary>
        /// The file is loaded before connecting because without one the connect item only asks for
        /// a file. Ui.Ffd supplies the 1000-byte payload and the kind.
        /// </summary>
        static MainForm Connect(Unit unit, byte kind, out string[] messages)
        {
            MainForm form = Ui.Start(unit.Port);
            Ui.Load(form, Ui.Ffd(kind, 1000));
            messages = Connect(form);
            return form;
        }

        [Fact]
        public void Connect_ToUnitOfFileKind()
        {
            using (var unit = new Unit(218))
            using (MainForm form = Connect(unit, 218, out string[] messages))
            {
                Assert.Equal(new[] { "Подключено устройство" }, messages);
                Assert.Equal("Подключено устройство: ", Status(form));
                Assert.Equal(new byte[] { 18, 16, 218 },
                    new[] { form.current_device_type, form.current_bootloader_version, form.current_device_software_version });
            }
        }

        [Fact]
        public void ConnectAndUpdate_RefusedWithoutFileOnOtherKindOrMissingPort()
        {
            using (MainForm form = Ui.Start("/dev/ttyMK2018.missing"))
            {
                Assert.Equal(new[] { "Загрузите данные из файла" }, Connect(form));
                Assert.Equal("Обновление программы МК2018", Status(form));
                Assert.Equal(new[] { "Файл не загружен" }, Ui.Answer(Ui.Get<Button>(form, "buttonUpdateFirmware").PerformClick));
                // Esc belongs to the cancel button, so it starts no update.
                Assert.Empty(Ui.Answer(() => typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { Keys.Escape })));

                // With a file loaded, connecting gets as far as opening the port, which fails on
                // the missing path; only the last message is checked.
                Ui.Load(form, Ui.Ffd(221, 1000));
                var messages = Connect(form);
                Assert.Equal("Порт не открыт. Проверьте настройки подключения", messages.Last());
                Assert.Equal("Порт не открыт", Status(form));
            }

            using (var unit = new Unit(218))
            using (MainForm form = Connect(unit, 221, out string[] messages))
            {
                // A file of kind 221 is refused by a unit reporting 218; eror_check becomes 1 and
                // the unit's reply is still stored.
                Assert.Equal(new[] { "Версия программы не соответствует блоку вызова (Неверный ответ 4)." }, messages);
                Assert.Equal(1, form.eror_check);
                Assert.Equal(218, form.current_device_software_version);
            }
        }

        [Fact]
        public void Update_WritesFlashImageAndVersion()
        {
            using (var unit = new Unit(221))
            using (MainForm form = Connect(unit, 221, out _))
            {
                Button update = Ui.Get<Button>(form, "buttonUpdateFirmware");
                Assert.Equal(new[] { "Запись данных завершена" }, Ui.Answer(update.PerformClick));

                Assert.Equal("pages 240, version 7, kod_number 11, kod0 22, kod1 33", unit.ReadLine());
                byte[] image = File.ReadAllBytes(unit.Image);
                Assert.Equal(Enumerable.Range(0, 1000).Select(Ui.Payload), image.Take(1000));
                // Flash past the 1000 payload bytes arrives as 255.
                Assert.All(image.Skip(1000), b => Assert.Equal(255, b));
                // The port is closed after the update, so a second one needs a new connect.
                Assert.Equal(new[] { "Порт не открыт. Проверьте настройки подключения" }, Ui.Answer(update.PerformClick));
            }
        }

        [Fact]
        public void Update_StoppedByCancel()
        {
            using (var unit = new Unit(221))
            using (MainForm form = Connect(unit, 221, out _))
            {
                Button update = Ui.Get<Button>(form, "buttonUpdateFirmware");
                Button cancel = Ui.Get<Button>(form, "button1");
                using (var timer = new Timer { Interval = 500 })
                {
                    // Clicks cancel once the update has made it visible, checking every half
                    // second.
                    timer.Tick += (s, e) => { if (cancel.Visible) cancel.PerformClick(); };
                    timer.Start();
                    Assert.Equal(new[] { "Передача данных прервана" }, Ui.Answer(update.PerformClick));
                }

                string line = unit.ReadLine();
                Assert.EndsWith(", no version byte", line);
                Assert.InRange(int.Parse(line.Split(' ')[1].TrimEnd(',')), 1, 239);
            }
        }
    }
}
