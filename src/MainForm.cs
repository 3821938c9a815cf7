/*
 * Loads a firmware image from a .ffd file and writes it over a serial port to a microcontroller
 * bootloader, page by page. The constructor reads the port name and baud rate from Options.cfg,
 * and the settings dialog rewrites that file. A file must be loaded before connecting, which opens
 * the port and runs a chain of one-byte request and reply checks. The update button then streams
 * 240 pages and closes the port. Every wait for a reply goes through WaitDataFromMK.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace Rebut_MK2018_v1
{
    public partial class MainForm : Form
    {
        /* ATmega64A - max 61440 байт Flash памяти*/
        public enum AVR_MODEL { AVR_ATMEGA64A = 61440 };

        /* ATmega64A - Страница имеет размер 128 слов */
        public enum AVR_MODEL_PAGE_SIZE { AVR_PAGE_SIZE_ATMEGA64A = 256};
        
        
        /* Объявление COM_Port и связанных объектов */
        
        SerialPort serial_port;

        /// <summary>
        /// Holds the port name and baud rate in the same order as the two lines of Options.cfg;
        /// each connect applies these values to the port.
        /// </summary>
        public struct COM_Port_Settings
        {
            public string port_name;
            public int port_baudrate;
        }

        COM_Port_Settings port_settings;


        /// <summary>
        /// Set only by timer1_Tick; WaitDataFromMK clears it and polls it to learn that its time
        /// limit has passed.
        /// </summary>
        public bool FlagTimer;
        
        /// <summary>
        /// Replies from the three handshake checks; each check zeroes its own field before asking,
        /// so a failed request leaves 0 rather than an older answer.
        /// </summary>
        public byte current_device_type;
        public byte current_bootloader_version;
        public byte current_device_software_version;
        /// <summary>
        /// Image copied from the loaded file, sim bytes long; bytes past sim keep values from
        /// earlier loads, but never reach the device, because UpdateFirmware copies only sim bytes
        /// over a 0xFF fill.
        /// </summary>
        public byte[] DataFlash = new byte[(int)AVR_MODEL.AVR_ATMEGA64A];
        /// <summary>
        /// Image length from the file's first two bytes, low byte first; 0 makes UpdateFirmware
        /// refuse to start.
        /// </summary>
        public int sim = 0;
        /// <summary>
        /// kod_number, kod0 and kod1 come from file offsets 61443, 61445 and 61446 and are appended
        /// to every page sent.
        /// </summary>
        public byte kod_number = 0;
        public byte kod0 = 0;
        public byte kod1 = 0;

        public  byte software_version = 0;
        /// <summary>
        /// File offset 61442 once it passes the marker check; connecting requires it to be nonzero,
        /// and the device's software reply must equal it.
        /// </summary>
        public byte tip_soft = 0;

        /// <summary>
        /// Cleared by the connect handler; each Check_ method sets it to 1 on failure, so the chain
        /// stops at the first failed step.
        /// </summary>
        public byte eror_check = 0;

        /// <summary>
        /// Set to 1 by the Cancel button; UpdateFirmware resets it before the page loop and reads
        /// it after each acknowledged page.
        /// </summary>
        public int out_trans = 0;

        public MainForm()
        {
            InitializeComponent();

            toolStripStatusLabelMK.Text = "Обновление программы МК2018";

            /* Установка/Инициализация COM порта (читает файл cfg для определения настроек) */
            current_device_type = 0;
            current_bootloader_version = 0;
            current_device_software_version = 0;

            port_settings = new COM_Port_Settings();

            StreamReader Read_Setup_File =
                new StreamReader(Application.StartupPath + @"\" + @"Options.cfg");

            port_settings.port_name = Read_Setup_File.ReadLine();
            // A missing Options.cfg or a non-numeric baud line throws here, outside any try; a
            // missing baud line reads as null, which Convert.ToInt32 turns into 0, and
            // COM_Port_Init then reports the rejected value in a message box.
            port_settings.port_baudrate = Convert.ToInt32(Read_Setup_File.ReadLine());

            Read_Setup_File.Close();
            button1.Visible = false;
            COM_Port_Init();
        }
        private void butLoadData_Click(object sender, EventArgs e)
        {
            LoadDataFromFile();
        }
        
        /// <summary>
        /// The new SerialPort is assigned before any setting that can throw, so serial_port is
        /// never null afterwards, even when a bad port name or baud rate is reported; both are
        /// assigned again on every connect.
        /// </summary>
        public void COM_Port_Init()
        {
            try
            {
           
                serial_port = new SerialPort();

                // пользовательский файл настроек 
                serial_port.DataBits = 8;
                serial_port.StopBits = StopBits.One;
                // Every read in this form follows a wait that has already seen the bytes arrive,
                // so this limit only matters if that count changes.
                serial_port.ReadTimeout = 500;
                serial_port.Parity = Parity.None;

                serial_port.PortName = port_settings.port_name;
                serial_port.BaudRate = port_settings.port_baudrate;
            }

            catch (Exception exep)
            {
                MessageBox.Show(exep.Message, "Ошибка");
            }

        }

        private void aboutToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            About form_about = new About();
            form_about.ShowDialog();

        }

        private void settingMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsMenu form_settings = new SettingsMenu();
            // установка текстовый полей в диалоговом окне

            form_settings.Port_Setup = port_settings.port_name;
            form_settings.BaudRate_Setup = port_settings.port_baudrate.ToString();

            DialogResult result = form_settings.ShowDialog();

            if (result == DialogResult.Yes)
            {

                // The new settings are saved and kept in port_settings but reach the port only at
                // the next connect, which reassigns PortName and BaudRate. A baud rate that is not
                // a number throws here, before anything is saved or kept.
                port_settings.port_baudrate = Convert.ToInt32(form_settings.BaudRate_Setup);

                // Written in the order the constructor reads, port name then baud rate, so the
                // saved values apply again at the next start.
                StreamWriter Write_Setup_File = new StreamWriter(Application.StartupPath + @"\" + @"Options.cfg");

                Write_Setup_File.WriteLine(form_settings.Port_Setup);
                Write_Setup_File.WriteLine(form_settings.BaudRate_Setup);

                Write_Setup_File.Close();

                port_settings.port_name = form_settings.Port_Setup;

            }

        }

        /// <summary>
        /// Expected .ffd layout by offset: 0–1 image length, 2 onward the image, 61442 type marker,
        /// 61443 kod_number, 61444 software version, 61445–61446 kod0 and kod1. Cancelling the
        /// dialog changes nothing.
        /// </summary>
        public void LoadDataFromFile()
        {
           
              
            // Sized to the fixed layout; a file shorter than 61443 bytes leaves the marker at 0
            // and is rejected as wrong data.
            byte[] fldat = new byte[61447];
                    

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                
                string ful = openFileDialog1.FileName;
         

                
                using (BinaryReader b = new BinaryReader(File.Open(ful, FileMode.Open, FileAccess.Read)))
                {
                    int sim1 = 0;
                    
                    while (b.BaseStream.Position != b.BaseStream.Length)
                    {
                        
                        fldat[sim1] = b.ReadByte();
                        sim1++;
                        
                    }
                    
                    b.Close();
                   
                    
                    // Only these two markers are accepted; per the messages, 221 marks a unit with
                    // an LED screen and 218 one with an LCD.
                    if (fldat[61442] == 221 || fldat[61442] == 218)
                    {
                        tip_soft = fldat[61442];
                        // Example: bytes 0x00 and 0x10 give sim = (0x10 << 8) + 0x00 = 4096, so
                        // offsets 2 to 4097 become the image.
                        sim = fldat[1];
                        sim <<= 8;
                        sim += fldat[0];
                        if (tip_soft == 221) MessageBox.Show("Загружен файл для блока с светодиодным экраном");
                        if (tip_soft == 218) MessageBox.Show("Загружен файл для блока с ЖК экраном");
                    }
                    else
                    {
                        MessageBox.Show("Не верные данные");
                        sim = 0;
                        return;
                    }
                }
                // The image must fit the 61440-byte flash; a longer length resets sim to 0, which
                // blocks UpdateFirmware.
                if (sim > 61439)
                {
                    MessageBox.Show("Не верные данные");
                    sim = 0;
                }
                else
                {
                    label1.Visible = true;
                    NameFile.Text = ful;
                    // Caps the auto-sized label at 300 by 30 pixels, so a long path wraps inside
                    // that box.
                    NameFile.MaximumSize = new System.Drawing.Size(300, 30);
                    kod_number = fldat[61443];
                    software_version = fldat[61444];
                    kod0 = fldat[61445];
                    kod1 = fldat[61446];


                    label2.Visible = true;
                    label2.Text = "Версия ПО: " + software_version.ToString();

                    // With sim at most 61439, the highest index read, sim + 1, stays inside the
                    // 61447-byte buffer.
                    for (int i = 0; i < sim; i++) DataFlash[i] = fldat[i + 2];
                    
                  
                }
            }  

        }


        /// <summary>
        /// Refuses to run before a file is loaded. Reopens the port, then sends 21 and expects 81
        /// within 100 ms, then checks device type, bootloader version and software type in that
        /// order. Failures are shown in message boxes and leave the port open.
        /// </summary>
        private void connectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            byte[] input_byte_arr = new byte[1];    // входной массив
            
            if (tip_soft == 0)
            {
                MessageBox.Show("Загрузите данные из файла","Ошибка");
            }
            else
            {
                try
                {
                    // Closing first lets each connect apply the current port_settings, including
                    // changes from the settings dialog, since PortName cannot be changed on an
                    // open port.
                    serial_port.Close();
                    Thread.Sleep(500);
                    serial_port.PortName = port_settings.port_name;
                    serial_port.BaudRate = port_settings.port_baudrate;

                    if (serial_port.IsOpen == false)    // Если порт закрыт 
                    {
                        serial_port.Open();             // то открыть 
                    }
                    else                                // Если порт открыт
                    {
                        serial_port.Close();            // то сначала закрыть и 
                        Thread.Sleep(500);
                        serial_port.PortName = port_settings.port_name;
                        serial_port.BaudRate = port_settings.port_baudrate;
                        serial_port.Open();             // потом открыть с новыми настройками
                    }

                }
                catch (Exception exep)
                {
                    MessageBox.Show(exep.Message, "Ошибка");
                }

                if (serial_port.IsOpen == false)
                {
                    MessageBox.Show("Порт не открыт. Проверьте настройки подключения", "Ошибка");
                    toolStripStatusLabelMK.Text = "Порт не открыт";
                    
                }
                else
                {
                    // Empties both driver buffers so that the single byte counted by
                    // WaitDataFromMK answers this request.
                    serial_port.DiscardInBuffer();
                    serial_port.DiscardOutBuffer();

                    input_byte_arr[0] = 21;
                    serial_port.Write(input_byte_arr, 0, 1);
                    
                    if (WaitDataFromMK(1, 100) == false)	// Если данные от блока управления не пришли
                    {
                        MessageBox.Show("Не удалось установить связь c блоком вызова. Проверьте настройки подключения", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        toolStripStatusLabelMK.Text = "Ошибка";
                        
                    }
                    else
                    {
                        serial_port.Read(input_byte_arr, 0, 1); // Читать данные из COM порта

                        if (input_byte_arr[0] != 81)
                        {
                            MessageBox.Show("Не удалось установить связь c блоком вызова (Неверный ответ 1). Проверьте настройки подключения", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            eror_check = 0;
                            Check_Type_Device();
                            if (eror_check == 1) return; 
                            Check_Bootloader_Version();
                            if (eror_check == 1) return;
                            
                            Check_Device_Software_Version();
                            if (eror_check == 1) return;
                            toolStripStatusLabelMK.Text = "Подключено устройство: " ;
                            MessageBox.Show("Подключено устройство", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Sends 195 and accepts only the reply 18; a closed port, a timeout or any other reply
        /// shows a message and sets eror_check. current_device_type keeps whatever byte came back.
        /// </summary>
        public void Check_Type_Device()
        {
            byte[] input_byte_arr = new byte[1];    // входной массив
            
            if (serial_port.IsOpen == false)
            {
                MessageBox.Show("Порт не открыт. Проверьте настройки подключения", "Ошибка");
                toolStripStatusLabelMK.Text = "Порт не открыт";
                eror_check = 1;
            }
            else
            {
                serial_port.DiscardInBuffer();
                serial_port.DiscardOutBuffer();

                current_device_type = 0;

                input_byte_arr[0] = 195;
                serial_port.Write(input_byte_arr, 0, 1);
                
                if (WaitDataFromMK(1, 100) == false) // Если данные от блока управления не пришли
                {
                    MessageBox.Show("Не удалось установить связь c блоком вызова. Проверьте настройки подключения.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabelMK.Text = "Ошибка";
                    eror_check = 1;
                }
                else
                {
                    serial_port.Read(input_byte_arr, 0, 1); // Читать данные из COM порта
                    current_device_type = input_byte_arr[0];
                    
                    if (input_byte_arr[0] != 18)
                    {
                        MessageBox.Show("Ошибка определения устройства. (Неверный ответ 2).", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        eror_check = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Sends 165 and accepts only 16, with the same failure handling as Check_Type_Device.
        /// </summary>
        public void Check_Bootloader_Version()
        {
            byte[] input_byte_arr = new byte[1];    // входной массив
           
            if (serial_port.IsOpen == false)
            {
                MessageBox.Show("Порт не открыт. Проверьте настройки подключения", "Ошибка");
                toolStripStatusLabelMK.Text = "Порт не открыт";
                eror_check = 1;
            }
            else
            {
                serial_port.DiscardInBuffer();
                serial_port.DiscardOutBuffer();

                current_bootloader_version = 0;

                input_byte_arr[0] = 165;
                serial_port.Write(input_byte_arr, 0, 1);
                
                
                if (WaitDataFromMK(1, 100) == false) // Если данные от блока управления не пришли
                {
                    MessageBox.Show("Не удалось установить связь c блоком вызова. Проверьте настройки подключения", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabelMK.Text = "Ошибка";
                    eror_check = 1;
                }
                else
                {
                    serial_port.Read(input_byte_arr, 0, 1); // Читать данные из COM порта
                    current_bootloader_version = input_byte_arr[0];
                    
                    if (input_byte_arr[0] != 16)
                    {
                        MessageBox.Show("Не верная версия загрузчика. (Неверный ответ 3).", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        eror_check = 1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Sends 68 and requires the reply to equal tip_soft, so a device that reports the other
        /// screen type than the loaded file is refused.
        /// </summary>
        public void Check_Device_Software_Version()
        {
            byte[] input_byte_arr = new byte[1];    // входной массив
            
            if (serial_port.IsOpen == false)
            {
                MessageBox.Show("Порт не открыт. Проверьте настройки подключения", "Ошибка");
                toolStripStatusLabelMK.Text = "Порт не открыт";
                eror_check = 1;
            }
            else
            {
                serial_port.DiscardInBuffer();
                serial_port.DiscardOutBuffer();

                current_device_software_version = 0;

                input_byte_arr[0] = 68;
                serial_port.Write(input_byte_arr, 0, 1);
                
                
                if (WaitDataFromMK(1, 100) == false) // Если данные от блока управления не пришли
                {
                    MessageBox.Show("Не удалось установить связь c блоком вызова. Проверьте настройки подключения", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    toolStripStatusLabelMK.Text = "Ошибка";
                    eror_check = 1;
                }
                else
                {
                    serial_port.Read(input_byte_arr, 0, 1); // Читать данные из COM порта
                    current_device_software_version = input_byte_arr[0];
                  
                    if (input_byte_arr[0] != tip_soft)
                    {
                        MessageBox.Show("Версия программы не соответствует блоку вызова (Неверный ответ 4).", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        eror_check = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true once exactly _data bytes are waiting, and false after timer1 fires at
        /// time_ms. timer1 ticks only through the message loop, so Application.DoEvents is what
        /// lets the timeout, and clicks such as Cancel, run at all. If more than _data bytes arrive
        /// between two checks, the count never matches and the wait ends false.
        /// </summary>
        public bool WaitDataFromMK(int _data, int time_ms)
        {
            timer1.Interval = time_ms;
            timer1.Enabled = true;
            FlagTimer = false;
            while (!FlagTimer)
            {
                Application.DoEvents();
                if (_data == serial_port.BytesToRead)
                {
                    timer1.Enabled = false;
                    return true;
                }
            }
            timer1.Enabled = false;
            return false;
        }
        


        /// <summary>
        /// The port is always closed afterwards, so another update needs a new connect.
        /// </summary>
        private void buttonUpdateFirmware_Click(object sender, EventArgs e)
        {
            UpdateFirmware();
            progressBarUpdateFirmware.Visible = false;
            toolStripStatusLabelMK.Text = "Обновление программы МК2018";
            

            Close_COM_Port();

        }

        /// <summary>
        /// Folds one byte into an 8-bit CRC, lowest bit first. The feedback bit is bit 0 of CRC ^
        /// data; when it is 1, the XOR with 0x18, the shift and the added 0x80 together give (CRC
        /// &gt;&gt; 1) ^ 0x8C, the reflected x^8+x^5+x^4+1; otherwise the CRC is only shifted.
        /// Example: CountCRC(0, 0x01) steps through 0x8C, 0x46, 0x23, 0x9D, 0xC2, 0x61, 0xBC and
        /// returns 0x5E.
        /// </summary>
        private byte CountCRC(byte CRC_Value, byte Data_Value)
        {
            byte i, _dat;
            byte b_inp = 0;
            byte b = 0;
            for (i = 0; i < 8; i++)
            {
                _dat = Convert.ToByte(CRC_Value ^ Data_Value);
                b_inp = 0;
                if ((_dat & 0x01) != 0) b_inp = 0x80;
                _dat += b;

                if (b_inp != 0) { CRC_Value ^= 0x18; }
                b = 0;
                if ((CRC_Value & 0x01) != 0) b = 0x80;
                CRC_Value >>= 1;
                CRC_Value += b_inp;
                Data_Value >>= 1;
            }
            return CRC_Value;
        }
        /// <summary>
        /// Needs a loaded file and the port left open by connect. Sends 21 and expects 81, then
        /// sends 153 and waits for 8 bytes, then sends the start address with its CRC. For each
        /// page it waits for 85, sends 260 bytes, expects 48 and answers 119; after the last page
        /// it sends software_version.
        /// </summary>
        private void UpdateFirmware()
        {
            byte[] input_byte_arr = new byte[1];    // входной массив
            byte[] out_buf = new byte[3];
            byte[] write_data_array = new byte[260];
            byte[] input_data = new byte[9];
            int pos_flash = 0;
            byte crc;
            byte[] dat_flash = new byte[(int)AVR_MODEL.AVR_ATMEGA64A];



            if (sim == 0) { MessageBox.Show("Файл не загружен"); return; }
            // Pads the image to the full 61440 bytes with 0xFF, so all 240 pages are sent; sim =
            // 4096 gives 16 pages of data and 224 pages of 0xFF.
            for (int i = 0; i < (int)AVR_MODEL.AVR_ATMEGA64A; i++) dat_flash[i] = 255;
            for (int j = 0; j < sim; j++) dat_flash[j] = DataFlash[j];
            


            if (serial_port.IsOpen == false)
            {
                MessageBox.Show("Порт не открыт. Проверьте настройки подключения");
                return;
            }

            serial_port.DiscardInBuffer();
            serial_port.DiscardOutBuffer();

            input_byte_arr[0] = 21;
            serial_port.Write(input_byte_arr, 0, 1);

            if (WaitDataFromMK(1, 500) == false)	//Если данные от блока вызова не пришли
            {
                MessageBox.Show("Истек интервал ожидания данных от блока вызова ЭХО");
                return;
            }


            serial_port.Read(input_byte_arr, 0, 1); // Читать данные из COM порта

            // Проверка связи с программатором 
            if (input_byte_arr[0] != 81)
            {
                MessageBox.Show("Нет связи с программатором");
            }

            else
            {
                input_byte_arr[0] = 153;
                serial_port.Write(input_byte_arr, 0, 1);  // Просим продолжать 

                progressBarUpdateFirmware.Value = 0;
                progressBarUpdateFirmware.Visible = true;

                if (WaitDataFromMK(8, 500) == false)	// Если данные от блока управления не пришли
                {
                    MessageBox.Show("Истек интервал ожидания данных от блока вызова");
                }
                else
                {

                    // Reading the 8 bytes empties the buffer, so the exact one-byte counts that
                    // follow start from zero.
                    serial_port.Read(input_data, 0, 8); // Читаем данные 

                    // pos_flash is still 0 here, and CountCRC(CountCRC(0, 0), 0) is 0, so this
                    // header is always 00 00 00.
                    out_buf[0] = Convert.ToByte(pos_flash & 0xFF);
                    out_buf[1] = Convert.ToByte((pos_flash >> 8) & 0xFF);

                    crc = 0x00;
                    crc = CountCRC(crc, out_buf[0]);
                    crc = CountCRC(crc, out_buf[1]);

                    out_buf[2] = crc;						//Добавляем к адресу CRC
                                                            //отправляем адрес со старшим и младшим байтом + контрольная сумма

                    serial_port.Write(out_buf, 0, 3);
                    toolStripStatusLabelMK.Text = "Идет обновление программы блока вызова";
                    out_trans = 0;
                    button1.Visible = true;
                    // 61440 / 256 = 240 passes with i1 = 0, 256, …, 61184; pos_flash advances with
                    // i1, so page data and CRC address stay equal.
                    for (int i1 = pos_flash; i1 < (int)AVR_MODEL.AVR_ATMEGA64A; i1 += (int)AVR_MODEL_PAGE_SIZE.AVR_PAGE_SIZE_ATMEGA64A)
                    {
                        Application.DoEvents();
                        // The ready byte may already be waiting; the wait runs only when the
                        // buffer does not hold exactly one byte.
                        if (serial_port.BytesToRead != 1)
                        {
                            if (WaitDataFromMK(1, 500) == false)	//Если данные от блока вызова не пришли
                            {
                                MessageBox.Show("Истек интервал ожидания данных от блока вызова (1)");
                                return;
                            };
                        }
                        serial_port.Read(input_byte_arr, 0, 1); // Читаем подтверждение 

                        if (input_byte_arr[0] == 85)
                        {
                            // Packet: bytes 0–255 page data, 256–258 kod_number, kod0, kod1, 259
                            // CRC. The CRC covers the page address, low byte then high byte, and
                            // then bytes 0–258, though the address itself is not sent.
                            for (int j2 = 0; j2 < (int)AVR_MODEL_PAGE_SIZE.AVR_PAGE_SIZE_ATMEGA64A; j2++) write_data_array[j2] = dat_flash[pos_flash + j2];
                            write_data_array[256] = kod_number;
                            write_data_array[257] = kod0;
                            write_data_array[258] = kod1;

                            crc = 0x00;
                            crc = CountCRC(crc, Convert.ToByte(i1 & 0xFF));
                            crc = CountCRC(crc, Convert.ToByte((i1 >> 8) & 0xFF));
                            for (int j3 = 0; j3 < 259; j3++) crc = CountCRC(crc, write_data_array[j3]);
                            write_data_array[259] = crc;

                            Thread.Sleep(50);
                            serial_port.Write(write_data_array, 0, 260);
                            

                            while (serial_port.BytesToWrite != 0) { };        //жду окончания передачи массива на порт

                            // Runs after BytesToWrite has reached 0, so the 500 ms limit counts
                            // from the end of the transmission.
                            if (WaitDataFromMK(1, 500) == false)	//Если данные от блока вызова не пришли
                            {
                                MessageBox.Show("Истек интервал ожидания данных от блока вызова (2)");
                                return;
                            };
                            serial_port.Read(input_byte_arr, 0, 1); // Читаем подтверждение 

                            if (input_byte_arr[0] != 48)
                            {
                                MessageBox.Show("Ошибка записи (контрольная проверка)");
                                return;
                            }

                            input_byte_arr[0] = 119;
                            serial_port.Write(input_byte_arr, 0, 1);  // Просим продолжать 
                    
                            // i1 = 30720 gives 3072000 / 61184 = 50; the last page, 61184, gives
                            // exactly 100, the ProgressBar's default maximum.
                            progressBarUpdateFirmware.Value = (i1 * 100) / ((int)AVR_MODEL.AVR_ATMEGA64A - (int)AVR_MODEL_PAGE_SIZE.AVR_PAGE_SIZE_ATMEGA64A);

                            pos_flash += (int)AVR_MODEL_PAGE_SIZE.AVR_PAGE_SIZE_ATMEGA64A;
                        }
                        else
                            if (input_byte_arr[0] == 96)
                            {
                                MessageBox.Show("Ошибка записи");
                                return;
                            }
                            else
                            {
                                MessageBox.Show("Нет связи с блоком вызова");
                                return;
                            }
                        // Cancel is read only here, after a page has been acknowledged, so a click
                        // during a page lets that page finish first.
                        if (out_trans == 1)
                        {
                            MessageBox.Show("Передача данных прервана", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            button1.Visible = false;
                            return;
                        }
                    }
                    Thread.Sleep(200);
                    // Sent after all 240 pages, with no reply awaited.
                    input_byte_arr[0] = software_version;
                    serial_port.Write(input_byte_arr, 0, 1);
                    button1.Visible = false;
                    MessageBox.Show("Запись данных завершена");

                }
            }
         }


        /// <summary>
        /// Runs from the Application.DoEvents calls inside UpdateFirmware, which is how it can be
        /// clicked while the update loop holds the UI thread.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            out_trans = 1;
        }

        /// <summary>
        /// Disabling the timer here makes it fire only once per wait.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            FlagTimer = true;
            timer1.Enabled = false;
        }

        /// <summary>
        /// Does nothing on a closed port, so both the update button and FormClosing can call it.
        /// </summary>
        public void Close_COM_Port()
        {
            if (serial_port.IsOpen == true)
            {
                try
                {
                    serial_port.Close();
                }

                catch (Exception exep)
                {
                    MessageBox.Show(exep.Message, "Ошибка");
                }

            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Close_COM_Port();
        }

    }
}
