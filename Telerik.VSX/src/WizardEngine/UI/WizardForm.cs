using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Telerik.WizardFramework;
using Telerik.WizardFramework.UI;

namespace Telerik.VSX.WizardEngine.UI
{
    /// <summary>
    /// The wizard window: a header with the page's title, the page, and the Back, Next, Finish and
    /// Cancel buttons (named backButton, nextButton, finishButton and cancelButton). Back is off on
    /// the first page, Next and Finish only on the last. Finish gives Ok; Cancel or closing the
    /// window gives Cancel.
    /// </summary>
    public class WizardForm : Form, IWizardUI
    {
        private readonly Label titleLabel;
        private readonly Panel pagePanel;
        private readonly Button backButton;
        private readonly Button nextButton;
        private readonly Button finishButton;
        private readonly Button cancelButton;

        private IList<IWizardPage> pages;
        private int index;

        /// <summary>
        /// An exception thrown while moving between pages; it ends the wizard and is rethrown by Run.
        /// </summary>
        private Exception error;

        private WizardForm(string title, Icon icon, Bitmap background)
        {
            Text = title;
            Icon = icon;
            ClientSize = new Size(560, 400);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;

            titleLabel = new Label { Name = "titleLabel", Dock = DockStyle.Top, Height = 56, BackgroundImage = background, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(12, 0, 0, 0) };
            titleLabel.Font = new Font(Font.FontFamily, 11, FontStyle.Bold);
            pagePanel = new Panel { Name = "pagePanel", Dock = DockStyle.Fill, Padding = new Padding(12) };
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };

            cancelButton = CreateButton("cancelButton", "Cancel", buttonPanel);
            finishButton = CreateButton("finishButton", "Finish", buttonPanel);
            nextButton = CreateButton("nextButton", "Next >", buttonPanel);
            backButton = CreateButton("backButton", "< Back", buttonPanel);
            cancelButton.DialogResult = DialogResult.Cancel;
            CancelButton = cancelButton;
            backButton.Click += delegate { Step(-1); };
            nextButton.Click += delegate { Step(1); };
            finishButton.Click += delegate { Finish(); };

            Controls.Add(pagePanel);
            Controls.Add(buttonPanel);
            Controls.Add(titleLabel);
        }

        /// <summary>
        /// Makes the wizard window. The DTE is not used: the window is not parented to the host's
        /// main window.
        /// </summary>
        public static WizardForm Create(string title, Icon icon, Bitmap background, EnvDTE.DTE dte)
        {
            return new WizardForm(title, icon, background);
        }

        /// <summary>
        /// Shows the pages in order, from the first, in a modal window.
        /// </summary>
        public DataCollectionResult Run(IList<IWizardPage> pages)
        {
            this.pages = pages;
            error = null;
            ShowPage(0);
            DialogResult result = ShowDialog();
            pagePanel.Controls.Clear();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }

            return result == DialogResult.OK ? DataCollectionResult.Ok : DataCollectionResult.Cancel;
        }

        private static Button CreateButton(string name, string text, Control parent)
        {
            Button button = new Button { Name = name, Text = text, Width = 90 };
            parent.Controls.Add(button);
            return button;
        }

        private void ShowPage(int pageIndex)
        {
            index = pageIndex;
            if (index < pages.Count)
            {
                IWizardPage page = pages[index];
                page.OnEnter();
                pagePanel.Controls.Clear();
                pagePanel.Controls.Add(page.Control);
                titleLabel.Text = page.Title;
            }

            bool isLast = index >= pages.Count - 1;
            backButton.Enabled = index > 0;
            nextButton.Enabled = !isLast;
            finishButton.Enabled = isLast;
        }

        private void Step(int step)
        {
            try
            {
                pages[index].OnLeave();
                ShowPage(index + step);
            }
            catch (Exception e)
            {
                error = e;
                DialogResult = DialogResult.Cancel;
            }
        }

        private void Finish()
        {
            try
            {
                if (index < pages.Count)
                {
                    pages[index].OnLeave();
                }

                DialogResult = DialogResult.OK;
            }
            catch (Exception e)
            {
                error = e;
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
