/*
 * An empty user control that only runs its designer setup and adds no behaviour.
 */
using System.Windows.Forms;

namespace ZalneLix
{
    public partial class UserControlDummy : UserControl
    {
        public UserControlDummy()
        {
            InitializeComponent();
        }
    }
}
