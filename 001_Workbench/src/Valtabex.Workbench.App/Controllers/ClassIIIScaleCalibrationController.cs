/*
 * Runs a dialog-driven calibration of one scale, or of a leader and a follower scale on a twin
 * hoist, and reports the outcome in dialogs, the log and telemetry.
 * ExecuteCalibrationDialogSequence builds one HoistContainer per scale, checks the PIN, lets
 * HandleClassIIISparepart prepare scales whose change counter is zero, unlocks every scale, then
 * runs zero and gain calibration for each scale in turn. After the loop it aligns change counters,
 * locks the scales, reboots the hoist and waits for a stable reading before showing per-scale
 * results. The helpers that poll the scale all reuse the progress field, and the finally block
 * closes whichever progress dialog is still open.
 */
using Valtabex.Core.Enums;
using Valtabex.Core.Extensions;
using Valtabex.Core.Features.Scale;
using Valtabex.Core.Model;
using Valtabex.Core.ModuleHandler;
using Valtabex.Message.Enums;
using Valtabex.SettingsManager.TwinApi;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Extensions;
using Workbench.Language.Resources;
using Workbench.Views.Dialogs.IntegerNumberInputDialog;

namespace Workbench.Controllers
{
    /// <summary>
    /// Keeps the dialog owner window, the product, its scale feature and two flags read once in the
    /// constructor. The shared progress dialog field is the only state that changes between steps.
    /// </summary>
    public class ClassIIIScaleCalibrationController
    {
        private MetroWindow _parentWindow;
        private Valtabex.Core.Model.Product product;
        private IScale scale;

        /// <summary>
        /// Selects the PIN prompt, the spare-part preparation and the gravity write, and stops the
        /// position and ID writes in the calibration loop.
        /// </summary>
        private bool isClassIII;
        /// <summary>
        /// Selects two scales (leader and follower) and halves the capacity given to each scale.
        /// </summary>
        private bool isTwin;

        /// <summary>
        /// Time limit for the polling loops in PerformZeroPointCalibration and
        /// PerformGainCalibration. With a 100 ms delay per poll, this allows roughly 300 attempts
        /// at most.
        /// </summary>
        private const int MAX_STABILIZATION_TIME_MS = 30000;
        /// <summary>
        /// Only used as the limit in WaitForStableMeasurement after the reboot, not during zero
        /// calibration.
        /// </summary>
        private const int MAX_ZERO_TIME_MS = 20000;
        /// <summary>
        /// Pause after the reboot call before its progress dialog closes and the stable-weight wait
        /// starts.
        /// </summary>
        private const int RESTART_DELAY_MS = 1000;
        /// <summary>
        /// Upper limit in grams for the attachment weight entered before zero calibration; the
        /// lower limit is 0.
        /// </summary>
        private const int MAXIMUM_ZERO_CALIBRATION_WEIGHT_GRAM = 40000;
        /// <summary>
        /// Upper limit in grams for the reference weight used in gain calibration.
        /// </summary>
        private const int MAXIMUM_GAIN_CALIBRATION_WEIGHT_GRAM = 400000;
        /// <summary>
        /// Lower limit in grams for the gain reference weight, so the dialog accepts 50000 to
        /// 400000.
        /// </summary>
        private const int MINIMUM_GAIN_CALIBRATION_WEIGHT_GRAM = 50000;

        /// <summary>
        /// Each helper that shows a progress dialog overwrites this field. When an exception
        /// escapes while a dialog is open, the finally block in ExecuteCalibrationDialogSequence
        /// closes it through this field.
        /// </summary>
        private ProgressDialogController progress;

        /// <summary>
        /// The untranslated texts are used in log and telemetry messages; the translated fields
        /// below are used in dialogs.
        /// </summary>
        private string calibrationText = "Scale Calibration";
        private string leaderText = "Leader";
        private string followerText = "Follower";

        private string calibrationTranslation = Resources.ScaleCalibration;
        private string leaderTranslation = Resources.Leader;
        private string followerTranslation = Resources.Follower;

        /// <summary>
        /// Prefix of every failure dialog message, followed by the localized result code.
        /// </summary>
        private string failureTranslation = Resources.Failure;

        /// <summary>
        /// Captures the product from the CoreManager singleton once, so the flags reflect the
        /// product as it was when the controller was created.
        /// </summary>
        public ClassIIIScaleCalibrationController(MetroWindow parentWindow)
        {
            _parentWindow = parentWindow;
            product = CoreManager.Instance.Product;
            scale = product.GetFeature<IScale>();
            // Class III is decided by a product feature flag, not by anything stored in the scale.
            isClassIII = product.HasProductFeature(ProductFeatures.ScaleClassIII);
            // Twin mode is decided by comparing the product type against a single enum value.
            isTwin = product.Type == ProductType.LiftFlex;
        }

        /// <summary>
        /// Per-scale bundle. It holds the handler that is called, an English label for logs, a
        /// translated label for dialogs, the gain result that is kept for the final success
        /// message, and the spare-part flag.
        /// </summary>
        private class HoistContainer
        {
            public ScaleHandler ScaleHandler;
            public string DescriptorText;
            public string DescriptorTranslation;
            public ScaleGainCalibrationInfo ScaleGainCalibrationInfo;
            /// <summary>
            /// Set only when the product is Class III and the scale's legal-data change counter is
            /// 0.
            /// </summary>
            public bool IsClassIIISparepart;
        }

        /// <summary>
        /// Called on each early return inside the calibration loop, so that scales unlocked earlier
        /// are locked again before control returns.
        /// </summary>
        private static void LockAllScales(System.Collections.Generic.List<HoistContainer> hoists)
        {
            foreach (var hoist in hoists)
            {
                hoist.ScaleHandler.LockScale();
            }
        }

        // Helper method to execute the calibration dialog sequence. Retrieves the hoist information
        // and initiates the calibration process.
        public async Task ExecuteCalibrationDialogSequence()
        {
            // Index 0 is always the leader. In twin mode index 1 is the follower. Position
            // assignment and the change-counter sync later rely on this order.
            var hoists = new System.Collections.Generic.List<HoistContainer>();
            hoists.Add(new HoistContainer());
            hoists[0].ScaleHandler = scale.ScaleHandlerLeader;
            if (isTwin)
            {
                // In twin mode each label gets a prefix, for example "Leader scale calibration".
                // The single-scale case uses the plain text.
                hoists[0].DescriptorText = leaderText + " " + calibrationText.ToLower();
                hoists[0].DescriptorTranslation = leaderTranslation + " " + calibrationTranslation.ToLower();
                // A scale counts as a spare part when its change counter is 0. For example, a
                // Class III leader with counter 0 gets true, and one with counter 3 gets false.
                hoists[0].IsClassIIISparepart = isClassIII && scale.ScaleHandlerLeader.GetLegalData().ChangeCounter == 0;
                hoists.Add(new HoistContainer());
                hoists[1].ScaleHandler = scale.ScaleHandlerFollower;
                hoists[1].DescriptorText = followerText + " " + calibrationText.ToLower();
                hoists[1].DescriptorTranslation = followerTranslation + " " + calibrationTranslation.ToLower();
                hoists[1].IsClassIIISparepart = isClassIII && scale.ScaleHandlerFollower.GetLegalData().ChangeCounter == 0;
            }
            else
            {
                hoists[0].DescriptorText = calibrationText;
                hoists[0].DescriptorTranslation = calibrationTranslation;
                hoists[0].IsClassIIISparepart = isClassIII && scale.ScaleHandlerLeader.GetLegalData().ChangeCounter == 0;
            }

            try
            {
                // Starts at 0 and is replaced on both branches below before the comparison.
                uint pinCode =0;
                if (isClassIII)
                {
                    // Cancelling this dialog throws OperationCanceledException, which the first
                    // catch below handles without showing an error dialog.
                    pinCode = await GetUserInputForPin(_parentWindow, calibrationTranslation);
                } else
                {
                    // Without Class III no prompt is shown, and the handler's own PIN is used, so
                    // the comparison below always passes.
                    pinCode = hoists[0].ScaleHandler.SCALE_PIN_CODE;
                }

                // Only the leader's PIN is compared. The same value then unlocks every scale in
                // the list.
                if (pinCode != hoists[0].ScaleHandler.SCALE_PIN_CODE)
                {
                    await DialogManager.ShowMessageAsync(_parentWindow, "Wrong PIN", "The entered PIN is incorrect - see the SIC manual for details.", MessageDialogStyle.Affirmative);
                    return;
                }

                // Example: a safe working load of 400 kg gives each twin scale 200. This is
                // integer division on a ushort, so 401 also gives 200.
                ushort scaleCapacity = CoreManager.Instance.GetHoistSwlKg();
                if (isTwin)
                {
                    scaleCapacity /= 2; // Twin has half the capacity per scale
                }

                    // Runs before the unlock loop because it unlocks and locks scales on its own.
                    // A false result means no internet connection or no gravity zone was found,
                    // and it ends the whole sequence.
                    if (!await HandleClassIIISparepart(hoists, pinCode, scaleCapacity, _parentWindow))
                {
                    return;
                }

                for (int i= 0; i < hoists.Count; i++)
                {
                    // Every scale must be unlocked before any calibration starts. The first
                    // failure shows its localized result and returns.
                    var unlockResult = hoists[i].ScaleHandler.UnlockScale(pinCode);
                    if (unlockResult != UnlockScaleResult.UnlockScaleSuccess)
                    {
                        GMLog.Info($"{hoists[i].DescriptorText}. Could not unlock scale");
                        await DialogManager.ShowMessageAsync(_parentWindow, hoists[i].DescriptorTranslation, failureTranslation + ": " + unlockResult.ToLocalString(), MessageDialogStyle.Affirmative);
                        return;
                    }
                    GMLog.Info($"{hoists[i].DescriptorText}. Scale unlocked");
                }

                // Fetch the existing scale ID from the first hoist or a random one if zero.
                ushort scaleId = hoists[0].ScaleHandler.GetLegalData().ScaleId;
                // A zero ID gets a random replacement. The value is generated once and passed to
                // every scale, so both twin scales receive the same ID. It is written only for
                // non-Class III scales.
                if (scaleId == 0)
                {
                    scaleId = hoists[0].ScaleHandler.GetRandomScaleId();
                }

                // Completes each scale fully before moving to the next: zero, reference weight,
                // gain, gravity, capacity, position and ID. The user sees a separate set of
                // prompts for each scale.
                int index = 0;
                while (index < hoists.Count)
                {
                    // Perform zero point calibration using the attachment weight input by the user.
                    var zeroPointAttachmentWeight = await GetUserInputForZeroPointCalibration(_parentWindow, hoists[index].DescriptorTranslation);

                    // A negative dialog result is treated as an abort. All scales are locked
                    // before returning.
                    if (zeroPointAttachmentWeight < 0)
                    {
                        LockAllScales(hoists);
                        return;
                    }
                    // Keeps retrying until the scale reports something other than "no stable
                    // weight", or until 30 s have passed.
                    var zeroCalibrationResult = await PerformZeroPointCalibration(_parentWindow, hoists[index].DescriptorTranslation, hoists[index].ScaleHandler, zeroPointAttachmentWeight);

                    // Any result other than success, including a timeout that still reads "no
                    // stable weight", locks all scales and shows the localized reason.
                    if (zeroCalibrationResult != CalibrateZeroResult.CalibrateZeroResultSuccess)
                    {
                        GMLog.Error(hoists[index].DescriptorText + ". Calibrate zero failure. Result: " + zeroCalibrationResult.GetCustomAttributeDescription());
                        LockAllScales(hoists);
                        await DialogManager.ShowMessageAsync(_parentWindow, hoists[index].DescriptorTranslation, failureTranslation + ": " + zeroCalibrationResult.ToLocalString(), MessageDialogStyle.Affirmative);
                        return;
                    }

                    // Prompt the user to add the calibration weight.
                    await DialogManager.ShowMessageAsync(_parentWindow, hoists[index].DescriptorTranslation, Resources.LiftCalibrationWeight, MessageDialogStyle.Affirmative);

                    // Perform weight calibration using the calibration weight input by the user.
                    var calibrationWeight = await GetUserInputForGainCalibration(_parentWindow, hoists[index].DescriptorTranslation);
                    if (calibrationWeight < 0)
                    {
                        LockAllScales(hoists);
                        return;
                    }
                    // The gain step starts only after the user confirms the prompt above that the
                    // calibration weight has been added.
                    var weightCalibrationResult = await PerformGainCalibration(_parentWindow, hoists[index].DescriptorTranslation, hoists[index].ScaleHandler, calibrationWeight);
                    // The result is stored before it is checked, so it is kept on success and is
                    // later read by the success messages after the reboot.
                    hoists[index].ScaleGainCalibrationInfo = weightCalibrationResult;
                    if (weightCalibrationResult.Result != CalibrateGainResult.CalibrateGainResultSuccess)
                    {
                        LockAllScales(hoists);
                        // Builds two texts from the same gain and zero-offset values. The
                        // localized one is for the dialog; the English one, which also carries the
                        // reference weight, is for the log and telemetry.
                        string message = Resources.Failure + ": " + weightCalibrationResult.Result.ToLocalString() + Environment.NewLine + Environment.NewLine +
                                        $"{Resources.Calculated} {Resources.Gain}: {weightCalibrationResult.CalculatedGainGPerCount}{Resources.GramPerCount}." + Environment.NewLine +
                                        $"{Resources.Calculated} {Resources.Zero_offset}: {weightCalibrationResult.ZeroOffsetG}g. {Resources.MustBeZeroOrLower}";

                        var logMessage = "Reason for failure: " + weightCalibrationResult.Result.GetCustomAttributeDescription() + Environment.NewLine + Environment.NewLine +
                        $"Calculated gain: {weightCalibrationResult.CalculatedGainGPerCount}g/count." + Environment.NewLine +
                        $"Calculated zero offset: {weightCalibrationResult.ZeroOffsetG}g. Must be equal or below zero";

                        var scaleCalibrationFailureMessage = $"{hoists[index].DescriptorText}. {logMessage}{Environment.NewLine}CalibrationWeightG: {weightCalibrationResult.CalibrationWeightG}";

                        GMLog.Error(scaleCalibrationFailureMessage);
                        Core.Telemetry.TrackEvent(scaleCalibrationFailureMessage);

                        await DialogManager.ShowMessageAsync(_parentWindow, (hoists[index].DescriptorTranslation), message, MessageDialogStyle.Affirmative);
                        return;
                    }

                    // For Class III, the scale's stored local gravity is copied into its
                    // calibration gravity. A failed write locks all scales and aborts.
                    if (isClassIII)
                    {
                        // Retrieve the local gravity and set the calibration gravity.
                        float localGravityCalibrationMps = hoists[index].ScaleHandler.GetLegalData().LocalGravity;
                        var setGravityScaleResult = hoists[index].ScaleHandler.SetScaleCalibrationGravity(localGravityCalibrationMps);
                        if (setGravityScaleResult != ScaleChangeResult.ScaleChangeResultSuccess)
                        {
                            LockAllScales(hoists);
                            var logMessage = $"Could not set calibration gravity to {localGravityCalibrationMps}";
                            var scaleCalibrationFailureMessage = $"{hoists[index].DescriptorText}. {logMessage}";
                            GMLog.Error(scaleCalibrationFailureMessage);
                            Core.Telemetry.TrackEvent(scaleCalibrationFailureMessage);

                            await DialogManager.ShowMessageAsync(_parentWindow, hoists[index].DescriptorTranslation, $"{Resources.Failure}: {Resources.CouldNotSetCalibrationGravityTo} {localGravityCalibrationMps}", MessageDialogStyle.Affirmative);
                            return;
                        }
                        GMLog.Info($"{calibrationText}: Set calibration gravity to {localGravityCalibrationMps}");
                    }

                    // Capacity is written for every scale. Class III scales get their position and
                    // ID only in HandleClassIIISparepart, never in this loop.
                    hoists[index].ScaleHandler.SetScaleCapacity(scaleCapacity);
                    if (isTwin && !isClassIII)
                    {
                        // Index 0 becomes master and index 1 becomes slave, matching the order in
                        // which the list was built.
                        hoists[index].ScaleHandler.SetScalePosition(index == 0 ? ScalePosition.ScalePositionMaster : ScalePosition.ScalePositionSlave);
                    }
                    else if (!isTwin && !isClassIII)
                    {
                        hoists[index].ScaleHandler.SetScalePosition(ScalePosition.ScalePositionSingle);
                    }

                    if (!isClassIII)
                    {
                        hoists[index].ScaleHandler.SetScaleId(scaleId);
                    }

                    ++index;
                }

                // After the loop, if necessary, adjust the change counters to keep them aligned.
                if (isTwin && !isClassIII)
                {
                    // Only reached for non-Class III twins, after both scales have been calibrated
                    // in the loop.
                    var leaderChangeCounter = hoists[0].ScaleHandler.GetLegalData().ChangeCounter;
                    var followerChangeCounter = hoists[1].ScaleHandler.GetLegalData().ChangeCounter;
                    if (leaderChangeCounter != followerChangeCounter)
                    {
                        GMLog.Info($"Synchronising scale change counter. Leader change counter: {leaderChangeCounter}, Follower change counter: {followerChangeCounter}");
                        // The number of cycles equals the difference, so the counters match only
                        // if each unlock/lock cycle adds exactly one.
                        int counterDifferance = Math.Abs(leaderChangeCounter - followerChangeCounter);
                        // Picks the index of the scale with the lower counter. Example: leader 5
                        // and follower 3 give a difference of 2, index 1, and two unlock/lock
                        // cycles on the follower.
                        int shorterCounter = leaderChangeCounter > followerChangeCounter ? 1 : 0;
                        for (int i = 0; i < counterDifferance; i++)
                        {
                            hoists[shorterCounter].ScaleHandler.UnlockScale(pinCode);
                            hoists[shorterCounter].ScaleHandler.LockScale();
                        }
                    }
                }

                // Locks every scale after the counter sync and before the reboot.
                for (int i = 0; i < hoists.Count; i++)
                {
                    // Lock the scale after calibration.
                    hoists[i].ScaleHandler.LockScale();
                }

                // Reboot the hoist to verify the configuration and calibration.
                await RebootHoist(_parentWindow, calibrationText);

                // Wait for a stable measurement to confirm successful calibration.
                var measurement = await WaitForStableMeasurement(_parentWindow, calibrationTranslation, scale.ScaleHandlerLeader);
                // Only the leader's reading is checked. If it is not stable within
                // MAX_ZERO_TIME_MS after the reboot, the sequence ends with a failure dialog and
                // no success messages.
                if (measurement.MeasurementType == WeightMeasurementType.WeightMeasurementTypeNotStable)
                {
                    string technicalMessage = "Scale not stable after restart";
                    // Log unstable measurement as an error.
                    string scaleCalibrationFailureMessage = calibrationText + ". " + technicalMessage;
                    GMLog.Error(scaleCalibrationFailureMessage);
                    Core.Telemetry.TrackEvent(scaleCalibrationFailureMessage);

                    await DialogManager.ShowMessageAsync(_parentWindow, calibrationTranslation, Resources.Failure + ": " + Resources.ScaleNotStableAfterRestart, MessageDialogStyle.Affirmative);
                    return;
                }

                // If everything succeeded, show a success message.
                index = 0;
                // Shows one success dialog per scale, using the gain info stored during that
                // scale's gain step.
                while (index < hoists.Count)
                {
                    string resultMessage = Resources.ScaleCalibration + " " + Resources.CalibrateScaleWizardSuccessfulResultMessage + "." + Environment.NewLine + Environment.NewLine +
                                        $"{Resources.Calculated} {Resources.Gain}: {hoists[index].ScaleGainCalibrationInfo.CalculatedGainGPerCount}{Resources.GramPerCount}." + Environment.NewLine +
                                        $"{Resources.Calculated} {Resources.Zero_offset}: {hoists[index].ScaleGainCalibrationInfo.ZeroOffsetG}g. {Resources.MustBeZeroOrLower}";
                    string technicalMessage = "Calibration completed successfully!" + Environment.NewLine + Environment.NewLine +
                                        $"Calculated gain: {hoists[index].ScaleGainCalibrationInfo.CalculatedGainGPerCount}g/count." + Environment.NewLine +
                                        $"Calculated zero offset: {hoists[index].ScaleGainCalibrationInfo.ZeroOffsetG}g. Must be equal or below zero";
                    var scaleCalibrationSuccessMessage = $"{hoists[index].DescriptorText}. {technicalMessage}.{Environment.NewLine}calibrationWeightG: {hoists[index].ScaleGainCalibrationInfo.CalibrationWeightG}";
                    GMLog.Info(scaleCalibrationSuccessMessage);
                    Core.Telemetry.TrackEvent(scaleCalibrationSuccessMessage);

                    await DialogManager.ShowMessageAsync(_parentWindow, hoists[index].DescriptorTranslation, resultMessage, MessageDialogStyle.Affirmative);
                    ++index;
                }
            }
            catch (System.OperationCanceledException e)
            {
                // Reached when the PIN or change-counter dialog is cancelled. The exception is
                // only logged, and no dialog is shown.
                GMLog.Info(e);
                // This exception is thrown when the user cancels the calibration process.
            }
            catch (Valtabex.Message.Exceptions.NoResponseException noResponseEx)
            {
                // Communication loss is reported to telemetry and handed to CoreManager instead of
                // being shown here.
                Core.Telemetry.TrackEvent(calibrationText + ". Communication failure, no response");
                CoreManager.Instance.HandleNoConnectionToHoist(false, noResponseEx);
            }
            catch (System.Exception ex)
            {
                // Any other exception gets a generic dialog. The exception itself goes only to the
                // log.
                var message = "Unknown error occurred.";
                var technicalMessage = calibrationText + message;
                GMLog.Error(technicalMessage, ex);
                Core.Telemetry.TrackEvent(technicalMessage);

                await DialogManager.ShowMessageAsync(_parentWindow, calibrationTranslation, message, MessageDialogStyle.Affirmative);
            }
            finally
            {
                // The field holds whichever progress dialog was opened last, so only that one can
                // be closed here.
                if (progress != null && progress.IsOpen)
                {
                    await progress.CloseAsync();
                }
            }
        }

        // Handles the case where the scale starts with a calibration change counter of 0 and starts Class III calibration.
        private async Task<bool> HandleClassIIISparepart(System.Collections.Generic.List<HoistContainer> hoists, uint pin, ushort capacityKg, MetroWindow window)
        {
            // Returns true to continue calibration and false to abort. It takes no action unless
            // Class III is active and at least one scale is a spare part. It then handles three
            // cases: every scale is new, only the twin leader is new, or only the twin follower is
            // new.
            Valtabex.SettingsManager.Model.DigitalTwin.LegalData converterLegalData;

            // Filled from the user's input when every scale is new, or from the partner scale in
            // the mixed twin cases.
            byte lastValidChangeCounter = 0;
            float gravityZone = 0;
            if (!isClassIII)
            {
                // If the scale is not Class III, return true and continue with the calibration procedure.
                return true;
            }

            // No Sparepart detected? continue with the calibration procedure.
            if (!hoists.Any(h => h.IsClassIIISparepart))
            {
                return true;
            }

            string progressTitle = Resources.ScaleCalibration;
            string progressMessage = Resources.ScaleConfigProgressMessage;
            // When every scale is new, there is no partner to copy from. The counter comes from
            // the user, and the gravity zone comes from the web API, so an internet connection is
            // required first.
            if (hoists.All(h => h.IsClassIIISparepart))
            {
                // The check gives up after 3000 ms and is treated the same as no connection.
                if (!await Core.ConnectivityHelper.CheckForInternetConnectionAsync(timeoutMs: 3000))
                {
                    GMLog.Info("No internet available during class III scale calibration");
                    await DialogManager.ShowMessageAsync(_parentWindow, DialogTitle.InternetConnection.ToLocalString(), DialogMessage.NoInternetConnection.ToLocalString());
                    return false;
                }
                // Cancelling this dialog throws OperationCanceledException, which propagates to
                // the catch in ExecuteCalibrationDialogSequence.
                lastValidChangeCounter = await GetUserInputForChangeCounter(_parentWindow);
                ProductInfo product = CoreManager.Instance.GetProductInfo();
                ulong hoistSerialNumber = product.HoistSerialNumber.Value;
                // Legal data is looked up by the hoist serial number. Data marked invalid aborts
                // with a dialog.
                converterLegalData = await new MedicalScaleApi().GetLegalData(hoistSerialNumber);
                if (!converterLegalData.Valid)
                {
                    GMLog.Error($"No gravity zone found for serial: {hoistSerialNumber}");
                    await DialogManager.ShowMessageAsync(_parentWindow, DialogTitle.ScaleCalibrationFailedDialogTitle.ToLocalString(), DialogMessage.ScaleCalibrationFailedToGetGravityZoneMessage.ToLocalString());
                    return false;
                }
                else
                {
                    // The same gravity zone value is later written as both local gravity and
                    // calibration gravity.
                    gravityZone = (float)converterLegalData.GravityZone;
                }
                // Handle the case where the scale starts with a calibration change counter of 0 and starts Class III calibration. Likewise it applies to twin
                var newScaleId = hoists[0].ScaleHandler.GetRandomScaleId();
                // Non-cancelable indeterminate progress stays on screen while the writes run on a
                // worker thread through Task.Run.
                progress = await DialogManager.ShowProgressAsync(window, progressTitle, progressMessage, isCancelable: false);
                progress.SetIndeterminate();
                await Task.Run(() =>
                {
                    for (int i = 0; i < hoists.Count; i++)
                    {
                        ScalePosition scalePosition;

                        // One scale is single. With two scales, index 0 is master and index 1 is
                        // slave. The list built by ExecuteCalibrationDialogSequence has at most
                        // two entries.
                        if (hoists.Count == 1)
                        {
                            scalePosition = ScalePosition.ScalePositionSingle;
                        }
                        else if (i == 0)
                        {
                            scalePosition = ScalePosition.ScalePositionMaster;
                        }
                        else if (i == 1)
                        {
                            scalePosition = ScalePosition.ScalePositionSlave;
                        }
                        else
                        {
                            throw new InvalidOperationException("More than two hoists in twin configuration not supported");
                        }

                        // Unlock the scale and set the new gravity zone for the hoist.
                        hoists[i].ScaleHandler.UnlockScale(pin);
                        hoists[i].ScaleHandler.SetScaleLocalGravity(gravityZone);
                        hoists[i].ScaleHandler.SetScaleCalibrationGravity(gravityZone);
                        hoists[i].ScaleHandler.SetScaleId(newScaleId);
                        hoists[i].ScaleHandler.SetScaleCapacity(capacityKg);
                        hoists[i].ScaleHandler.SetScalePosition(scalePosition);
                        // The scale is locked after all values are written. The loop below then
                        // repeats unlock/lock until the counter is at least the entered value. If
                        // the counter is already at or above that value, no cycle runs.
                        hoists[i].ScaleHandler.LockScale();

                        // Step the change counter up until it reaches the last valid change counter.
                        while (hoists[i].ScaleHandler.GetLegalData().ChangeCounter < lastValidChangeCounter)
                        {
                            hoists[i].ScaleHandler.UnlockScale(pin);
                            hoists[i].ScaleHandler.LockScale();
                        }
                    }
                });
                // Closed here on success. If an exception is thrown inside the worker, the
                // caller's finally block closes it instead.
                await progress.CloseAsync();
            }
            else if (isTwin && hoists[0].IsClassIIISparepart)
            {
                // Handle the case where the leader starts with a calibration change counter of 0 and starts Class III calibration.
                progress = await DialogManager.ShowProgressAsync(window, progressTitle, progressMessage, isCancelable: false);
                progress.SetIndeterminate();
                await Task.Run(() =>
                {
                    // Leader is new, follower is not: the follower's local gravity, change counter
                    // and scale ID are copied onto the leader. The captured locals are assigned
                    // inside the worker lambda.
                    gravityZone = hoists[1].ScaleHandler.GetLegalData().LocalGravity;
                    lastValidChangeCounter = hoists[1].ScaleHandler.GetLegalData().ChangeCounter;
                    ushort newScaleId = hoists[1].ScaleHandler.GetLegalData().ScaleId;

                    hoists[0].ScaleHandler.UnlockScale(pin);
                    hoists[0].ScaleHandler.SetScaleLocalGravity(gravityZone);
                    hoists[0].ScaleHandler.SetScaleCalibrationGravity(gravityZone);
                    hoists[0].ScaleHandler.SetScaleId(newScaleId);
                    hoists[0].ScaleHandler.SetScaleCapacity(capacityKg);
                    // This branch is only reached in twin mode, so the leader is set as master.
                    hoists[0].ScaleHandler.SetScalePosition(ScalePosition.ScalePositionMaster);
                    hoists[0].ScaleHandler.LockScale();

                    // Step the change counter up until it matches the follower's change counter.
                    while (hoists[0].ScaleHandler.GetLegalData().ChangeCounter < lastValidChangeCounter)
                    {
                        hoists[0].ScaleHandler.UnlockScale(pin);
                        hoists[0].ScaleHandler.LockScale();
                    }
                });
                await progress.CloseAsync();
            }
            else if (isTwin && hoists[1].IsClassIIISparepart)
            {
                // Handle the case where the follower starts with a calibration change counter of 0 and starts Class III calibration.
                progress = await DialogManager.ShowProgressAsync(window, progressTitle, progressMessage, isCancelable: false);
                progress.SetIndeterminate();
                await Task.Run(() =>
                {
                    // Mirror of the leader case: the follower takes the leader's gravity, counter
                    // and ID, and is set as slave.
                    gravityZone = hoists[0].ScaleHandler.GetLegalData().LocalGravity;
                    lastValidChangeCounter = hoists[0].ScaleHandler.GetLegalData().ChangeCounter;
                    ushort newScaleId = hoists[0].ScaleHandler.GetLegalData().ScaleId;

                    hoists[1].ScaleHandler.UnlockScale(pin);
                    hoists[1].ScaleHandler.SetScaleLocalGravity(gravityZone);
                    hoists[1].ScaleHandler.SetScaleCalibrationGravity(gravityZone);
                    hoists[1].ScaleHandler.SetScaleId(newScaleId);
                    hoists[1].ScaleHandler.SetScaleCapacity(capacityKg);
                    hoists[1].ScaleHandler.SetScalePosition(ScalePosition.ScalePositionSlave);
                    hoists[1].ScaleHandler.LockScale();

                    // Step the change counter up until it matches the leader's change counter.
                    while (hoists[1].ScaleHandler.GetLegalData().ChangeCounter < lastValidChangeCounter)
                    {
                        hoists[1].ScaleHandler.UnlockScale(pin);
                        hoists[1].ScaleHandler.LockScale();
                    }
                });
                await progress.CloseAsync();
            }
            // Also reached after any of the three preparation branches, so the main sequence
            // continues with unlocking and calibration.
            return true;
        }

        // Handle PIN input for scale calibration wizard
        public async Task<uint> GetUserInputForPin(MetroWindow window, string title)
        {
            // Accepts 1000 to 9999. Cancelling throws instead of returning, and an accepted value
            // is cast to uint for comparison with the handler's PIN.
            var inputDialog = new IntegerNumberInputDialog(title, Resources.EnterScalePinCode, 1000, 9999, "");

            await DialogManager.ShowMetroDialogAsync(window, inputDialog);

            int dialogResult = await inputDialog.WaitForButtonPressAsync();

            await DialogManager.HideMetroDialogAsync(window, inputDialog);

            if (inputDialog.WasCancelled)
            {
                throw new OperationCanceledException("User cancelled PIN input");
            }

            return (uint)dialogResult;
        }

        // Handle input for event counter for class III scale calibration wizard
        public async Task<byte> GetUserInputForChangeCounter(MetroWindow window)
        {
            // The range 1 to 255 fits in a byte, so the cast below keeps accepted values
            // unchanged. The cast happens before the cancel check, but its value is discarded if
            // the user cancels.
            var inputDialog = new IntegerNumberInputDialog(DialogTitle.ScaleInputCounterDialogTitle.ToLocalString(),
                                                                            DialogMessage.ScaleInputCounterMessage.ToLocalString(), 1, 255, "");

            await DialogManager.ShowMetroDialogAsync(window, inputDialog);
            int dialogResult = await inputDialog.WaitForButtonPressAsync();

            byte result = (byte)dialogResult;

            await DialogManager.HideMetroDialogAsync(window, inputDialog);

            if (inputDialog.WasCancelled)
            {
                throw new OperationCanceledException("User cancelled event counter input");
            }

            return result;
        }


        // Handle Zero Calibration input and Execution for scale calibration wizard
        private async Task<int> GetUserInputForZeroPointCalibration(MetroWindow window, string title)
        {
            // Unlike the PIN and counter dialogs, this one throws nothing. The caller decides from
            // the returned number, treating a negative value as an abort.
            var inputDialog = new IntegerNumberInputDialog(title, string.Format(Resources.EnterWeightOfAttachments, MAXIMUM_ZERO_CALIBRATION_WEIGHT_GRAM), 0, MAXIMUM_ZERO_CALIBRATION_WEIGHT_GRAM, "");

            await DialogManager.ShowMetroDialogAsync(window, inputDialog);

            int result = await inputDialog.WaitForButtonPressAsync();

            await DialogManager.HideMetroDialogAsync(window, inputDialog);

            return result;
        }

        /// <summary>
        /// Calls CalibrateScaleZero every 100 ms while it reports "no stable weight" and less than
        /// 30 s have passed. Progress is elapsed time divided by 30000, capped at 1, so 12000 ms
        /// shows 0.4. On timeout the last "no stable weight" result is returned.
        /// </summary>
        private async Task<CalibrateZeroResult> PerformZeroPointCalibration(MetroWindow window, string title, ScaleHandler scaleHandler, int zeroPointWeight)
        {
            var timer = Stopwatch.StartNew();
            CalibrateZeroResult result = CalibrateZeroResult.CalibrateZeroResultNoStableWeight;
            progress = await DialogManager.ShowProgressAsync(window, title, Resources.CalibrateScaleWizardZeroRegistrationProgessMessage, isCancelable: false);
            while (timer.ElapsedMilliseconds < MAX_STABILIZATION_TIME_MS && result == CalibrateZeroResult.CalibrateZeroResultNoStableWeight)
            {
                // Progress is updated before each delay, so the bar lags the actual attempt by one
                // poll.
                progress.SetProgress(Math.Min(1, timer.ElapsedMilliseconds / (double)MAX_STABILIZATION_TIME_MS));
                await Task.Delay(100);
                result = scaleHandler.CalibrateScaleZero((uint)zeroPointWeight);
            }

            await progress.CloseAsync();

            return result;
        }

        /// <summary>
        /// Accepts 50000 to 400000 g. The limits also fill the prompt text through string.Format.
        /// </summary>
        private async Task<int> GetUserInputForGainCalibration(MetroWindow window, string title)
        {
            var inputDialog = new IntegerNumberInputDialog(title, string.Format(Resources.EnterCalibrationWeight, MINIMUM_GAIN_CALIBRATION_WEIGHT_GRAM, MAXIMUM_GAIN_CALIBRATION_WEIGHT_GRAM), MINIMUM_GAIN_CALIBRATION_WEIGHT_GRAM, MAXIMUM_GAIN_CALIBRATION_WEIGHT_GRAM, "");

            await DialogManager.ShowMetroDialogAsync(window, inputDialog);

            int result = await inputDialog.WaitForButtonPressAsync();

            await DialogManager.HideMetroDialogAsync(window, inputDialog);

            return result;
        }

        /// <summary>
        /// Same polling pattern as zero calibration. It returns the whole info object so that the
        /// caller can show the calculated gain, zero offset and reference weight.
        /// </summary>
        private async Task<ScaleGainCalibrationInfo> PerformGainCalibration(MetroWindow window, string title, ScaleHandler scaleHandler, int gainCalibrationWeight)
        {
            var timer = Stopwatch.StartNew();
            ScaleGainCalibrationInfo info = new ScaleGainCalibrationInfo();
            info.Result = CalibrateGainResult.CalibrateGainResultNoStableWeight;
            progress = await DialogManager.ShowProgressAsync(window, title, Resources.CalibrateScaleWizardWeightCalibrationProgressMessage, isCancelable: false);
            while (timer.ElapsedMilliseconds < MAX_STABILIZATION_TIME_MS && info.Result == CalibrateGainResult.CalibrateGainResultNoStableWeight)
            {
                progress.SetProgress(Math.Min(1, timer.ElapsedMilliseconds / (double)MAX_STABILIZATION_TIME_MS));
                await Task.Delay(100);
                // Each poll replaces the whole info object, so the value returned is from the last
                // attempt.
                info = scaleHandler.CalibrateScaleGain((uint)gainCalibrationWeight);
            }

            await progress.CloseAsync();

            return info;
        }

        // Handle verification for scale calibration wizard
        private async Task RebootHoist(MetroWindow window, string title)
        {
            // Runs the product reboot call on a worker thread behind indeterminate progress, then
            // waits RESTART_DELAY_MS before closing the dialog.
            progress = await DialogManager.ShowProgressAsync(window, title, Resources.RebootHoist, false);
            progress.SetIndeterminate();
            await Task.Run(() =>
            {
                CoreManager.Instance.Product.Reboot();
            });

            await Task.Delay(RESTART_DELAY_MS);
            await progress.CloseAsync();
        }

        /// <summary>
        /// Polls the scale every 100 ms for up to MAX_ZERO_TIME_MS, stopping as soon as the reading
        /// is anything other than "not stable". The last reading is returned, and the caller checks
        /// its type.
        /// </summary>
        private async Task<ScaleMeasurement> WaitForStableMeasurement(MetroWindow window, String title, ScaleHandler scaleHandler)
        {
            var timer = Stopwatch.StartNew();
            ScaleMeasurement measurement = new ScaleMeasurement();
            // Starting as "not stable" makes the loop run at least once and makes a timeout look
            // like an unstable reading to the caller.
            measurement.MeasurementType = WeightMeasurementType.WeightMeasurementTypeNotStable;
            progress = await DialogManager.ShowProgressAsync(window, title, Resources.WaitingForStableWeight, isCancelable: false);

            while (timer.ElapsedMilliseconds < MAX_ZERO_TIME_MS && measurement.MeasurementType == WeightMeasurementType.WeightMeasurementTypeNotStable)
            {
                progress.SetProgress(Math.Min(1, timer.ElapsedMilliseconds / (double)MAX_ZERO_TIME_MS));
                await Task.Delay(100);
                measurement = scaleHandler.GetScaleMeasurement();
            }

            await progress.CloseAsync();
            return measurement;
        }
    }
}
