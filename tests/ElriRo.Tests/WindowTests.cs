/*
 * Window tests that drive the program's forms through TestHelpers. Each test starts the
 * application context, clicks buttons by control name and checks which form the context shows as
 * MainForm, plus what the installer and the setup flag hold. A wheel button leads to the component
 * selector during first-time setup and to the control center after it. Continue opens the
 * installer window and Skip asks for confirmation first. Message boxes are answered by a pool task
 * started before the click, and the installer window is awaited by pumping messages until its
 * Finish button enables.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ElriRo.Core;
using ElriRo.Installer;
using ElriRo.Util;
using Microsoft.Win32;
using Xunit;
using static ElriRo.Tests.TestHelpers;

namespace ElriRo.Tests
{
    public class WindowTests
    {
        [Fact]
        public void FirstStartOpensTheComponentSelectorThenTheControlCenterOnceSetupIsComplete()
        {
            var context = Start();
            Click(context.MainForm, "GtmButton");

            // The wheel click replaces MainForm with the component selector and records the
            // wheel's name on the installer.
            Assert.IsType<ComponentSelection>(context.MainForm);
            Assert.Equal("GTM", IxtadorApplicationContext.Installer.SelectedWheel);

            // Start(false) also marks setup as completed, so the second start leads to the control
            // center.
            IxtadorApplicationContext.CompleteSetup();
            context = Start(firstTimeSetup: false);
            Click(context.MainForm, "FpeButton");

            Assert.IsType<ControlCenter>(context.MainForm);
            Assert.Contains("FPE", Find<Label>(context.MainForm, "WheelLabel").Text);
        }

        /// <summary>
        /// The params names are the check boxes expected unticked, and every other box in both
        /// groups must be ticked; GXL lists none and is the only wheel whose boxes are not bold.
        /// </summary>
        [Theory]
        [InlineData("GTM", "FpeDashCheckBox", "FpeLedProfileCheckBox", "Usbd480DriversCheckBox")]
        [InlineData("FPE", "GtMaxDashCheckBox", "GtMaxLedProfileCheckBox", "DfuDriversCheckBox")]
        [InlineData("GXL")]
        public void ComponentSelectorTicksTheWheelsComponents(String wheel, params String[] unticked)
        {
            var selection = OpenComponentSelection(wheel).MainForm;

            foreach (var group in new[] { "SimHubGroupBox", "DriversGroupBox" })
            {
                // The foreach casts every child to CheckBox, so any other control inside a group
                // throws.
                foreach (CheckBox box in Find<GroupBox>(selection, group).Controls)
                {
                    // IndexOf < 0 means the box is not in the unticked list, so it must be
                    // checked.
                    Assert.Equal(Array.IndexOf(unticked, box.Name) < 0, box.Checked);
                    Assert.Equal(wheel != "GXL", box.Font.Bold);
                }
            }
        }

        [Fact]
        public void ContinueInstallsTheTickedComponentsAndNamesTheFailedOnes()
        {
            RegistryHelper.SetValue(RegistryHive.CurrentUser, @"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_04D8&PID_EAD3", "OEMName", "GC Wheel", RegistryValueKind.String);
            var context = OpenComponentSelection("FPE");
            var selection = context.MainForm;
            // Unticking VoCore drivers leaves VocoreDrivers out of the expected flags below, while
            // the rest of FPE's selection stays.
            Find<CheckBox>(selection, "VocoreDriversCheckBox").Checked = false;
            Click(selection, "ContinueButton");

            Assert.Equal(IxtadorComponentType.ArduinoDrivers | IxtadorComponentType.Usbd480Drivers | IxtadorComponentType.SimHub
                | IxtadorComponentType.FpeDash | IxtadorComponentType.FpeLedProfile | IxtadorComponentType.IRacingAdditionalProperties
                | IxtadorComponentType.IdentifierCorrection, IxtadorApplicationContext.Installer.Components);
            var installerWindow = Assert.IsType<ComponentInstaller>(context.MainForm);
            var finish = Find<Button>(installerWindow, "FinishButton");
            // The installer runs while messages are pumped; Finish enables once it has ended.
            PumpUntil(() => finish.Enabled);

            // The Arduino and USBD480 driver checks query WMI, which only Windows has.
            Assert.Equal("The following components failed to install: ArduinoDrivers, Usbd480Drivers", Find<Label>(installerWindow, "ResultLabel").Text);
            // Finish switches to the control center and ends first-time setup.
            finish.PerformClick();
            Assert.IsType<ControlCenter>(context.MainForm);
            Assert.False(IxtadorApplicationContext.IsFirstTimeSetup());
        }

        [Fact]
        public void SkipAnsweredNoStaysAndAnsweredYesCompletesSetup()
        {
            var context = OpenComponentSelection("GXL");
            var selection = context.MainForm;

            // Answer is started before the click, because the click shows a modal box and returns
            // only once it closes; "No" keeps the same selector and setup pending.
            var answer = Answer("Skip Setup", "No");
            Click(selection, "SkipButton");
            answer.Wait();
            Assert.Same(selection, context.MainForm);
            Assert.True(IxtadorApplicationContext.IsFirstTimeSetup());

            answer = Answer("Skip Setup", "Yes");
            Click(selection, "SkipButton");
            answer.Wait();
            Assert.IsType<ControlCenter>(context.MainForm);
            Assert.False(IxtadorApplicationContext.IsFirstTimeSetup());
        }

        [Fact]
        public void ExceptionReporterShowsTheException()
        {
            // The message appears in the label and the exception's type in the details box.
            var reporter = new ExceptionReporter(new InvalidOperationException("Wheel not found"));
            reporter.Show();

            Assert.Contains("Wheel not found", Find<Label>(reporter, "MessageLabel").Text);
            Assert.Contains("System.InvalidOperationException", Find<TextBox>(reporter, "DetailsTextBox").Text);
            Click(reporter, "CloseButton");
            // Close is expected to dispose the reporter, not just hide it.
            Assert.True(reporter.IsDisposed);
        }

        [Fact]
        public void RaiseCallsAControlsHandlerOnTheControlsThread()
        {
            var form = new ThreadRecorder();
            // Show gives the form a window handle on the test thread.
            form.Show();
            Action<bool> handler = form.Record;

            // Raise runs on a pool thread while this thread pumps messages; a matching ThreadId
            // shows the handler was moved to the form's thread.
            var raise = Task.Run(() => handler.Raise(true));
            PumpUntil(() => raise.IsCompleted);

            Assert.Equal(Thread.CurrentThread.ManagedThreadId, form.ThreadId);
            form.Dispose();
        }

        private static IxtadorApplicationContext OpenComponentSelection(String wheel)
        {
            var context = Start();
            // The button name is the wheel with only its first letter capitalized: "GTM" becomes
            // "GtmButton", and "GXL" becomes "GxlButton".
            Click(context.MainForm, wheel[0] + wheel.Substring(1).ToLower() + "Button");
            return context;
        }

        private class ThreadRecorder : Form
        {
            /// <summary>
            /// ThreadId stays 0 until Record runs.
            /// </summary>
            public int ThreadId;

            public void Record(bool value)
            {
                ThreadId = Thread.CurrentThread.ManagedThreadId;
            }
        }
    }
}
