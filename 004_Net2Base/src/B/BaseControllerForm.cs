using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Net2MgrBase.Controller;

namespace B
{
    /// <summary>
    /// A configuration form that shows one page at a time where the page controllers place their panels,
    /// moves between the pages that are not concealed, and saves every page that changed once all are valid.
    /// </summary>
    public class BaseControllerForm : Form
    {
        private readonly List<I_Controller> pages = new List<I_Controller>();
        private int current = -1;

        public BaseControllerForm()
        {
            ClientSize = new Size(650, 500);
            AddButton("Save", 558, (sender, e) => Save());
            AddButton(">", 466, (sender, e) => Next());
            AddButton("<", 374, (sender, e) => Back());
        }

        public I_Controller CurrentPage
        {
            get { return current < 0 ? null : pages[current]; }
        }

        /// <summary>
        /// Takes the pages in their order, widens the window to hold every page's panel with the buttons below it,
        /// and shows the first page that is not concealed.
        /// </summary>
        protected void AddPages(IEnumerable<I_Controller> controllers)
        {
            pages.AddRange(controllers);
            FitPanels();
            Next();
        }

        public void Next()
        {
            Move(1);
        }

        public void Back()
        {
            Move(-1);
        }

        /// <summary>
        /// Writes every changed page when all pages are valid; false, and nothing written, otherwise.
        /// </summary>
        public bool Save()
        {
            if (!pages.All(page => page.IsValid()))
            {
                return false;
            }
            foreach (I_Controller page in pages.Where(page => page.IsChanged()))
            {
                page.WriteSettings();
            }
            return true;
        }

        private void Move(int step)
        {
            for (int index = current + step; index >= 0 && index < pages.Count; index += step)
            {
                if (!pages[index].MustBeConcealed)
                {
                    CurrentPage?.DeActivate();
                    current = index;
                    pages[index].Activate();
                    return;
                }
            }
        }

        /// <summary>
        /// Grows the client area to the panels' right and bottom edges, with the margin left of them and room for
        /// the buttons, pinning the panels meanwhile so that their anchors then hold to the new size.
        /// </summary>
        private void FitPanels()
        {
            List<Control> panels = Controls.OfType<Control>().Where(control => !(control is Button)).ToList();
            if (panels.Count == 0)
            {
                return;
            }
            List<AnchorStyles> anchors = panels.ConvertAll(panel => panel.Anchor);
            panels.ForEach(panel => panel.Anchor = AnchorStyles.Top | AnchorStyles.Left);
            ClientSize = new Size(Math.Max(ClientSize.Width, panels.Max(panel => panel.Right + panel.Left)), Math.Max(ClientSize.Height, panels.Max(panel => panel.Bottom) + 48));
            for (int index = 0; index < panels.Count; index++)
            {
                panels[index].Anchor = anchors[index];
            }
        }

        private void AddButton(string text, int left, EventHandler click)
        {
            var button = new Button { Text = text, Bounds = new Rectangle(left, 462, 84, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            button.Click += click;
            Controls.Add(button);
        }
    }
}
