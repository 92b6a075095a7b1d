/*
 * Declares the callback type for reporting a newly picked color.
 */
namespace ColorPicker3D
{
    using System.Windows.Media;

    public delegate void ColorChangedDelegate(Color color);
}
