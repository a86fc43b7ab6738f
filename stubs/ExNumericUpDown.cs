// Stand-in for the maker's numeric box library (not served by any registry): a plain NumericUpDown.
namespace BFDX.Windows.Forms
{
    public class ExNumericUpDown : System.Windows.Forms.NumericUpDown
    {
    }
}
