using System.Collections.ObjectModel;
using Workbench.Core;

namespace Workbench.Model
{
    /// <summary>
    /// The steps of the PTA firmware upload wizard (UploadFirmwareView draws them): the steps the controller added
    /// (one per module to upload, then "done"), followed by a closing step without a number, which the wizard jumps to
    /// when a step fails (the view then draws the steps from the failed one on as failed).
    /// </summary>
    public class WizardGuideModel : BindableBase
    {
        private ObservableCollection<WizardGuideStep> _steps = new ObservableCollection<WizardGuideStep>();
        public ObservableCollection<WizardGuideStep> Steps
        {
            get => _steps;
            set => SetProperty(ref _steps, value);
        }

        private int _currentStep;
        /// <summary>The index of the step in progress.</summary>
        public int CurrentStep
        {
            get => _currentStep;
            set => SetProperty(ref _currentStep, value);
        }

        public bool IsItFirstStep(int stepIndex) => stepIndex == 0;

        public bool IsItLastStep(int stepIndex) => stepIndex == Steps.Count - 1;

        public int GetIndexOfFirstAddedStep() => 0;

        public int GetIndexOfLastAddedStep() => Steps.Count - 2;
    }

    public class WizardGuideStep : BindableBase
    {
        public WizardGuideStep(string title = "")
        {
            Title = title;
        }

        /// <summary>What the step does (the module it uploads to).</summary>
        public string Title { get; }

        public WizardGuideStepStatus Status { get; } = new WizardGuideStepStatus();
    }

    /// <summary>How a step circle is drawn; the view sets it while the wizard runs.</summary>
    public class WizardGuideStepStatus : BindableBase
    {
        private string _backgroundColor = "LightGray";
        public string BackgroundColor
        {
            get => _backgroundColor;
            set => SetProperty(ref _backgroundColor, value);
        }

        private string _fontFamily = "Open Sans";
        public string FontFamily
        {
            get => _fontFamily;
            set => SetProperty(ref _fontFamily, value);
        }

        private string _content = string.Empty;
        public string Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }
    }
}
