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
        /// Takes the pages in their order and shows the first one that is not concealed.
        /// </summary>
        protected void AddPages(IEnumerable<I_Controller> controllers)
        {
            pages.AddRange(controllers);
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

        private void AddButton(string text, int left, EventHandler click)
        {
            var button = new Button { Text = text, Bounds = new Rectangle(left, 462, 84, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            button.Click += click;
            Controls.Add(button);
        }
    }
}
