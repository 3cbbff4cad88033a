using System.Windows.Forms;

namespace NetProwler
{
    /// <summary>A progress bar that fills from the bottom up.</summary>
    public class VerticalProgressBar : ProgressBar
    {
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x04;   // PBS_VERTICAL
                return cp;
            }
        }
    }
}
