using System;
using System.Collections.ObjectModel;
using Workbench.Core;


namespace Workbench.Model
{
    public class Widget : BindableBase
    {
        #region Constructors
        public Widget()
        {

        }
        #endregion


        #region Fields

        private string _titlePhoto;
        private string _titleIcon;
        private Enum _title;
        private int _titlePanelWidth;
        private ObservableCollection<string> _titleFeatures = new ObservableCollection<string>();
        private ObservableCollection<DataFieldModel> _uiFields = new ObservableCollection<DataFieldModel>();
        private IconModel _icon;
        private ButtonModel _button;
        private int _firstColumnWidth;
        private int _secondColumnWidth;
        private int _thirdColumnWidth;
        private int _fourthColumnWidth;
        #endregion
        #region Properties


        /// <summary>
        /// Path to the photo that the UC will use to display in title
        /// </summary>
        public string TitlePhoto
        {
            get { return _titlePhoto; }
            set
            {
                SetProperty(ref _titlePhoto, value);
            }
        }
        /// <summary>
        /// Path to the Icon that the UC will use to display in title
        /// </summary>
        public string TitleIcon
        {
            get { return _titleIcon; }
            set
            {
                SetProperty(ref _titleIcon, value);
            }
        }
        /// <summary>
        /// The title of the uc
        /// </summary>
        public Enum Title
        {
            get { return _title; }
            set
            {
                SetProperty(ref _title, value);
            }
        }
        /// <summary>
        /// The width of the side panel that contains the picture and the features list
        /// </summary>
        public int TitlePanelWidth
        {
            get { return _titlePanelWidth; }
            set
            {
                SetProperty(ref _titlePanelWidth, value);
            }
        }
        /// <summary>
        /// The features in string format that will be displayed in the messages UC
        /// </summary>
        public ObservableCollection<string> TitleFeatures
        {
            get { return _titleFeatures; }
            set
            {
                SetProperty(ref _titleFeatures, value);
            }
        }
        /// <summary>
        /// A list of the fields that are displayed in the UC
        /// </summary>
        public ObservableCollection<DataFieldModel> UIFields
        {
            get { return _uiFields; }
            set
            {
                SetProperty(ref _uiFields, value);
            }
        }
        /// <summary>
        /// The path to the icon that the UC will use to display in right side the title
        /// </summary>
        public IconModel RightSideTitleIcon
        {
            get { return _icon; }
            set
            {
                SetProperty(ref _icon, value);
            }
        }
        /// <summary>
        /// The Button model that will set the button of the UC
        /// </summary>
        public ButtonModel TitleButton
        {
            get { return _button; }
            set
            {
                SetProperty(ref _button, value);
            }
        }
        /// <summary>
        /// The width for all the elements in the first column
        /// </summary>
        public int FirstColumnWidth
        {
            get { return _firstColumnWidth; }
            set
            {
                SetProperty(ref _firstColumnWidth, value);
            }
        }
        /// <summary>
        /// The width for all the elements in the second column
        /// </summary>
        public int SecondColumnWidth
        {
            get { return _secondColumnWidth; }
            set
            {
                SetProperty(ref _secondColumnWidth, value);
            }
        }
        /// <summary>
        /// The width for all the elements in the third column
        /// </summary>
        public int ThirdColumnWidth
        {
            get { return _thirdColumnWidth; }
            set
            {
                SetProperty(ref _thirdColumnWidth, value);
            }
        }
        /// <summary>
        /// The width for all the elements in the fourth column
        /// </summary>
        public int FourthColumnWidth
        {
            get { return _fourthColumnWidth; }
            set
            {
                SetProperty(ref _fourthColumnWidth, value);
            }
        }

        #endregion
    }
}
