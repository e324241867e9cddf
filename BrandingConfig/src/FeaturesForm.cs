/*
 * Defines an empty window form whose size and title come from InitializeComponent.
 */
using System.Windows.Forms;

namespace BrandingConfig
{
    public partial class FeaturesForm : Form
    {
        public FeaturesForm()
        {
            InitializeComponent();
        }
    }
}
