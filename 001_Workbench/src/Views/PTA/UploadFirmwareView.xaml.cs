/*
 * Draws the status markers of a firmware-upload wizard and redraws them whenever the wizard model
 * raises PropertyChanged. The view binds to the controller's wizardGuide model and paints the
 * initial state once. After that it reacts to step changes by marking steps as passed (green with
 * a symbol font), failed (red) or current (blue), with later steps shown in grey. The start button
 * runs the controller's StartCommand. previousIndex holds the last step reached before the final
 * one, so reaching the final step can tell passed steps from failed ones.
 */
using System.ComponentModel;
using Workbench.Controllers.PTA;
using Workbench.Model;

namespace Workbench.Views.PTA
{
    /// <summary>
    /// Interaction logic for UploadFirmwareView.xaml
    /// </summary>
    public partial class UploadFirmwareView
    {
        private const string currentStepColor = "DeepSkyBlue";
        private const string currentStepFont = "Open Sans";
        private const string nextStepColor = "LightGray";
        private const string failedStepColor = "Red";
        private const string failedStepFont = "Segoe MDL2 Assets";
        private const string failedStepSymbol = "\uEDAE";
        private const string passedStepColor = "Green";
        private const string passedStepFont = "Segoe MDL2 Assets";
        private const string passedStepSymbol = "\uE73E";

        /// <summary>
        /// Starts at 0 and is updated only for non-final steps that lie beyond the first added
        /// step.
        /// </summary>
        private int previousIndex;

        private UploadFirmwareController _controller;
        /// <summary>
        /// The initial drawing happens before subscribing, so each later PropertyChanged only
        /// applies changes on top of it.
        /// </summary>
        public UploadFirmwareView(UploadFirmwareController controller)
        {
            _controller = controller;
            this.DataContext = _controller.wizardGuide;

            InitializeComponent();
            DrawSteps();

            _controller.wizardGuide.PropertyChanged += CurrentStep_ValueChanged;
        }

        /// <summary>
        /// Resets every marker. When the first step is visited, the model's current step is painted
        /// as current, and the other steps are grey. Each label is the step's 1-based position,
        /// except the last step, whose label is blank.
        /// </summary>
        private void DrawSteps()
        {
            foreach (WizardGuideStep step in _controller.wizardGuide.Steps)
            {
                int stepIndex = _controller.wizardGuide.Steps.IndexOf(step);

                if (_controller.wizardGuide.IsItFirstStep(stepIndex))
                {
                    DrawCurrentStep(_controller.wizardGuide.CurrentStep);
                }
                else
                {
                    DrawFollowingStep(stepIndex);
                }

                if (_controller.wizardGuide.IsItLastStep(stepIndex))
                {
                    step.Status.Content = "";
                }
                else
                {
                    step.Status.Content = (stepIndex + 1).ToString(); ;
                }
            }
        }

        private void DrawCurrentStep(int stepIndex)
        {
            _controller.wizardGuide.Steps[stepIndex].Status.BackgroundColor = currentStepColor;
            _controller.wizardGuide.Steps[stepIndex].Status.FontFamily = currentStepFont;
        }

        private void DrawFollowingStep(int stepIndex)
        {
            _controller.wizardGuide.Steps[stepIndex].Status.BackgroundColor = nextStepColor;
            _controller.wizardGuide.Steps[stepIndex].Status.FontFamily = currentStepFont;
        }

        private void DrawFailedStep(int stepIndex)
        {
            _controller.wizardGuide.Steps[stepIndex].Status.BackgroundColor = failedStepColor;
            _controller.wizardGuide.Steps[stepIndex].Status.FontFamily = failedStepFont;
            _controller.wizardGuide.Steps[stepIndex].Status.Content = failedStepSymbol;
        }

        private void DrawPassedStep(int stepIndex)
        {
            _controller.wizardGuide.Steps[stepIndex].Status.BackgroundColor = passedStepColor;
            _controller.wizardGuide.Steps[stepIndex].Status.FontFamily = passedStepFont;
            _controller.wizardGuide.Steps[stepIndex].Status.Content = passedStepSymbol;
        }

        private void StartButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            _controller.StartCommand.Execute(null);
        }

        /// <summary>
        /// Runs on any property change of the model, not only CurrentStep. On reaching the final
        /// step from an earlier one, steps below previousIndex become passed and the rest up to the
        /// final step become failed; for example, with 5 steps, previousIndex 2 and current 4,
        /// steps 0 and 1 are passed, 2 and 3 are failed and 4 is current.
        /// </summary>
        private void CurrentStep_ValueChanged(object sender, PropertyChangedEventArgs e)
        {
            int firstAddedStepIndex = _controller.wizardGuide.GetIndexOfFirstAddedStep();
            int lastAddedStepIndex = _controller.wizardGuide.GetIndexOfLastAddedStep();
            int currentStep = ((WizardGuideModel)sender).CurrentStep;

            if (currentStep == _controller.wizardGuide.Steps.Count - 1)
            {
                if (previousIndex < currentStep)
                {
                    if (previousIndex > 0)
                    {
                        for (int i = 0; i < previousIndex; i++)
                        {
                            DrawPassedStep(i);
                        }
                    }

                    for (int i = previousIndex; i < currentStep; i++)
                    {
                        DrawFailedStep(i);
                    }
                }

                DrawCurrentStep(currentStep);
            }
            else
            {
                // Moving past the first added step marks every step from it up to the current one
                // as passed; otherwise all markers are redrawn from scratch.
                if (currentStep > firstAddedStepIndex)
                {
                    for (int i = firstAddedStepIndex; i < currentStep; i++)
                    {
                        DrawPassedStep(i);
                    }

                    DrawCurrentStep(currentStep);

                    previousIndex = currentStep;
                }
                else
                {
                    DrawSteps();
                }
            }
        }
    }
}
