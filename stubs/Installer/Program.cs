// Stand-in for the installers that IXTADOR Control Center downloads and starts: the Arduino drivers' dpinst,
// the USBD480 and VOCORE driver setups, the STM32 DFU driver batch file and SimHub's setup. The stand-in server
// puts this one program into its zips under each installer's name; Mono runs it whatever the name.
// It records in installer-runs.log, beside itself, that it ran and with which arguments. Run as SimHub's setup,
// it also leaves what SimHub's install leaves for the Control Center: the InstallDirectory value under
// HKEY_CURRENT_USER\SOFTWARE\SimHub and, in that folder, DashTemplates and the PluginsData settings files.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace Installer
{
    static class Program
    {
        static void Main(string[] args)
        {
            var self = Assembly.GetEntryAssembly().Location;
            var name = Path.GetFileName(self);
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "installer-runs.log"), name + " " + string.Join(" ", args) + Environment.NewLine);

            if (!name.StartsWith("SimHubSetup", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            var installDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SimHub");
            var commonDirectory = Path.Combine(installDirectory, "PluginsData", "Common");
            Directory.CreateDirectory(Path.Combine(installDirectory, "DashTemplates"));
            Directory.CreateDirectory(commonDirectory);
            File.WriteAllText(Path.Combine(commonDirectory, "ArduinoRGBLedsSettings.json"), "{\"Profiles\":[],\"LastGameProfiles\":{}}");
            File.WriteAllText(Path.Combine(installDirectory, "PluginsData", "PluginsActivation.json"), "[]");

            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\SimHub"))
            {
                key.SetValue("InstallDirectory", installDirectory);
            }
        }
    }
}
