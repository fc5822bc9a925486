using System.Windows;

namespace Agilent.Ccl.Application.Gui.VectorImages
{
    /// <summary>
    /// EyeHeightMeasurementImage holds a vector image consisting of <see cref="System.Windows.Media.DrawingGroup"/> and <see cref="System.Windows.Media.DrawingImage"/>
    /// </summary>
    public partial class EyeHeightMeasurementImage : WaveformMeasurementVectorImageBase
    {
        /// <summary>
        /// Create EyeHeightMeasurementImage
        /// </summary>
        public EyeHeightMeasurementImage()
        {
            // InitializeComponent loads the XAML drawing and must run before DataContext is set.
            InitializeComponent();

            // Makes bindings in the XAML resolve against this control's own properties.
            DataContext = this;
        }
    }
}
