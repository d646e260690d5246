using Workbench.Controllers.SIC;
using System.Windows.Controls;

namespace Workbench.Views.SIC
{
    /// <summary>
    /// Interaction logic for WiFiView.xaml
    /// </summary>
    public partial class WiFiView : UserControl
    {
        /// <summary>
        /// Der Konstruktor der Klasse.
        /// Hier wird zuallererst der <see cref="WiFiController"/> mit dem <see cref="WiFiView"/> verknüpft.
        /// Danach wird die InitializeComponent-Methode aufgerufen.
        /// </summary>
        /// <param name="controller">Der Controller der Klasse</param>
        public WiFiView(WiFiController controller)
        {
            // Verknüpfen mit dem Controller
            this.DataContext = controller;

            // Initialisiert die Componenten
            InitializeComponent();
        }
    }
}
