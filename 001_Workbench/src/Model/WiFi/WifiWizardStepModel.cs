using System.Collections.ObjectModel;
using System.Linq;
using Workbench.Core;

namespace Workbench.Model
{
    /// <summary>The steps of the Wi-Fi wizard (network, authentication, IP, DNS) and which one is shown.</summary>
    public class WifiWizardStepModel : BindableBase
    {
        private const string CurrentColor = "#FF005A9E", DoneColor = "#FF2E7D32", TodoColor = "#FFB0B0B0";
        private const string DoneGlyph = "\u2713";

        private ObservableCollection<WifiWizardStep> _steps = new ObservableCollection<WifiWizardStep>();
        public ObservableCollection<WifiWizardStep> Steps
        {
            get => _steps;
            set { SetProperty(ref _steps, value); CurrentStep = 0; }
        }

        private int _currentStep;
        /// <summary>The index of the step shown.</summary>
        public int CurrentStep
        {
            get => _currentStep;
            set
            {
                SetProperty(ref _currentStep, value);
                OnPropertyChanged(nameof(IsFirstStep));
                OnPropertyChanged(nameof(IsLastStep));
            }
        }

        public bool IsFirstStep => CurrentStep == 0;
        public bool IsLastStep => Steps != null && CurrentStep == Steps.Count - 1;

        private string _imageVisibility = Visibility.Collapsed.ToString();
        public string ImageVisibility
        {
            get => _imageVisibility;
            set => SetProperty(ref _imageVisibility, value);
        }

        /// <summary>The visibility values, as text for ImageVisibility.</summary>
        public enum Visibility
        {
            Visible,
            Hidden,
            Collapsed
        }

        private System.Windows.Visibility _contentVisibility = System.Windows.Visibility.Visible;
        /// <summary>Whether the step content is shown.</summary>
        public System.Windows.Visibility ContentVisibility
        {
            get => _contentVisibility;
            set => SetProperty(ref _contentVisibility, value);
        }

        /// <summary>Colours the step circles: the steps before the current one done, the current one highlighted.</summary>
        public void DrawSteps()
        {
            foreach (var (step, index) in Steps.Select((s, i) => (s, i)))
            {
                step.Status = new WifiWizardStepStatus
                {
                    BackgroundColor = index < CurrentStep ? DoneColor : index == CurrentStep ? CurrentColor : TodoColor,
                    FontFamily = "Segoe UI",
                    Content = index < CurrentStep ? DoneGlyph : (index + 1).ToString()
                };
            }
        }

        public void ShowNextStep(bool visible)
        {
            if (!IsLastStep)
            {
                CurrentStep++;
            }
            ContentVisibility = visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            DrawSteps();
        }

        public void ShowPreviousStep()
        {
            if (!IsFirstStep)
            {
                CurrentStep--;
            }
            ContentVisibility = System.Windows.Visibility.Visible;
            DrawSteps();
        }
    }

    public class WifiWizardStep : BindableBase
    {
        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private WifiWizardStepStatus _status;
        public WifiWizardStepStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }
    }

    /// <summary>How a step circle is drawn: its colour, font and text (the step number or a tick).</summary>
    public class WifiWizardStepStatus
    {
        public string BackgroundColor { get; set; }
        public string FontFamily { get; set; }
        public string Content { get; set; }
    }

    /// <summary>A label and value shown in the wizard (the controller's WifiInfoList).</summary>
    public class WifiInformation
    {
        public string Title { get; set; }
        public string Value { get; set; }
    }
}
