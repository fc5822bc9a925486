using System.Windows.Controls;

namespace Agilent.Ccl.Application.Gui.VectorImages
{
    /// <summary>
    /// Base of the waveform measurement images, each a vector drawing in a UserControl.
    /// </summary>
    public abstract class WaveformMeasurementVectorImageBase : UserControl
    {
    }
}
