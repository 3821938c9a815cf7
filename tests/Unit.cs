using System;
using System.Diagnostics;
using System.IO;

namespace Rebut_MK2018_v1.Tests
{
    /// <summary>
    /// The MK2018 unit's stand-in on its own virtual serial line: socat joins Port, for the
    /// program, to the stand-in's end. Both processes are ended by their ids.
    /// </summary>
    sealed class Unit : IDisposable
    {
        public readonly string Port = Path.Combine(Path.GetTempPath(), "ttyMK2018." + Guid.NewGuid());
        public readonly string Image = Path.GetTempFileName();
        readonly Process socat;
        readonly Process unit;

        public Unit(byte kind)
        {
            socat = Process.Start("socat", $"pty,raw,echo=0,link={Port} pty,raw,echo=0,link={Port}.unit");
            while (!File.Exists(Port + ".unit")) System.Threading.Thread.Sleep(50);
            unit = Process.Start(new ProcessStartInfo("mono", $"MK2018Unit.exe {Port}.unit {kind} {Image}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            ReadLine();
        }

        /// <summary>The stand-in's next line of output.</summary>
        public string ReadLine() => unit.StandardOutput.ReadLine();

        public void Dispose()
        {
            unit.Kill();
            socat.Kill();
            File.Delete(Port);
            File.Delete(Port + ".unit");
        }
    }
}
