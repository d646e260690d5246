/*
 * Runs a firmware upload wizard for the identified hoist. StartCommand calls HandleStart, which
 * lets the user pick a .hex file and keeps the product's modules whose type HexFileManager lists
 * as compatible with the file's firmware version. It then uploads to those modules one by one
 * through CoreManager. wizardGuide holds one step per module, a "Done" step and an untitled
 * closing step, and CurrentStep follows the module being uploaded. Results and failures reach the
 * user as message dialogs sent through the main window's event aggregator.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using MahApps.Metro.Controls;
using Workbench.Commands;
using Workbench.Core;
using Workbench.Core.Communication;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Extensions;
using Workbench.Model;
using Workbench.Views.PTA;
using UserControl = System.Windows.Controls.UserControl;

namespace Workbench.Controllers.PTA
{
    /// <summary>
    /// PTA firmware upload wizard: a chosen .hex is uploaded to every module of the identified hoist that takes it
    /// (CoreManager.AddFirmwareProperty / UploadFirmwareAsync), one wizard step per module, then "done"; a failed upload
    /// ends the wizard at its closing step.
    /// </summary>
    public class UploadFirmwareController : BindableBase, IController
    {
        private UserControl _view;
        /// <summary>
        /// Set from the start of the module loop until the finally block; while it is set,
        /// HandleStart returns at once, because the async void handler can be invoked again during
        /// an await.
        /// </summary>
        private bool _isUploading;

        public UserControl View
        {
            get { return _view; }
            set { SetProperty(ref _view, value); }
        }

        public WizardGuideModel wizardGuide { get; } = new WizardGuideModel();

        public ICommand StartCommand { get; }

        public UploadFirmwareController()
        {
            StartCommand = new RelayCommand<object>(x => HandleStart());
            View = new UploadFirmwareView(this);
        }

        private async void HandleStart()
        {
            var product = CoreManager.Instance.Product;
            // Nothing happens while an upload runs or when no product is identified.
            if (_isUploading || product == null)
            {
                return;
            }

            // Directory.CreateDirectory creates the firmware directory if it is missing and
            // returns it, so the dialog opens there.
            var ofd = new OpenFileDialog
            {
                InitialDirectory = Directory.CreateDirectory(HexFileManager.FirmwareDirectory).FullName,
                Filter = "hex files (*.hex)|*.hex|All files (*.*)|*.*",
                RestoreDirectory = true
            };
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var compatibleModules = HexFileManager.GetCompatibleModules(HexFileManager.ExtractFirmwareVersion(ofd.FileName));
            // A null compatibility list keeps no module, so the no-module message below is shown
            // instead of an upload.
            var modules = product.Modules.Where(m => compatibleModules != null && compatibleModules.Contains(m.GetModuleType())).ToList();
            if (modules.Count == 0)
            {
                InvokeDialogEvent(ViewHeader.QAUploadFirmwarePageHeader.ToLocalString(), $"No module of the hoist takes {Path.GetFileName(ofd.FileName)}.");
                return;
            }

            // The steps: one per module, "done", and the closing step.
            wizardGuide.CurrentStep = 0;
            // For modules A and B the steps are A, B, Done and the closing step, so index 2 (Count
            // - 2) marks success and index 3 (Count - 1) marks a failure.
            var steps = new ObservableCollection<WizardGuideStep>(modules.Select(m => new WizardGuideStep(m.GetModuleType().ToString())));
            steps.Add(new WizardGuideStep("Done"));
            steps.Add(new WizardGuideStep());
            wizardGuide.Steps = steps;

            _isUploading = true;
            try
            {
                for (int i = 0; i < modules.Count; i++)
                {
                    wizardGuide.CurrentStep = i;
                    try
                    {
                        CoreManager.Instance.AddFirmwareProperty(ofd.FileName, modules[i].GetModuleType());
                        await CoreManager.Instance.UploadFirmwareAsync(modules[i]);
                    }
                    catch (Exception ex)
                    {
                        GMLog.Error($"Firmware upload to {steps[i].Title} failed", ex);
                        // Jumping to the closing step and returning stops the loop, so later
                        // modules get no upload; the finally block still clears _isUploading.
                        wizardGuide.CurrentStep = steps.Count - 1;
                        InvokeDialogEvent(ViewHeader.QAUploadFirmwarePageHeader.ToLocalString(), $"Firmware upload to {steps[i].Title} failed: {ex.Message}");
                        return;
                    }
                }

                wizardGuide.CurrentStep = steps.Count - 2;
                InvokeDialogEvent("Uploaded firmware successfully", Path.GetFileName(ofd.FileName));
            }
            finally
            {
                _isUploading = false;
            }
        }

        private void InvokeDialogEvent(string title, string message)
        {
            WBMainWindowController.Instance.EventAggregator.SendMessage(new DialogEventArgs(title, message, DialogType.Message));
        }

        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            // The label is the enum name in upper case, not its localized text; Tag and
            // TargetPageType both come from this controller's type.
            return new HamburgerMenuGlyphItem
            {
                Label = ViewHeader.QAUploadFirmwareHamburgerHeader.ToString().ToUpper(),
                Glyph = "\uE898",
                Tag = GetType().Name,
                TargetPageType = GetType()
            };
        }

        public ViewHeader Header => ViewHeader.QAUploadFirmwarePageHeader;

        /// <summary>
        /// Nothing is polled or refreshed here; all work is done in HandleStart.
        /// </summary>
        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
        }
    }
}
