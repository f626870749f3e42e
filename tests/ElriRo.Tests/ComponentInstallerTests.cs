using System;
using System.IO;
using System.Linq;
using ElriRo.Core;
using ElriRo.Installer;
using ElriRo.Util;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Xunit;
using static ElriRo.Tests.TestHelpers;

namespace ElriRo.Tests
{
    public class ComponentInstallerTests
    {
        private const String Identifier = @"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3";
        private const String MachineIdentifier = @"SYSTEM\ControlSet001\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3";

        [Fact]
        public void DriversRunTheirInstallersWithTheirArguments()
        {
            var installer = NewInstaller(IxtadorComponentType.VocoreDrivers | IxtadorComponentType.DfuDrivers);

            Assert.True(Run(installer));
            Assert.Equal("VOCOREScreenSetup.exe /SP- /VERYSILENT /RESTARTAPPLICATIONS /NOCANCEL /NORESTART", Installed("vocore"));
            Assert.Equal("STM32Bootloader.bat", Installed("dfu"));
        }

        [Fact]
        public void SimHubInstallsFromTheLatestRelease()
        {
            var installer = NewInstaller(IxtadorComponentType.SimHub);

            Assert.True(Run(installer));
            Assert.Equal("SimHubSetup_9.1.0.exe /SP /VERYSILENT /RESTARTAPPLICATIONS /NOCANCEL /NORESTART", Installed("simhub"));
            Assert.Equal(SimHub, IxtadorComponentInstaller.GetSimHubInstallLocation());
        }

        [Fact]
        public void SimHubInstallsFromTheFallbackWhenGithubHoldsNoRelease()
        {
            var releases = Path.Combine(Content, "releases");
            Directory.Move(releases, releases + ".off");
            try
            {
                var installer = NewInstaller(IxtadorComponentType.SimHub);

                Assert.True(Run(installer));
                Assert.StartsWith("SimHubSetup_8.2.0.exe ", Installed("simhub"));
            }
            finally
            {
                Directory.Move(releases + ".off", releases);
            }
        }

        [Fact]
        public void SimHubAlreadyInstalledIsSatisfiedWithoutDownload()
        {
            var installer = NewInstaller(IxtadorComponentType.SimHub);
            RegistryHelper.SetValue(RegistryHive.CurrentUser, @"SOFTWARE\SimHub", "InstallDirectory", SimHub, RegistryValueKind.String);

            Assert.True(Run(installer));
            Assert.False(File.Exists(Path.Combine(Components, "simhub.zip")));
        }

        [Fact]
        public void DashesAreCopiedIntoSimHubDashTemplates()
        {
            var installer = NewInstaller(IxtadorComponentType.SimHub | IxtadorComponentType.FpeDash | IxtadorComponentType.GtMaxDash);

            Run(installer);

            var templates = Path.Combine(SimHub, "DashTemplates");
            Assert.True(installer.InstallState[IxtadorComponentType.FpeDash]);
            Assert.True(File.Exists(Path.Combine(templates, "Talneria Sim Industries FPE", "Talneria Sim Industries FPE.djson")));
            Assert.True(File.Exists(Path.Combine(templates, "Placeholder.ttf")));
            // The GT MAX32 dash's fonts are registered through gdi32, which only Windows has.
            Assert.True(File.Exists(Path.Combine(templates, "IXTADOR GT-MAX32", "IXTADOR GT-MAX32.djson")));
        }

        [Fact]
        public void LedProfilesAndPluginAreAddedOnceAcrossRuns()
        {
            const String fpeProfile = "7c373d69-7915-4971-9be2-08446c831b10", gtmProfile = "fc05d22b-e0d2-448e-8286-99a20adfe95e";
            var components = IxtadorComponentType.FpeLedProfile | IxtadorComponentType.GtMaxLedsProfile | IxtadorComponentType.IRacingAdditionalProperties;

            Assert.True(Run(NewInstaller(IxtadorComponentType.SimHub | components)));
            new IxtadorApplicationContext(new ProductSelection());
            IxtadorApplicationContext.Installer.Components = components;
            Assert.True(Run(IxtadorApplicationContext.Installer));

            var leds = JObject.Parse(File.ReadAllText(Path.Combine(SimHub, "PluginsData", "Common", "ArduinoRGBLedsSettings.json")));
            Assert.Equal(new[] { fpeProfile, gtmProfile }, leds["Profiles"].Select(p => (String)p["ProfileId"]));
            Assert.Equal(gtmProfile, (String)leds["LastUsedProfile"]);
            Assert.Equal(gtmProfile, (String)leds["LastGameProfiles"]["iracing"]);

            var activations = JArray.Parse(File.ReadAllText(Path.Combine(SimHub, "PluginsData", "PluginsActivation.json")));
            Assert.Equal("iRacing Extra Properties", (String)activations.Single()["Name"]);
            Assert.True(File.Exists(Path.Combine(SimHub, "IxtadorIRacingExtraProperties.dll")));
        }

        [Fact]
        public void IdentifierCorrectionRenamesTheOldIdentifiers()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Identifier, false);
            Registry.LocalMachine.DeleteSubKeyTree(MachineIdentifier, false);
            Assert.True(Run(NewInstaller(IxtadorComponentType.IdentifierCorrection)));

            RegistryHelper.SetValue(RegistryHive.CurrentUser, Identifier, "OEMName", "GC Wheel", RegistryValueKind.String);
            RegistryHelper.SetValue(RegistryHive.LocalMachine, MachineIdentifier, "OEMName", "GC Wheel", RegistryValueKind.String);
            var installer = NewInstaller(IxtadorComponentType.IdentifierCorrection);

            Assert.True(installer.OldHkcuKeyFound && installer.OldHklmKeyFound);
            Assert.True(Run(installer));
            Assert.Equal("IXTADOR Steering Wheel", RegistryHelper.GetValue(RegistryHive.CurrentUser, Identifier, "OEMName"));
            Assert.Equal("IXTADOR Steering Wheel", RegistryHelper.GetValue(RegistryHive.LocalMachine, MachineIdentifier, "OEMName"));
        }

        [Fact]
        public void UnknownDownloadFailsItsComponentAndRunGoesOn()
        {
            var vocore = Path.Combine(Content, "downloads", "vocore-drivers");
            Directory.Move(vocore, vocore + ".off");
            try
            {
                var installer = NewInstaller(IxtadorComponentType.VocoreDrivers | IxtadorComponentType.DfuDrivers);

                Assert.False(Run(installer));
                Assert.False(installer.InstallState[IxtadorComponentType.VocoreDrivers]);
                Assert.True(installer.InstallState[IxtadorComponentType.DfuDrivers]);
            }
            finally
            {
                Directory.Move(vocore + ".off", vocore);
            }
        }

        [Fact]
        public void DashFailsWhenSimHubIsMissing()
        {
            var installer = NewInstaller(IxtadorComponentType.FpeDash);
            var answer = Answer("Formula Pro Elite Dash Install", "OK");

            Assert.False(Run(installer));
            answer.Wait();
            Assert.False(installer.InstallState[IxtadorComponentType.FpeDash]);
        }
    }
}
