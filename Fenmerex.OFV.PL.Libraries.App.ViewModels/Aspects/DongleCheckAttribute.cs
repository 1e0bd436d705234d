/*
 * Runs before each method it decorates and decides, from the current USB key status, whether that
 * method may run. OnEntry calls DongleStatus, lets the method run at once for good statuses, and
 * otherwise calls WM.ShowDialog with the status string from DongleStatusMappings. A missing drive
 * gets one retry: after a true dialog result the status is read again and handled like a first
 * check. If the check fails, the aspect sets PostSharp's flow to return the instance without
 * running the method body, and on a false dialog result it also publishes CloseMainWindowMessage.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Dependencies;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.Services.Contracts.Libraries.Utils.Logger;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Aspects
{
    [Serializable]
    [ProvideAspectRole("DONGLE")]
    public sealed class DongleCheckAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Maps each failing or warning key status to the string argument passed to WM.ShowDialog;
        /// a status with no entry here throws KeyNotFoundException if it reaches one of the dialog
        /// calls.
        /// </summary>
        internal static readonly IDictionary<USBKeyStatus, string> DongleStatusMappings =
            new Dictionary<USBKeyStatus, string>
                {
                    {USBKeyStatus.DriveRemovedOrNoUSBPortsAvailable, "NoDongle"},
                    {USBKeyStatus.KeyNotActivated, "ActivateDongle"},
                    {USBKeyStatus.KeyExpired, "DongleExpired"},
                    {USBKeyStatus.KeyOvercooked, "DongleOvercooked"},
                    {USBKeyStatus.KeyAlmostExpired, "DongleNearlyExpired"}
                };

        /// <summary>
        /// Its outcome is one of three: the decorated method proceeds; its body is skipped and
        /// args.Instance becomes its return value; or an InvalidOperationException is thrown for
        /// any status not named in the switch.
        /// </summary>
        public override void OnEntry(MethodExecutionArgs args)
        {
            // Starts as null so that the shared tail after the switch treats statuses that showed
            // no dialog the same as a dialog that gave no result.
            bool? dialogResult = null;

            var dongleStatus = DongleStatus();
            switch (dongleStatus)
            {
                // KeyOk and KeyAlmostExpired both allow the call, so a key near expiry still gets
                // in without a dialog.
                case USBKeyStatus.KeyOk:
                case USBKeyStatus.KeyAlmostExpired:
                    return;
                case USBKeyStatus.DriveRemovedOrNoUSBPortsAvailable:
                    // The missing-drive dialog has three outcomes: null skips the method, true
                    // re-reads the key, and false publishes the close message and skips the
                    // method.
                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                    if (!dialogResult.HasValue)
                    {
                        args.ReturnValue = args.Instance;
                        args.FlowBehavior = FlowBehavior.Return;
                    }
                    if (dialogResult.HasValue)
                    {
                        if (dialogResult.Value)
                        {
                            // This second read calls DongleStatus again, so on success the
                            // last-used date is written a second time; a drive that is still
                            // missing now falls to the default case and throws.
                            dongleStatus = DongleStatus();
                            switch (dongleStatus)
                            {
                                case USBKeyStatus.KeyOk:
                                case USBKeyStatus.KeyAlmostExpired:
                                    return;
                                case USBKeyStatus.KeyNotActivated:
                                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                                    break;
                                case USBKeyStatus.KeyExpired:
                                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                                    break;
                                case USBKeyStatus.KeyOvercooked:
                                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                                    break;
                                default:
                                    throw new InvalidOperationException("Dongle has an error.");
                            }
                            if (!dialogResult.HasValue)
                            {
                                args.ReturnValue = args.Instance;
                                args.FlowBehavior = FlowBehavior.Return;
                            }
                            if (dialogResult.HasValue)
                            {
                                //The dialog was successful, so return to our normal flow
                                if (dialogResult.Value)
                                {
                                    return;
                                }
                                //Give a return valid to evade the method, and close down the app.
                                //We dont want to allow them into the app if the dongle still has issues
                                EA.Publish(new CloseMainWindowMessage());
                                args.ReturnValue = args.Instance;
                                args.FlowBehavior = FlowBehavior.Return;
                            }
                        }
                        else
                        {
                            //We got no dongle, no service for you!
                            EA.Publish(new CloseMainWindowMessage());
                            args.ReturnValue = args.Instance;
                            args.FlowBehavior = FlowBehavior.Return;
                        }
                    }
                    break;
                case USBKeyStatus.KeyNotActivated:
                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                    break;
                case USBKeyStatus.KeyExpired:
                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                    break;
                case USBKeyStatus.KeyOvercooked:
                    dialogResult = WM.ShowDialog<DialogWizardShellViewModel>(DongleStatusMappings[dongleStatus]);
                    break;
                // Any status outside the handled set, including a missing drive, ends the check
                // with an exception rather than a dialog.
                default:
                    throw new InvalidOperationException("Dongle has an error.");
            }
            // A null dialog result skips the decorated method but publishes no close message, so
            // the application stays open.
            if (!dialogResult.HasValue)
            {
                args.ReturnValue = args.Instance;
                args.FlowBehavior = FlowBehavior.Return;
            }
            if (dialogResult.HasValue)
            {
                //The dialog was successful, so return to our normal flow
                if (dialogResult.Value)
                {
                    return;
                }
                //Give a return valid to evade the method, and close down the app.
                //We dont want to allow them into the app if the dongle still has issues
                EA.Publish(new CloseMainWindowMessage());
                args.ReturnValue = args.Instance;
                args.FlowBehavior = FlowBehavior.Return;
            }
        }

        /// <summary>
        /// Resolves IUSBKeyFunctions through IoC on every call and reads the status from the key's
        /// details. For KeyOk or KeyAlmostExpired it records the key's serial number as just used;
        /// for any other status it logs a warning with the status name and the key's status
        /// message. Either way it returns the status unchanged.
        /// </summary>
        internal static USBKeyStatus DongleStatus()
        {
            var usbKeyFunction = IoC.Get<IUSBKeyFunctions>();
            var usbKey = usbKeyFunction.GetUSBKeyDetails();
            var status = usbKey.GetStatus();
            switch (status)
            {
                case USBKeyStatus.KeyOk:
                case USBKeyStatus.KeyAlmostExpired:
                    usbKeyFunction.UpdateLastUsedDate(usbKey.SerialNumber);
                    break;
                default:
                    var logger = IoC.Get<ILogger>();
                    logger.LogWarning("Dongle Check Failed", status.ToString(), usbKey.StatusMessage);
                    break;
            }
            return status;
        }
    }
}
