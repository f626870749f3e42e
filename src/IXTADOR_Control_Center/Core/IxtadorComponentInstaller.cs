/*
 * Downloads, unpacks and installs a caller-chosen set of components, then reports a success flag
 * for each one. The caller sets the Components flags, subscribes to the progress and completion
 * events and awaits Run. Run visits each flagged component in a fixed order, records that
 * component's success field into InstallState in a finally block, and raises total progress
 * between steps. Most installers follow the same path: an optional presence check, a download into
 * the Components folder, a DotNetZip extraction on a worker thread, and then a silent installer
 * process, a copy into the directory from GetSimHubInstallLocation, or a JSON edit of a settings
 * file there. The constructor's registry scan sets the two OldHk*KeyFound flags that the
 * identifier-correction step later reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElriRo.Core.Native;
using ElriRo.Models;
using ElriRo.Network;
using ElriRo.Util;
using Ionic.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using File = System.IO.File;

namespace ElriRo.Core {
    /// <summary>
    /// Each instance supports a single Run. InstallState is filled with Dictionary.Add and never
    /// cleared, and Add throws ArgumentException for a key that is already present, so a second Run
    /// on the same instance would throw at the first flagged component's finally block.
    /// </summary>
    internal class IxtadorComponentInstaller {
        /// <summary>
        /// Absolute path to a Components folder under the user's Personal folder. Every installer
        /// derives its zip path and its extraction folder from this path.
        /// </summary>
        private readonly String _componentDirectory;
        /// <summary>
        /// Each success field starts false and becomes true only at the end of its installer's
        /// success path or its "already present" shortcut. An exception partway through therefore
        /// leaves the field false, and Run's finally block copies that value into InstallState.
        /// </summary>
        private          bool   _arduinoDriverInstallSuccess;
        private          bool   _correctOldIdentifierInstallSuccess;
        private          bool   _fpeAdditionalPropertiesInstallSuccess;
        private          bool   _fpeDashInstallSuccess;
        private          bool   _fpeLedsProfileInstallSuccess;
        private          bool   _gtmDashInstallSuccess;
        private          bool   _gtmLedsProfileInstallSuccess;
        /// <summary>
        /// Holds the installer process that was started most recently. Each driver or application
        /// step replaces it, and nothing else in the class reads it after WaitForExitAsync returns.
        /// </summary>
        private          Process _process;
        private          bool    _simHubInstallSuccess;
        private          bool    _usbd480DriverInstallSuccess;
        private          bool    _vocoreDriverInstallSuccess;
        private          bool    _dfuDriverInstallSuccess;

        /// <summary>
        /// Both flags stay false unless the constructor runs during first-time setup and finds a
        /// non-blank OEMName that differs from TargetDevice.IxtadorWheel.
        /// InstallCorrectOldIdentifier uses them to decide which hive to rewrite.
        /// </summary>
        internal bool OldHkcuKeyFound;
        internal bool OldHklmKeyFound;

        /// <summary>
        /// Sets up InstallState and the component folder before anything else, so Run and every
        /// installer can rely on both. It then records stale hardware identifiers only when the
        /// application is in first-time setup.
        /// </summary>
        public IxtadorComponentInstaller() {
            InstallState = new Dictionary<IxtadorComponentType, bool>();

            // Path.Combine joins the Personal folder with two fixed segments. CreateDirectory
            // creates any missing parents and does nothing if the folder already exists, so later
            // downloads can write into it without checking first.
            _componentDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "IXTADOR Control Center", "Components");
            Directory.CreateDirectory(_componentDirectory);

            // Outside first-time setup the scan is skipped and both flags keep their default of
            // false, so a later identifier-correction step takes its no-op path and reports
            // success.
            if (!IxtadorApplicationContext.IsFirstTimeSetup()) {
                return;
            }

            // check GC HKCU Key
            Log.Debug("Checking [\\\\HKCU\\System\\CurrentControlSet\\Control\\MediaProperties\\PrivateProperties\\Joystick\\OEM\\VID_04D8&PID_EAD3] for old IXTADOR Hardware Identifier.");
            // The `as String` cast turns a missing value, or a value of a non-string registry
            // kind, into null. The blank check below then treats null as "nothing to correct".
            var oemValueHkcu = RegistryHelper.GetValue(RegistryHive.CurrentUser, @"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3", "OEMName") as String;
            Log.Debug("OEMName Value: " + oemValueHkcu);
            // Worked cases: a null or whitespace value is not flagged; a value equal to
            // TargetDevice.IxtadorWheel is not flagged; any other non-blank text sets the flag.
            // The HKLM check below applies the same rule.
            if (!String.IsNullOrWhiteSpace(oemValueHkcu) && oemValueHkcu != TargetDevice.IxtadorWheel) {
                OldHkcuKeyFound = true;
            }
            Log.Debug($"Found old IXTADOR Hardware Identifier in HKCU: {OldHkcuKeyFound}");

            // check GC HKLM Key
            Log.Debug("Checking [\\\\HKLM\\SYSTEM\\ControlSet001\\Control\\MediaProperties\\PrivateProperties\\Joystick\\OEM\\VID_04D8&PID_EAD3] for old IXTADOR Hardware Identifier.");
            // The machine hive is read under ControlSet001 rather than CurrentControlSet.
            // InstallCorrectOldIdentifier writes back to this same path, so the read path and the
            // write path must stay identical.
            var oemValueHklm = RegistryHelper.GetValue(RegistryHive.LocalMachine, @"SYSTEM\ControlSet001\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3", "OEMName") as String;
            Log.Debug("OEMName Value: " + oemValueHklm);
            if (!String.IsNullOrWhiteSpace(oemValueHklm) && oemValueHklm != TargetDevice.IxtadorWheel) {
                OldHklmKeyFound = true;
            }
            Log.Debug($"Found old IXTADOR Hardware Identifier in HKLM: {OldHklmKeyFound}");
        }

        public String SelectedWheel { get; set; }

        /// <summary>
        /// Bit flags that select components. Run tests each flag separately with HasFlag, so any
        /// combination is allowed, and unselected components never get an InstallState entry.
        /// </summary>
        public IxtadorComponentType Components { get; set; }

        /// <summary>
        /// The arguments are, in order: current value, total, left text, right text and an
        /// indeterminate switch, matching OnCurrentProgressUpdated's parameters. The download
        /// callbacks also pass an extra data value as the right text.
        /// </summary>
        public event Action<Double, Double, String, String, Boolean> CurrentProgressUpdated;

        public event Action<Double, Double, String, String, Boolean> TotalProgressUpdated;

        /// <summary>
        /// Carries true only when every entry recorded in InstallState is true. It is raised once,
        /// at the end of Run, after both progress bars are set to complete.
        /// </summary>
        public event Action<Boolean> OperationCompleted;

        /// <summary>
        /// Keyed by component type and filled in the fixed order Run visits components. Only
        /// components whose flag was set get an entry, and each entry holds the installer's success
        /// field as it stood when that step ended.
        /// </summary>
        public readonly Dictionary<IxtadorComponentType, Boolean> InstallState;

        /// <summary>
        /// Runs the flagged components one after another, awaiting each before starting the next.
        /// Each step catches and logs its own exceptions, so a failure in one component never stops
        /// the later ones. It finishes by raising OperationCompleted.
        /// </summary>
        public async Task Run() {
            Log.Info("=========================================");
            Log.Info("==         Component Installer         ==");
            Log.Info("=========================================");

            // Shows an indeterminate total bar while nothing is counted yet. Real fractions start
            // with the first flagged component.
            OnTotalProgressUpdated(1, 1, "Initializing...", isIndeterminate: true);

            // totalComponents is the denominator of the total bar. componentIndex rises by one in
            // each finally block. For example, with three flags set the bar reports 0/3, 1/3 and
            // 2/3 before each step and is then forced to 1/1 at the end.
            var totalComponents = Components.FlagCount();
            var componentIndex  = 0;

            Log.Info($"Total components to install: {totalComponents}");
            Log.Info("Beginning Components Verification");

            #region Install Arduino Drivers

            // Every component block below has the same shape: log, report total progress, await
            // the installer, log any exception, and in the finally block record the success field
            // and advance the index. This keeps the count correct even when an installer throws.
            if (Components.HasFlag(IxtadorComponentType.ArduinoDrivers)) {
                try {
                    Log.Info("=== Beginning install of component: Arduino Drivers ===");
                    // The total bar is set before the installer starts, so it shows how many
                    // components have finished rather than including the one in progress.
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallArduinoDrivers();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.ArduinoDrivers}");
                }
                finally {
                    // The finally block records the result whether the installer returned
                    // normally, returned early or threw. A throw leaves the field at its previous
                    // value, which is false unless an earlier step of the same installer had
                    // already set it.
                    InstallState.Add(IxtadorComponentType.ArduinoDrivers, _arduinoDriverInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install Arduino Drivers

            #region Install USBD480 Drivers

            if (Components.HasFlag(IxtadorComponentType.Usbd480Drivers)) {
                try {
                    Log.Info("=== Beginning install of component: USBD480 Drivers ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallUsbd480Drivers();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.Usbd480Drivers}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.Usbd480Drivers, _usbd480DriverInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install USBD480 Drivers

            #region Install VoCore Drivers

            if (Components.HasFlag(IxtadorComponentType.VocoreDrivers)) {
                try {
                    Log.Info("=== Beginning install of component: VOCORE Drivers ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallVoCoreDrivers();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.VocoreDrivers}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.VocoreDrivers, _vocoreDriverInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install VoCore Drivers

            #region Install DFU Drivers

            if (Components.HasFlag(IxtadorComponentType.DfuDrivers)) {
                try {
                    Log.Info("=== Beginning install of component: DFU Drivers ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallDfuDrivers();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.DfuDrivers}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.DfuDrivers, _dfuDriverInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install DFU Drivers

            #region Install SimHub

            // This step runs before the dash, LED profile and plugin steps, all of which read
            // GetSimHubInstallLocation. An install performed here can therefore be found by those
            // later steps in the same Run.
            if (Components.HasFlag(IxtadorComponentType.SimHub)) {
                try {
                    Log.Info("=== Beginning install of component: SimHub ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallSimHub();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.SimHub}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.SimHub, _simHubInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install SimHub

            #region Install Formula Pro Elite Dash

            if (Components.HasFlag(IxtadorComponentType.FpeDash)) {
                try {
                    Log.Info("=== Beginning install of component: Formula Pro Elite Dash ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallFpeDash();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.FpeDash}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.FpeDash, _fpeDashInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install Formula Pro Elite Dash

            #region Install Formula Pro Elite LED Profile

            if (Components.HasFlag(IxtadorComponentType.FpeLedProfile)) {
                try {
                    Log.Info("=== Beginning install of component: Formula Pro Elite LED Profile ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallFpeLedProfile();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.FpeLedProfile}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.FpeLedProfile, _fpeLedsProfileInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install Formula Pro Elite LED Profile

            #region Install GT MAX32 Dash

            if (Components.HasFlag(IxtadorComponentType.GtMaxDash)) {
                try {
                    Log.Info("=== Beginning install of component: GT MAX32 Dash ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallGtMaxDash();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.GtMaxDash}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.GtMaxDash, _gtmDashInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install GT MAX32 Dash

            #region Install GT MAX32 LEDs Profile

            if (Components.HasFlag(IxtadorComponentType.GtMaxLedsProfile)) {
                try {
                    Log.Info("=== Beginning install of component: GT MAX32 LED Profile ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallGtMaxLedProfile();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.GtMaxLedsProfile}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.GtMaxLedsProfile, _gtmLedsProfileInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install GT MAX32 LEDs Profile

            #region Install iRacing Additional Properties Plugin For SimHub

            if (Components.HasFlag(IxtadorComponentType.IRacingAdditionalProperties)) {
                try {
                    Log.Info("=== Beginning install of component: IXTADOR iRacing Additional Properties Plugin for SimHub ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallFpeAdditionalProperties();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.IRacingAdditionalProperties}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.IRacingAdditionalProperties, _fpeAdditionalPropertiesInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install iRacing Additional Properties Plugin For SimHub

            #region Install Wheel Identifier Correction

            // The identifier-correction step runs last. It touches no files and depends only on
            // the flags the constructor set when the object was created.
            if (Components.HasFlag(IxtadorComponentType.IdentifierCorrection)) {
                try {
                    Log.Info("=== Beginning install of component: Remove Old IXTADOR Wheel Identifiers ===");
                    OnTotalProgressUpdated(componentIndex, totalComponents, "Verifying Components...");
                    await InstallCorrectOldIdentifier();
                }
                catch (Exception e) {
                    Log.Exception(e, $"An error occurred while attempting to install component of type {IxtadorComponentType.IdentifierCorrection}");
                }
                finally {
                    InstallState.Add(IxtadorComponentType.IdentifierCorrection, _correctOldIdentifierInstallSuccess);
                    componentIndex++;
                }
            }

            #endregion Install Wheel Identifier Correction

            // Both bars are forced to complete regardless of the individual results. The overall
            // outcome is reported only through OperationCompleted.
            OnTotalProgressUpdated(1, 1, "Completed!");
            OnCurrentProgressUpdated(1, 1, "All Operations Completed!");

            // Enumerable.All returns true for an empty sequence. If no flags were set,
            // InstallState stays empty and the operation is reported as successful.
            OnOperationCompleted(InstallState.All(_ => _.Value));
        }

        #region Install Component Tasks

        /// <summary>
        /// Checks whether a driver is present by asking WMI for signed-driver entries whose
        /// DeviceName equals the given text exactly. It returns true when at least one entry
        /// matches. Because it is static and synchronous, callers wrap it in Task.Run.
        /// </summary>
        public static bool IsDriversInstalledByDeviceName(string deviceName) {
            Log.Debug("Performing WMI Query for device with name '" + deviceName + "'");
            // A null name becomes an empty string. Backslashes are doubled first and then single
            // quotes are escaped, so the value cannot end the quoted literal early. For example,
            // a'b\c becomes a\'b\\c inside the query.
            var escapedDeviceName = (deviceName ?? String.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            // SelectQuery builds a WQL query of the form SELECT * FROM Win32_PnPSignedDriver WHERE
            // DeviceName = '…' from the class name and the condition string.
            var query   = new SelectQuery("Win32_PnPSignedDriver") { Condition = "DeviceName = '" + escapedDeviceName + "'" };
            var searcher = new ManagementObjectSearcher(query);
            var drivers = searcher.Get();
            Log.Debug($"Found {drivers.Count} device(s) with name {deviceName}.");
            // Count on the collection that Get returns walks the query results. The same
            // collection is counted twice, once for the log line and once for the result.
            return drivers.Count > 0;
        }

        /// <summary>
        /// Installs a driver package only when the WMI check for TargetDevice.Arduino finds no
        /// signed driver. Otherwise it downloads a zip, extracts it, runs the installer that
        /// matches the OS bitness and waits for it to exit.
        /// </summary>
        private async Task InstallArduinoDrivers() {
            var localFilename = Path.Combine(_componentDirectory, "arduino.zip");
            var downloadUrl = "https://downloads.example/arduino-drivers.zip";
            var installerFilename32Bit = "dpinst-x86.exe";
            var installerFilename64Bit = "dpinst-amd64.exe";
            // localFilename is already rooted because it was built from _componentDirectory.
            // Path.Combine discards the assembly directory when its second argument is rooted, so
            // localFilePath ends up equal to localFilename and the zip is read from where it was
            // downloaded.
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath = Path.GetFullPath(localFilePath);
            // The extraction folder is a sibling of the zip with the same base name. For example,
            // …\Components\arduino.zip extracts into …\Components\arduino.
            var extractPath = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(leftText: "Checking for Component: Arduino Drivers", isIndeterminate: true);
            Log.Info("Checking for Component: Arduino Drivers");

            // The WMI query runs on a thread-pool thread so the caller's context is not blocked
            // while the query executes.
            var driversInstalled = await Task.Run(() => IsDriversInstalledByDeviceName(TargetDevice.Arduino));
            // If the driver is already present, the step counts as a success and skips the
            // download, extraction and install.
            if (driversInstalled) {
                _arduinoDriverInstallSuccess = true;
                OnCurrentProgressUpdated(leftText: "Component: Arduino Drivers is satisfied.");
                Log.Info("Component: Arduino Drivers is satisfied.\r\n");
                return;
            }

            OnCurrentProgressUpdated(0, 1, "Downloading Component: Arduino Drivers...");
            Log.Info("Downloading Component: Arduino Drivers...");
            // The download callback forwards current and total to the current bar and passes the
            // callback's data value as the right-hand text.
            await AsyncDownloader.DownloadFileWithCallbackAsync(downloadUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: Arduino Drivers...", data);
            });

            Log.Info("Extracting Component: Arduino Drivers...");
            // Extraction runs inside Task.Run, so the ExtractProgress handler, and the
            // CurrentProgressUpdated it raises, run on that worker thread. OverwriteSilently lets
            // a later run extract over files left by an earlier one.
            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += ArduinoDriversZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: Arduino Drivers...", isIndeterminate: true);
            Log.Info("Installing Component: Arduino Drivers...");
            Log.Debug("Performing OS Bit depth check...");
            // A 64-bit OS selects the amd64 executable and anything else selects the x86 one. Both
            // executables are expected at the top level of the extracted folder.
            var installerFilename = Environment.Is64BitOperatingSystem ? installerFilename64Bit : installerFilename32Bit;
            Log.Debug("Using " + installerFilename + " for this system.");

            // The switches are passed to the installer unchanged. Together with the file name,
            // they are the only inputs that process receives.
            var startInfo = new ProcessStartInfo(Path.Combine(extractPath, installerFilename), "/SE /F /SW");
            Log.Debug("Starting " + startInfo.FileName + " with the following arguments: " + startInfo.Arguments);
            _process = new Process();
            _process.StartInfo = startInfo;
            _process.Start();
            await _process.WaitForExitAsync();

            OnCurrentProgressUpdated(leftText: "Component: Arduino Drivers is installed.");
            Log.Info("Component: Arduino Drivers is installed.\r\n");
            // The flag is set only after the process has exited. An exception from the download,
            // the extraction or Process.Start skips this line, and Run records false.
            _arduinoDriverInstallSuccess = true;
        }

        /// <summary>
        /// Installs a display driver package only when the WMI check for TargetDevice.Usbd480 finds
        /// no signed driver. It chooses between two packages, each with its own installer
        /// executable, based on the OS major version.
        /// </summary>
        private async Task InstallUsbd480Drivers() {
            var localFilename = Path.Combine(_componentDirectory, "usbd480.zip");
            var driverInstallerUrlWin8 = "https://downloads.example/usbd480-drivers-win8.zip";
            var driverInstallerUrlWin10 = "https://downloads.example/usbd480-drivers-win10.zip";
            var installerFilenameWin8 = "USBD480_installer_Win8.exe";
            var installerFilenameWin10 = "USBD480_installer_win10.exe";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath = Path.GetFullPath(localFilePath);
            var extractPath = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(leftText: "Checking for Component: USBD480 Drivers", isIndeterminate: true);
            Log.Info("Checking for Component: USBD480 Drivers");

            var driversInstalled = await Task.Run(() => IsDriversInstalledByDeviceName(TargetDevice.Usbd480));
            if (driversInstalled) {
                _usbd480DriverInstallSuccess = true;
                OnCurrentProgressUpdated(leftText: "Component: USBD480 Drivers is already satisfied.");
                Log.Info("Component: USBD480 Drivers is already satisfied.\r\n");
                return;
            }

            OnCurrentProgressUpdated(0, 1, "Downloading Component: USBD480 Drivers...");
            Log.Info("Downloading Component: USBD480 Drivers...");
            // The same bool selects both the package URL and the installer name, so the downloaded
            // zip and the executable looked for inside it always belong together. Major version 10
            // selects the Win10 pair; any other value, such as 6, selects the Win8 pair.
            var isWindows10 = Environment.OSVersion.Version.Major == 10;
            await AsyncDownloader.DownloadFileWithCallbackAsync(isWindows10 ? driverInstallerUrlWin10 : driverInstallerUrlWin8, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: USBD480 Drivers...", data);
            });

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += Usbd480DriversZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: USBD480 Drivers...", isIndeterminate: true);
            Log.Info("Installing Component: USBD480 Drivers...");
            Log.Debug("Performing OS Bit depth check...");
            var installerFilename = isWindows10 ? installerFilenameWin10 : installerFilenameWin8;
            Log.Debug("Using " + installerFilename + " for this system.");

            var startInfo = new ProcessStartInfo(Path.Combine(extractPath, installerFilename), "/S");
            Log.Debug("Starting " + startInfo.FileName + " with the following arguments: " + startInfo.Arguments);
            _process = new Process();
            _process.StartInfo = startInfo;
            _process.Start();
            await _process.WaitForExitAsync();

            OnCurrentProgressUpdated(leftText: "Component: USBD480 Drivers is installed.");
            Log.Info("Component: USBD480 Drivers is installed.\r\n");
            _usbd480DriverInstallSuccess = true;
        }

        /// <summary>
        /// Unlike the two driver steps above, this one has no presence check. Every run downloads
        /// the package, extracts it and runs its setup executable with silent switches.
        /// </summary>
        private async Task InstallVoCoreDrivers() {
            var localFilename      = Path.Combine(_componentDirectory, "vocore.zip");
            var driverInstallerUrl = "https://downloads.example/vocore-drivers.zip";
            var installerFilename  = "VOCOREScreenSetup.exe";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath  = Path.GetFullPath(localFilePath);
            var extractPath   = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: VOCORE Drivers...");
            Log.Info("Downloading Component: VOCORE Drivers...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(driverInstallerUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: VOCORE Drivers...", data);
            });

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += VocoreDriversZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: VOCORE Drivers...", isIndeterminate: true);
            Log.Info("Installing Component: VOCORE Drivers...");
            // The switch string is passed unchanged to the setup executable, which is expected at
            // the top level of the extracted folder.
            var startInfo = new ProcessStartInfo(Path.Combine(extractPath, installerFilename), "/SP- /VERYSILENT /RESTARTAPPLICATIONS /NOCANCEL /NORESTART");
            Log.Debug("Starting " + startInfo.FileName + " with the following arguments: " + startInfo.Arguments);
            _process = new Process();
            _process.StartInfo = startInfo;
            _process.Start();
            await _process.WaitForExitAsync();

            OnCurrentProgressUpdated(leftText: "Component: VOCORE Drivers is installed.");
            Log.Info("Component: VOCORE Drivers is installed.\r\n");
            _vocoreDriverInstallSuccess = true;
        }

        /// <summary>
        /// Also runs with no presence check. It downloads and extracts the package, then runs a
        /// batch file from the extracted folder and waits for it to exit.
        /// </summary>
        private async Task InstallDfuDrivers() {
            var localFilename      = Path.Combine(_componentDirectory, "dfu.zip");
            var driverInstallerUrl = "https://downloads.example/DFUDriver.zip";
            var installerFilename  = "STM32Bootloader.bat";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath  = Path.GetFullPath(localFilePath);
            var extractPath = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: DFU Drivers...");
            Log.Info("Downloading Component: DFU Drivers...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(driverInstallerUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: DFU Drivers...", data);
            });

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += DfuDriversZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: DFU Drivers...", isIndeterminate: true);
            Log.Info("Installing Component: DFU Drivers...");
            // With UseShellExecute set to false and CreateNoWindow set to true, the batch file
            // runs without opening a visible console window. No arguments are passed, so the
            // Arguments value in the debug log is empty.
            var startInfo = new ProcessStartInfo(Path.Combine(extractPath, installerFilename)) { CreateNoWindow = true, UseShellExecute = false };
            Log.Debug("Starting " + startInfo.FileName + " with the following arguments: " + startInfo.Arguments);
            _process = new Process();
            _process.StartInfo = startInfo;
            _process.Start();
            await _process.WaitForExitAsync();

            OnCurrentProgressUpdated(leftText: "Component: DFU Drivers is installed.");
            Log.Info("Component: DFU Drivers is installed.\r\n");
            _dfuDriverInstallSuccess = true;
        }

        /// <summary>
        /// Only a null value counts as "not installed". Any string stored in the registry value,
        /// including an empty one, counts as installed.
        /// </summary>
        public static Boolean IsSimHubInstalled() {
            return GetSimHubInstallLocation() != null;
        }

        /// <summary>
        /// Reads InstallDirectory under the current user's software key. A missing key, a missing
        /// value or a value that is not a string returns null because of the `as` cast.
        /// </summary>
        public static String GetSimHubInstallLocation() {
            return RegistryHelper.GetValue(RegistryHive.CurrentUser, @"SOFTWARE\SimHub", "InstallDirectory") as String;
        }

        /// <summary>
        /// Installs the application whose location the later steps read through
        /// GetSimHubInstallLocation, but only when that registry value is absent. Afterwards it
        /// decides success by reading the same registry value again.
        /// </summary>
        private async Task InstallSimHub() {
            var localFilename = Path.Combine(_componentDirectory, "simhub.zip");
            var fallbackSimHubInstallerUrl = "https://downloads.example/SimHub.8.02.0.zip";
            // The latest-release lookup runs before the installed check, so the network call
            // happens even when the step then returns early. ConfigureAwait(false) means the rest
            // of this method can continue on a thread-pool thread, and the progress events that
            // follow are raised from there.
            var latestRelease = await GithubClient.Instance.GetLatestReleaseAsync("SHWotever", "Simhub").ConfigureAwait(false);
            // With no release returned, the fixed fallback zip is used. Otherwise the download URL
            // of the release's first asset is used, and the install then depends on that asset
            // being a zip that contains an .exe.
            var simHubInstallerUrl = latestRelease == null ? fallbackSimHubInstallerUrl : latestRelease.Assets[0].DownloadUrl;
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath = Path.GetFullPath(localFilePath);
            var extractPath  = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(leftText: "Checking for Component: SimHub", isIndeterminate: true);
            Log.Info("Checking for Component: SimHub");

            // IsSimHubInstalled is passed as a method group; Task.Run picks the Func<bool>
            // overload, so the registry read happens off the calling thread.
            var simHubInstalled = await Task.Run(IsSimHubInstalled);
            if (simHubInstalled) {
                _simHubInstallSuccess = true;
                OnCurrentProgressUpdated(leftText: "Component: SimHub is already satisfied.");
                Log.Info("Component: SimHub is already satisfied.\r\n");
                return;
            }

            OnCurrentProgressUpdated(0, 1, "Downloading Component: SimHub...");
            Log.Info("Downloading Component: SimHub...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(simHubInstallerUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: SimHub...", data);
            });

            OnCurrentProgressUpdated(leftText: "Extracting Component: SimHub...", isIndeterminate: true);
            Log.Info("Extracting Component: SimHub...");
            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += SimHubInstallerZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: SimHub...", isIndeterminate: true);
            Log.Info("Installing Component: SimHub...");
            // Searches every subfolder for .exe files and takes the first one. FirstOrDefault
            // returns null when there is none, and the file name is only used when a release was
            // found.
            var installerFilepath = Directory.EnumerateFiles(extractPath, "*.exe", SearchOption.AllDirectories).FirstOrDefault();
            // The fallback zip uses a fixed setup name. For a release, only the file name of the
            // found executable is kept and is joined back onto extractPath below, so an executable
            // found in a subfolder is looked for at the top level.
            var installerFilename = latestRelease == null ? "SimHubSetup_8.2.0.exe" : Path.GetFileName(installerFilepath);
            var startInfo = new ProcessStartInfo(Path.Combine(extractPath, installerFilename), "/SP /VERYSILENT /RESTARTAPPLICATIONS /NOCANCEL /NORESTART");
            Log.Debug("Starting " + startInfo.FileName + " with the following arguments: " + startInfo.Arguments);
            _process = new Process();
            _process.StartInfo = startInfo;
            _process.Start();
            await _process.WaitForExitAsync();

            OnCurrentProgressUpdated(leftText: "Verifying Component: SimHub...", isIndeterminate: true);
            Log.Info("Verifying Component: SimHub...");
            // Success is decided by the registry value, not by the installer's exit. If the
            // installer finishes without writing InstallDirectory, the step reports a failure.
            _simHubInstallSuccess = IsSimHubInstalled();
            OnCurrentProgressUpdated(leftText: "Component: SimHub " + (_simHubInstallSuccess ? "is installed." : "failed to install."));
            Log.Info("Component: SimHub " + (_simHubInstallSuccess ? "is installed." : "failed to install.") + "\r\n");
        }

        /// <summary>
        /// Copies a dash template into the application's DashTemplates folder. It downloads first
        /// and only then checks the registry, so a missing install directory still costs a download
        /// before the message box and the failed result.
        /// </summary>
        private async Task InstallFpeDash() {
            var localFilename = Path.Combine(_componentDirectory, "fpedash.zip");
            var fpeDashUrl = "https://downloads.example/fpedash.zip";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath = Path.GetFullPath(localFilePath);
            var extractPath = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: Formula Pro Elite Dash...");
            Log.Info("Downloading Component: Formula Pro Elite Dash...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(fpeDashUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: Formula Pro Elite Dash...", data);
            });

            var simHubDirectory = GetSimHubInstallLocation();
            if (String.IsNullOrWhiteSpace(simHubDirectory)) {
                // MessageBox.Show blocks until the user dismisses the message, so Run does not
                // continue to the next component until then.
                MessageBox.Show("Unable to locate SimHub, this component could not be installed automatically.", "Formula Pro Elite Dash Install", MessageBoxButtons.OK);
                Log.Error("Unable to locate SimHub, this component could not be installed automatically.\r\n");
                _fpeDashInstallSuccess = false;
                return;
            }

            OnCurrentProgressUpdated(leftText: "Extracting Component: Formula Pro Elite Dash...", isIndeterminate: true);
            Log.Info("Extracting Component: Formula Pro Elite Dash...");

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += FpeDashZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });
            
            // The template goes into a named subfolder of DashTemplates. CreateDirectory also
            // creates DashTemplates itself if it is missing.
            var dashTemplatesDirectory = Path.Combine(simHubDirectory, "DashTemplates");
            var installDirectory = Path.Combine(dashTemplatesDirectory, "Talneria Sim Industries FPE");
            Directory.CreateDirectory(installDirectory);

            var dashTemplateDirectory = Path.Combine(extractPath, "Talneria Sim Industries FPE");
            var fontsDirectory = Path.Combine(dashTemplateDirectory, "_SHFonts");
            // Only the top-level files of the extracted template folder are copied, not its
            // subfolders. Directory.GetFiles throws if the _SHFonts folder is missing from the
            // zip, and Run then logs the exception and records false.
            var contentFiles = Directory.GetFiles(dashTemplateDirectory, "*", SearchOption.TopDirectoryOnly);
            var fontFiles = Directory.GetFiles(fontsDirectory, "*", SearchOption.TopDirectoryOnly);
            var counter = 0;

            OnCurrentProgressUpdated(counter, contentFiles.Length, "Installing Component: Formula Pro Elite Dash...");
            Log.Info("Installing Component: Formula Pro Elite Dash...");
            foreach (var originalFile in contentFiles) {
                // Progress is reported before each copy, so the last report inside the loop is n-1
                // of n. The completion call after both loops sets the bar to 1 of 1.
                OnCurrentProgressUpdated(counter, contentFiles.Length, "Installing Component: Formula Pro Elite Dash...");
                // The source path is mapped to the destination by replacing the extraction folder
                // prefix. For example, …\Components\fpedash\<template>\a.json becomes
                // …\DashTemplates\<template>\a.json. Copy overwrites any existing file.
                var copiedFile = originalFile.Replace(dashTemplateDirectory, installDirectory);
                File.Copy(originalFile, copiedFile, true);
                counter++;
            }

            counter = 0;
            OnCurrentProgressUpdated(counter, fontFiles.Length, "Installing Component: Formula Pro Elite Dash...");
            Log.Info("Installing Component: Formula Pro Elite Dash...");
            foreach (var originalFile in fontFiles) {
                OnCurrentProgressUpdated(counter, fontFiles.Length, "Installing Component: Formula Pro Elite Dash...");
                // Font files go into the DashTemplates root, not into the template's own folder,
                // because the prefix being replaced is the fonts folder itself.
                var copiedFile = originalFile.Replace(fontsDirectory, dashTemplatesDirectory);
                File.Copy(originalFile, copiedFile, true);
                counter++;
            }

            OnCurrentProgressUpdated(leftText: "Component: Formula Pro Elite Dash is installed.");
            Log.Info("Component: Formula Pro Elite Dash is installed.\r\n");
            _fpeDashInstallSuccess = true;
        }

        /// <summary>
        /// Adds an LED profile to the application's LED settings JSON. It stops any running
        /// instance first, then appends the extracted profile and makes its fixed profile id both
        /// the last-used profile and the one stored under the game key.
        /// </summary>
        private async Task InstallFpeLedProfile() {
            var localFilename = Path.Combine(_componentDirectory, "ledsprofile.zip");
            var fpeLedsProfileUrl = "https://downloads.example/ledsprofile.zip";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath = Path.GetFullPath(localFilePath);
            var extractPath = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: IXTADOR Formula Pro Elite LED Profile for SimHub...");
            Log.Info("Downloading Component: IXTADOR Formula Pro Elite LED Profile for SimHub...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(fpeLedsProfileUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: IXTADOR Formula Pro Elite LED Profile for SimHub...", data);
            });

            var simHubDirectory = GetSimHubInstallLocation();
            if (String.IsNullOrWhiteSpace(simHubDirectory)) {
                MessageBox.Show("Unable to locate SimHub, this component could not be installed automatically.", "IXTADOR Formula Pro Elite LED Profile for SimHub", MessageBoxButtons.OK);
                Log.Error("Unable to locate SimHub, this component could not be installed automatically.\r\n");
                _fpeLedsProfileInstallSuccess = false;
                return;
            }

            OnCurrentProgressUpdated(leftText: "Extracting Component: IXTADOR Formula Pro Elite LED Profile for SimHub...", isIndeterminate: true);
            Log.Info("Extracting Component: IXTADOR Formula Pro Elite LED Profile for SimHub...");

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += FpeLedsProfileZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: IXTADOR Formula Pro Elite LED Profile for SimHub...", isIndeterminate: true);
            Log.Info("Installing Component: IXTADOR Formula Pro Elite LED Profile for SimHub...");
            // Every process with this name is killed and awaited before the settings file is read
            // and rewritten, so no instance is running while the file is replaced.
            var processes = Process.GetProcessesByName("SimHubWPF");
            if (processes.Length > 0) {
                Log.Debug("Terminating SimHub for this component using method: Kill.");
                foreach (var process in processes) {
                    process.Kill();
                    await process.WaitForExitAsync();
                }
            }

            // The relative path is joined under the install directory read from the registry. If
            // the file is missing, the step fails with a message box instead of creating a new
            // file.
            var ledsSettingsFilepath = Path.Combine(simHubDirectory, @"PluginsData\Common\ArduinoRGBLedsSettings.json");
            if (!File.Exists(ledsSettingsFilepath)) {
                MessageBox.Show("Unable to location SimHub LED settings, this component could not be installed automatically.", "IXTADOR Formula Pro Elite LED Profile for SimHub", MessageBoxButtons.OK);
                Log.Error("Unable to location SimHub LED settings, this component could not be installed automatically.\r\n");
                _fpeLedsProfileInstallSuccess = false;
                return;
            }

            var ledsProfileFilepath = Path.Combine(extractPath, "ixtador.ledsprofile");

            // Install Profile
            dynamic config = JsonConvert.DeserializeObject(File.ReadAllText(ledsSettingsFilepath));

            // DeserializeObject without a type gives a JObject, whose Profiles array is enumerated
            // dynamically. If any entry already has the fixed id, the step succeeds without
            // writing anything, so repeated runs do not add duplicate profiles.
            if (((IEnumerable) config.Profiles).Cast<dynamic>().Any(p => p.ProfileId == "7c373d69-7915-4971-9be2-08446c831b10")) {
                OnCurrentProgressUpdated(leftText: "Component: IXTADOR Formula Pro Elite LED Profile for SimHub is installed.\r\n");
                _fpeLedsProfileInstallSuccess = true;
                return;
            }

            // Set Profile to be used when iRacing is detected
            dynamic ledsProfileDoc = JsonConvert.DeserializeObject(File.ReadAllText(ledsProfileFilepath));
            // The whole extracted profile document is appended as one array element, and
            // LastUsedProfile is set to that profile's id.
            config.Profiles.Add(ledsProfileDoc);
            config.LastUsedProfile = "7c373d69-7915-4971-9be2-08446c831b10";

            // Get/Set Last used profiles
            if (config.LastGameProfiles["iracing"] != null) {
                // A JObject indexer returns null for a missing key. When the key is absent the
                // else branch adds it; when it is present its value is overwritten. Either way the
                // entry ends up holding the fixed id.
                config.LastGameProfiles["iracing"] = "7c373d69-7915-4971-9be2-08446c831b10";
            }
            else {
                config.LastGameProfiles.Add("iracing", "7c373d69-7915-4971-9be2-08446c831b10");
            }

            // The modified tree is serialized with indentation and replaces the whole settings
            // file. The other settings are kept because they were part of the loaded tree.
            var output = JsonConvert.SerializeObject(config, Formatting.Indented);
            File.WriteAllText(ledsSettingsFilepath, output);

            OnCurrentProgressUpdated(leftText: "Component: IXTADOR Formula Pro Elite LED Profile for SimHub is installed.");
            Log.Info("Component: IXTADOR Formula Pro Elite LED Profile for SimHub is installed.\r\n");
            _fpeLedsProfileInstallSuccess = true;
        }

        /// <summary>
        /// Follows the same path as InstallFpeDash with a different template folder. In addition,
        /// each font file is registered with the system through AddFontResource before it is copied
        /// into DashTemplates.
        /// </summary>
        private async Task InstallGtMaxDash() {
            var localFilename = Path.Combine(_componentDirectory, "gtmdash.zip");
            var gtmDashUrl    = "https://downloads.example/gtmdash.zip";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath  = Path.GetFullPath(localFilePath);
            var extractPath   = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: GT MAX32 Dash...");
            Log.Info("Downloading Component: GT MAX32 Dash...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(gtmDashUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: GT MAX32 Dash...", data);
            });

            var simHubDirectory = GetSimHubInstallLocation();
            if (String.IsNullOrWhiteSpace(simHubDirectory)) {
                MessageBox.Show("Unable to locate SimHub, this component could not be installed automatically.", "GT MAX32 Dash Install", MessageBoxButtons.OK);
                Log.Error("Unable to locate SimHub, this component could not be installed automatically.\r\n");
                _gtmDashInstallSuccess = false;
                return;
            }

            OnCurrentProgressUpdated(leftText: "Extracting Component: GT MAX32 Dash...", isIndeterminate: true);
            Log.Info("Extracting Component: GT MAX32 Dash...");

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += GtMaxDashZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            var dashTemplatesDirectory = Path.Combine(simHubDirectory, "DashTemplates");
            var installDirectory = Path.Combine(dashTemplatesDirectory, "IXTADOR GT-MAX32");
            // Creating DashTemplates explicitly is redundant with the next call, which also
            // creates missing parents, but it does no harm.
            Directory.CreateDirectory(dashTemplatesDirectory);
            Directory.CreateDirectory(installDirectory);

            var dashTemplateDirectory = Path.Combine(extractPath, "IXTADOR GT-MAX32");
            var fontsDirectory        = Path.Combine(dashTemplateDirectory, "_SHFonts");
            var contentFiles          = Directory.GetFiles(dashTemplateDirectory, "*", SearchOption.TopDirectoryOnly);
            var fontFiles             = Directory.GetFiles(fontsDirectory,        "*", SearchOption.TopDirectoryOnly);
            var counter               = 0;

            OnCurrentProgressUpdated(counter, contentFiles.Length, "Installing Component: GT MAX32 Dash...");
            Log.Info("Installing Component: GT MAX32 Dash...");
            foreach (var originalFile in contentFiles) {
                OnCurrentProgressUpdated(counter, contentFiles.Length, "Installing Component: GT MAX32 Dash...");
                var copiedFile = originalFile.Replace(dashTemplateDirectory, installDirectory);
                File.Copy(originalFile, copiedFile, true);
                counter++;
            }

            counter = 0;
            OnCurrentProgressUpdated(counter, fontFiles.Length, "Installing Component: GT MAX32 Dash...");
            Log.Info("Installing Component: GT MAX32 Dash...");
            foreach (var originalFile in fontFiles) {
                OnCurrentProgressUpdated(counter, fontFiles.Length, "Installing Component: GT MAX32 Dash...");
                // AddFontResource returns the number of fonts it added. The log line treats 0 as
                // "already installed" and any other value as a successful install.
                var added  = UnsafeMethods.AddFontResource(originalFile);
                // The last Win32 error is read immediately after the native call, before any other
                // call can overwrite it. A nonzero code is only logged; the font is still copied
                // and the step can still succeed.
                var lastWin32Error = Marshal.GetLastWin32Error();
                if (lastWin32Error != 0) {
                    var error = new Win32Exception(lastWin32Error);
                    Log.Info("Failed to install font file: " + error.Message);
                }

                Log.Info("Font file " + Path.GetFileName(originalFile) + " " + (added == 0 ? "is already installed." : "installed successfully."));

                // The copy happens whatever AddFontResource returned. Fonts land in the
                // DashTemplates root, matching the layout InstallFpeDash produces.
                var copiedFile = originalFile.Replace(fontsDirectory, dashTemplatesDirectory);
                File.Copy(originalFile, copiedFile, true);
                counter++;
            }

            OnCurrentProgressUpdated(leftText: "Component: GT MAX32 Dash is installed.");
            Log.Info("Component: GT MAX32 Dash is installed.\r\n");
            _gtmDashInstallSuccess = true;
        }

        /// <summary>
        /// Mirrors InstallFpeLedProfile but uses a different zip, a different profile file and its
        /// own fixed profile id. Both steps write the same settings file and the same game key, so
        /// when both run, this later step's id is the one left in LastUsedProfile and under the
        /// game key.
        /// </summary>
        private async Task InstallGtMaxLedProfile() {
            var localFilename       = Path.Combine(_componentDirectory, "gtm-ledsprofile.zip");
            var gtmLedsProfileUrl   = "https://downloads.example/gtm-ledsprofile.zip";
            var localFilePath       = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath        = Path.GetFullPath(localFilePath);
            var extractPath         = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: GT MAX32 LED Profile...");
            Log.Info("Downloading Component: GT MAX32 LED Profile...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(gtmLedsProfileUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: GT MAX32 LED Profile...", data);
            });

            var simHubDirectory = GetSimHubInstallLocation();
            if (String.IsNullOrWhiteSpace(simHubDirectory)) {
                MessageBox.Show("Unable to locate SimHub, this component could not be installed automatically.", "GT MAX32 LED Profile", MessageBoxButtons.OK);
                Log.Error("Unable to locate SimHub, this component could not be installed automatically.\r\n");
                _gtmLedsProfileInstallSuccess = false;
                return;
            }

            OnCurrentProgressUpdated(leftText: "Extracting Component: GT MAX32 LED Profile...", isIndeterminate: true);
            Log.Info("Extracting Component: GT MAX32 LED Profile...");

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += GtMaxLedsProfileZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            OnCurrentProgressUpdated(leftText: "Installing Component: GT MAX32 LED Profile...", isIndeterminate: true);
            Log.Info("Installing Component: GT MAX32 LED Profile...");
            var processes = Process.GetProcessesByName("SimHubWPF");
            if (processes.Length > 0) {
                Log.Debug("Terminating SimHub for this component using method: Kill.");
                foreach (var process in processes) {
                    process.Kill();
                    await process.WaitForExitAsync();
                }
            }

            var ledsSettingsFilepath = Path.Combine(simHubDirectory, @"PluginsData\Common\ArduinoRGBLedsSettings.json");
            if (!File.Exists(ledsSettingsFilepath)) {
                MessageBox.Show("Unable to location SimHub LED settings, this component could not be installed automatically.", "GT MAX32 LED Profile", MessageBoxButtons.OK);
                Log.Error("Unable to location SimHub LED settings, this component could not be installed automatically.\r\n");
                _gtmLedsProfileInstallSuccess = false;
                return;
            }

            var ledsProfileFilepath = Path.Combine(extractPath, "gtmax.ledsprofile");

            // Install Profile
            dynamic config = JsonConvert.DeserializeObject(File.ReadAllText(ledsSettingsFilepath));

            // The same duplicate guard as the other LED step: an existing entry with this fixed id
            // ends the step with success and leaves the settings file unwritten.
            if (((IEnumerable) config.Profiles).Cast<dynamic>().Any(p => p.ProfileId == "fc05d22b-e0d2-448e-8286-99a20adfe95e")) {
                OnCurrentProgressUpdated(leftText: "Component: GT MAX32 LED Profile is installed.\r\n");
                _gtmLedsProfileInstallSuccess = true;
                return;
            }

            // Set Profile to be used when iRacing is detected
            dynamic ledsProfileDoc = JsonConvert.DeserializeObject(File.ReadAllText(ledsProfileFilepath));
            config.Profiles.Add(ledsProfileDoc);
            config.LastUsedProfile = "fc05d22b-e0d2-448e-8286-99a20adfe95e";

            // Get/Set Last used profiles
            if (config.LastGameProfiles["iracing"] != null) {
                config.LastGameProfiles["iracing"] = "fc05d22b-e0d2-448e-8286-99a20adfe95e";
            }
            else {
                config.LastGameProfiles.Add("iracing", "fc05d22b-e0d2-448e-8286-99a20adfe95e");
            }

            var output = JsonConvert.SerializeObject(config, Formatting.Indented);
            File.WriteAllText(ledsSettingsFilepath, output);

            OnCurrentProgressUpdated(leftText: "Component: GT MAX32 LED Profile is installed.");
            Log.Info("Component: GT MAX32 LED Profile is installed.\r\n");
            _gtmLedsProfileInstallSuccess = true;
        }

        /// <summary>
        /// Copies a plugin's extracted top-level files into the application's install directory,
        /// then registers the plugin by appending an entry to the PluginsActivation.json array,
        /// unless an entry with the same Name already exists.
        /// </summary>
        private async Task InstallFpeAdditionalProperties() {
            var localFilename = Path.Combine(_componentDirectory, "gsiaddprops.zip");
            var additionalPropsUrl = "https://downloads.example/gsiaddprops.zip";
            var localFilePath = Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), localFilename);
            var fullFilePath = Path.GetFullPath(localFilePath);
            var extractPath = Path.Combine(Path.GetDirectoryName(fullFilePath), Path.GetFileNameWithoutExtension(localFilename));

            OnCurrentProgressUpdated(0, 1, "Downloading Component: IXTADOR iRacing Additional Properties Plugin for SimHub...");
            Log.Info("Downloading Component: IXTADOR iRacing Additional Properties Plugin for SimHub...");
            await AsyncDownloader.DownloadFileWithCallbackAsync(additionalPropsUrl, localFilename, (current, total, data) => {
                OnCurrentProgressUpdated(current, total, "Downloading Component: IXTADOR iRacing Additional Properties Plugin for SimHub...", data);
            });

            var simHubDirectory = GetSimHubInstallLocation();
            if (String.IsNullOrWhiteSpace(simHubDirectory)) {
                MessageBox.Show("Unable to locate SimHub, this component could not be installed automatically.", "IXTADOR iRacing Additional Properties Plugin for SimHub", MessageBoxButtons.OK);
                Log.Error("Unable to locate SimHub, this component could not be installed automatically.");
                _fpeAdditionalPropertiesInstallSuccess = false;
                return;
            }

            OnCurrentProgressUpdated(leftText: "Extracting Component: IXTADOR iRacing Additional Properties Plugin for SimHub...", isIndeterminate: true);
            Log.Info("Extracting Component: IXTADOR iRacing Additional Properties Plugin for SimHub...");

            await Task.Run(() => {
                using (var zipFile = ZipFile.Read(fullFilePath)) {
                    zipFile.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    zipFile.ExtractProgress += FpeAdditionalPropertiesZipFileOnExtractProgress;
                    zipFile.ExtractAll(extractPath);
                }
            });

            // The file list is taken before any instance is killed. Only top-level files are
            // included, so the _Activate subfolder, whose JSON is used further down, is not copied
            // into the install directory.
            var contentFiles = Directory.GetFiles(extractPath, "*", SearchOption.TopDirectoryOnly);
            var counter = 0;
            OnCurrentProgressUpdated(counter, contentFiles.Length, "Installing Component: IXTADOR iRacing Additional Properties Plugin for SimHubh...", "");
            Log.Info("Installing Component: IXTADOR iRacing Additional Properties Plugin for SimHubh...");

            // Running instances are killed and awaited before the copy, so none of them is running
            // while its install directory is being overwritten.
            var processes = Process.GetProcessesByName("SimHubWPF");
            if (processes.Length > 0) {
                Log.Debug("Terminating SimHub for this component using method: Kill.");
                foreach (var process in processes) {
                    process.Kill();
                    await process.WaitForExitAsync();
                }
            }

            foreach (var originalFile in contentFiles) {
                OnCurrentProgressUpdated(counter, contentFiles.Length, "Installing Component: IXTADOR iRacing Additional Properties Plugin for SimHub...");
                // Each top-level file keeps its name and goes straight into the install directory
                // root. For example, …\gsiaddprops\x.dll becomes <installDir>\x.dll, overwriting
                // any existing file.
                var copiedFile = originalFile.Replace(extractPath, simHubDirectory);
                File.Copy(originalFile, copiedFile, true);
                counter++;
            }

            var simHubPluginActivationConfig = Path.Combine(simHubDirectory, @"PluginsData\PluginsActivation.json");
            // A missing activation file is not treated as a failure. The files are already copied,
            // so the user is warned, the step reports installed and the flag is set true.
            if (!File.Exists(simHubPluginActivationConfig)) {
                MessageBox.Show("Unable to location SimHub Plugin Activation settings, this component could not be activated automatically. You will be prompted to active the plugin upon (re)starting SimHub.", "IXTADOR Formula Pro Elite LED Profile for SimHub", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Log.Warning("Unable to location SimHub Plugin Activation settings, this component could not be activated automatically.");
                OnCurrentProgressUpdated(leftText: "Component: IXTADOR iRacing Additional Properties Plugin for SimHub is installed.");
                Log.Info("Component: IXTADOR iRacing Additional Properties Plugin for SimHub is installed.");
                _fpeAdditionalPropertiesInstallSuccess = true;
                return;
            }

            var pluginActivationFilepath = Path.Combine(extractPath, @"_Activate\plguinactivation.json");

            // Install To Plugin Activation File
            dynamic pluginActivationConfig = JsonConvert.DeserializeObject(File.ReadAllText(simHubPluginActivationConfig));

            // Here the root of the activation file is enumerated directly, so the file is expected
            // to hold a JSON array. A match on the Name property counts as already satisfied and
            // leaves the file unchanged.
            if (((IEnumerable) pluginActivationConfig).Cast<dynamic>().Any(p => p.Name == "iRacing Extra Properties")) {
                OnCurrentProgressUpdated(leftText: "Component: IXTADOR iRacing Additional Properties Plugin for SimHub is already satisfied.");
                Log.Info("Component: IXTADOR iRacing Additional Properties Plugin for SimHub is already satisfied.");
                _fpeAdditionalPropertiesInstallSuccess = true;
                return;
            }

            dynamic ixtadorActivationConfig = JsonConvert.DeserializeObject(File.ReadAllText(pluginActivationFilepath));
            // The extracted activation document is appended as one array element, and the array is
            // then written back indented over the original file.
            pluginActivationConfig.Add(ixtadorActivationConfig);

            var output = JsonConvert.SerializeObject(pluginActivationConfig, Formatting.Indented);
            File.WriteAllText(simHubPluginActivationConfig, output);

            OnCurrentProgressUpdated(leftText: "Component: IXTADOR iRacing Additional Properties Plugin for SimHub is installed.");
            Log.Info("Component: IXTADOR iRacing Additional Properties Plugin for SimHub is installed.\r\n");
            _fpeAdditionalPropertiesInstallSuccess = true;
        }

        /// <summary>
        /// Runs synchronously and returns a completed Task so Run can await it like the other
        /// installers. It writes TargetDevice.IxtadorWheel into OEMName only in the hives the
        /// constructor flagged.
        /// </summary>
        private Task InstallCorrectOldIdentifier() {
            OnCurrentProgressUpdated(leftText: "Installing Component: Remove Old IXTADOR Wheel Identifiers...", isIndeterminate:true);
            Log.Info("Installing Component: Remove Old IXTADOR Wheel Identifiers...");

            // With neither flag set there is nothing to rewrite, and the step reports success.
            // This is also the path taken whenever the constructor ran outside first-time setup.
            if (!OldHkcuKeyFound && !OldHklmKeyFound) {
                _correctOldIdentifierInstallSuccess = true;
                OnCurrentProgressUpdated(leftText: "Component: Remove Old IXTADOR Wheel Identifiers... " + (_correctOldIdentifierInstallSuccess ? "is installed." : "failed to install."));
                Log.Info("Component: Remove Old IXTADOR Wheel Identifiers... " + (_correctOldIdentifierInstallSuccess ? "is installed." : "failed to install.") + "\r\n");
                return Task.CompletedTask;
            }

            // The write path matches the constructor's read path exactly, so the value that was
            // flagged is the value that gets replaced.
            if (OldHkcuKeyFound) {
                RegistryHelper.SetValue(RegistryHive.CurrentUser, @"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3", "OEMName", TargetDevice.IxtadorWheel, RegistryValueKind.String);
            }

            // Writing under the machine hive goes through RegistryHelper. If that write throws,
            // Run catches the exception and records false, because the flag is only set after both
            // writes.
            if (OldHklmKeyFound) {
                RegistryHelper.SetValue(RegistryHive.LocalMachine, @"SYSTEM\ControlSet001\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3", "OEMName", TargetDevice.IxtadorWheel, RegistryValueKind.String);
            }

            OnCurrentProgressUpdated(leftText: "Component: Remove Old IXTADOR Wheel Identifiers is installed.");
            Log.Info("Component: Remove Old IXTADOR Wheel Identifiers is installed.\r\n");
            _correctOldIdentifierInstallSuccess = true;
            return Task.CompletedTask;
        }

        #endregion

        #region Events

        /// <summary>
        /// All parameters have defaults, so a text-only call such as leftText: "…" reports 1 of 1
        /// and shows a full bar with that text.
        /// </summary>
        private void OnCurrentProgressUpdated(Double current = 1, Double total = 1, String leftText = "", String rightText = "", Boolean isIndeterminate = false) {
            // The null-conditional operator skips the call when there are no subscribers. Raise
            // then passes the five values to every subscriber.
            CurrentProgressUpdated?.Raise(current, total, leftText, rightText, isIndeterminate);
        }

        private void OnTotalProgressUpdated(Double current = 1, Double total = 1, String leftText = "", String rightText = "", Boolean isIndeterminate = false) {
            TotalProgressUpdated?.Raise(current, total, leftText, rightText, isIndeterminate);
        }

        /// <summary>
        /// Receives the all-succeeded result computed at the end of Run and passes it to any
        /// subscribers.
        /// </summary>
        private void OnOperationCompleted(Boolean success) {
            OperationCompleted?.Raise(success);
        }

        #endregion

        #region Installer UI events

        /// <summary>
        /// DotNetZip raises ExtractProgress on the extraction thread. This handler maps the entry
        /// counts onto the current bar; for example, 3 of 10 entries shows a 3/10 bar with "3 of 10
        /// objects" on the right. The handlers below differ only in their left text.
        /// </summary>
        private void ArduinoDriversZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: Arduino Drivers...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void Usbd480DriversZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: USBD480 Drivers...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void VocoreDriversZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: VOCORE Drivers...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void DfuDriversZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: DFU Drivers...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void SimHubInstallerZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: SimHub...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void FpeDashZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: Formula Pro Elite Dash...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void FpeLedsProfileZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: Formula Pro Elite LED Profile...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void GtMaxDashZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: GT MAX32 Dash...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void GtMaxLedsProfileZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: GT MAX32 LED Profile...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        private void FpeAdditionalPropertiesZipFileOnExtractProgress(Object sender, ExtractProgressEventArgs e) {
            OnCurrentProgressUpdated(e.EntriesExtracted, e.EntriesTotal, "Extracting Component: IXTADOR iRacing Additional Properties Plugin for SimHub...", $"{e.EntriesExtracted} of {e.EntriesTotal} objects");
        }

        #endregion
    }

}
