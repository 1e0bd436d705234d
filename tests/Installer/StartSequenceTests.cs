/*
 * Drives Program.ChooseInstallation through its real dialogs. It passes a callback that receives
 * each form in turn, runs the next scripted step against it and then disposes it. Steps check
 * boxes or radio buttons and click buttons by control name, as a user would. Run returns whether
 * the start went ahead, the manager whose Runner the choices set, and the names of the form types
 * in the order shown. It also asserts that every scripted step was used, so a missing screen fails
 * the test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using OFV6_SP;
using Xunit;

namespace OFV.Tests.Installer
{
    /// <summary>
    /// Runs the installer's start through the real forms, acting on their controls as a user would.
    /// </summary>
    public class StartSequenceTests
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        internal static void Click(Form form, string button)
        {
            var control = form.Controls.Find(button, true)[0];
            // InvokeOnClick is protected on Control, so reflection calls it on the form with the
            // target control; this raises that control's Click handlers without the form ever
            // being shown.
            typeof(Control).GetMethod("InvokeOnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { control, EventArgs.Empty });
        }

        internal static void Check(Form form, string name)
        {
            var control = form.Controls.Find(name, true)[0];
            // Any control that is not a RadioButton is cast to CheckBox, which throws if it is
            // neither.
            if (control is RadioButton radio) radio.Checked = true; else ((CheckBox)control).Checked = true;
        }

        private static (bool, InstallerManager, List<string>) Run(params Action<Form>[] steps)
        {
            var manager = new InstallerManager(Logger);
            var shown = new List<string>();
            int step = 0;
            bool result = Program.ChooseInstallation(manager, Logger, form =>
            {
                shown.Add(form.GetType().Name);
                // steps[step++] throws if more forms are shown than steps given; each form is
                // disposed once its step returns.
                steps[step++](form);
                form.Dispose();
            });
            Assert.Equal(steps.Length, step);
            return (result, manager, shown);
        }

        private static void Accept(Form eula)
        {
            // Next stays disabled until the licence box is checked.
            Assert.False(eula.Controls.Find("butNext", true)[0].Enabled);
            Check(eula, "chbAccLicense");
            Assert.True(eula.Controls.Find("butNext", true)[0].Enabled);
            Click(eula, "butNext");
        }

        [Fact]
        public void ChoicesPickTheRunner()
        {
            var declined = Run(f => Click(f, "butExit"));
            Assert.False(declined.Item1);
            Assert.Null(declined.Item2.Runner);

            // Standard path: accept the licence, keep the default choice on InstallPath, then
            // confirm on BackupDatabase.
            var standard = Run(Accept, f => Click(f, "butNext"), f => Click(f, "butConfirm"));
            Assert.True(standard.Item1);
            Assert.IsType<InstallerRunnerStandard>(standard.Item2.Runner);
            Assert.Equal(new[] { "Eula", "InstallPath", "BackupDatabase" }, standard.Item3);

            // Choosing Custom leads to InstallPathCustom; pressing Next there without the database
            // option ends with the client runner and no backup screen.
            var client = Run(Accept, f => { Check(f, "radCustom"); Click(f, "butNext"); }, f => Click(f, "butNext"));
            Assert.True(client.Item1);
            Assert.IsType<InstallerRunnerClient>(client.Item2.Runner);
            Assert.Equal(new[] { "Eula", "InstallPath", "InstallPathCustom" }, client.Item3);

            var database = Run(Accept, f => { Check(f, "radCustom"); Click(f, "butNext"); },
                f => { Check(f, "radDBInstall"); Click(f, "butNext"); }, f => Click(f, "butConfirm"));
            Assert.True(database.Item1);
            Assert.IsType<InstallerRunnerDatabase>(database.Item2.Runner);
        }

        [Fact]
        public void CancelStopsTheStart()
        {
            // Exit on any screen after the licence makes ChooseInstallation return false.
            Assert.False(Run(Accept, f => Click(f, "butExit")).Item1);
            Assert.False(Run(Accept, f => { Check(f, "radCustom"); Click(f, "butNext"); }, f => Click(f, "butExit")).Item1);
            var unconfirmed = Run(Accept, f => Click(f, "butNext"), f => Click(f, "butExit"));
            Assert.False(unconfirmed.Item1);
            // Leaving the backup screen without confirming also leaves Runner unset.
            Assert.Null(unconfirmed.Item2.Runner);
        }
    }
}
