using System.Windows.Forms;

namespace B
{
    public static class ControlLayout
    {
        /// <summary>Disposes a container's children before it is rebuilt.</summary>
        public static void A(Control container)
        {
            while (container.Controls.Count > 0)
            {
                container.Controls[0].Dispose();
            }
        }

        /// <summary>Begins a bulk update of a container.</summary>
        public static void B(Control container)
        {
            container.SuspendLayout();
        }

        /// <summary>Ends the bulk update and lays the container out again.</summary>
        public static void b(Control container)
        {
            container.ResumeLayout(true);
        }
    }
}
