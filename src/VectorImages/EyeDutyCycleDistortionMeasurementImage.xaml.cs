using System.Windows;

namespace Agilent.Ccl.Application.Gui.VectorImages
{
    /// <summary>
    /// EyeDutyCycleDistortionMeasurementImage holds a vector image consisting of <see cref="System.Windows.Media.DrawingGroup"/> and <see cref="System.Windows.Media.DrawingImage"/>
    /// </summary>
    public partial class EyeDutyCycleDistortionMeasurementImage : WaveformMeasurementVectorImageBase
    {
        /// <summary>
        /// Create EyeDutyCycleDistortionMeasurementImage
        /// </summary>
        public EyeDutyCycleDistortionMeasurementImage()
        {
            // InitializeComponent loads the XAML drawing and must run before DataContext is set.
            InitializeComponent();

            // Makes bindings in the XAML resolve against this control's own properties, such as
            // those inherited from the base.
            DataContext = this;
        }
    }
}
