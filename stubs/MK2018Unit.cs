// A stand-in for the MK2018 call unit: not the unit's firmware, only its bootloader's side of the
// serial protocol that MainForm speaks, so that connect and update run without the device.
// Usage: mono MK2018Unit.exe PORT KIND IMAGE
//   KIND is the firmware kind that it reports (221 or 218). After a whole update it writes the
//   61440-byte flash image that it received to IMAGE. It stays up for the next connect.
using System;
using System.IO;
using System.IO.Ports;

namespace Rebut_MK2018_v1.Stubs
{
    static class MK2018Unit
    {
        const int FlashSize = 61440;
        const int PageSize = 256;

        static SerialPort port;

        static void Main(string[] args)
        {
            byte kind = byte.Parse(args[1]);
            port = new SerialPort(args[0], 9600);
            port.Open();
            Console.WriteLine("MK2018 stand-in on {0}, firmware kind {1}", args[0], kind);
            while (true)
            {
                switch (port.ReadByte())
                {
                    case 21: Send(81); break;
                    case 195: Send(18); break;
                    case 165: Send(16); break;
                    case 68: Send(kind); break;
                    case 153:
                        port.ReadTimeout = 2000;
                        Update(args[2]);
                        port.ReadTimeout = SerialPort.InfiniteTimeout;
                        break;
                }
            }
        }

        static void Update(string image)
        {
            var flash = new byte[FlashSize];
            int pages = 0;
            try
            {
                // The program reads these 8 bytes and does not look at them.
                port.Write(new byte[8], 0, 8);
                byte[] start = Receive(3);
                if (Crc(Crc(0, start[0]), start[1]) != start[2]) return;
                int address = start[0] | start[1] << 8;
                byte[] page = null;
                for (; address < FlashSize; address += PageSize, pages++)
                {
                    Send(85);
                    // 256 flash bytes, kod_number, kod0, kod1 and the CRC over the address and those 259.
                    page = Receive(260);
                    byte crc = Crc(Crc(0, (byte)address), (byte)(address >> 8));
                    for (int i = 0; i < 259; i++) crc = Crc(crc, page[i]);
                    if (crc != page[259]) { Send(96); return; }
                    Array.Copy(page, 0, flash, address, PageSize);
                    Send(48);
                    if (Receive(1)[0] != 119) return;
                }
                byte version = Receive(1)[0];
                File.WriteAllBytes(image, flash);
                Console.WriteLine("pages {0}, version {1}, kod_number {2}, kod0 {3}, kod1 {4}",
                    pages, version, page[256], page[257], page[258]);
            }
            catch (TimeoutException)
            {
                Console.WriteLine("pages {0}, no version byte", pages);
            }
        }

        // CRC-8 step, least significant bit first: where the low bits of CRC and data differ,
        // XOR 0x18, shift right and bring that bit in at the top.
        static byte Crc(byte crc, byte data)
        {
            for (int i = 0; i < 8; i++, data >>= 1)
            {
                int bit = (crc ^ data) & 1;
                if (bit != 0) crc ^= 0x18;
                crc = (byte)(crc >> 1 | bit << 7);
            }
            return crc;
        }

        static void Send(byte value)
        {
            port.Write(new[] { value }, 0, 1);
        }

        static byte[] Receive(int count)
        {
            var data = new byte[count];
            for (int n = 0; n < count; ) n += port.Read(data, n, count - n);
            return data;
        }
    }
}
