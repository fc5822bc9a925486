using System.Windows.Controls;

namespace Agilent.Ccl.Application.Gui.VectorImages
{
    /// <summary>
    /// KeysightLogoImage holds the logo shown in the About box footer as a vector image consisting of <see cref="System.Windows.Media.DrawingGroup"/> and <see cref="System.Windows.Media.DrawingImage"/>
    /// </summary>
    public partial class KeysightLogoImage : UserControl
    {
        /// <summary>
        /// Create KeysightLogoImage
        /// </summary>
        public KeysightLogoImage()
        {
            // InitializeComponent loads the XAML drawing.
            InitializeComponent();
        }
    }
}
