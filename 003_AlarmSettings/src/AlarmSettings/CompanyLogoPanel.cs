/*
 * A settings panel where the user picks a company logo image, a title shown beside it and a hover
 * text shown as the logo's tooltip. Clicking the logo opens a file dialog, loads the image,
 * resizes the logo box and shifts the title box to fill the rest of the white strip, then raises
 * ImageChanged. Title edits raise TitleChanged, and hover-text edits refresh the logo's tooltip
 * through the ToolTip shared in from the constructor. The constructor must build the controls
 * before ApplyLanguage sets their texts.
 */
namespace AlarmSettings
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Net2Base.Generic;
    using Net2WebAttendanceMgr.Resources;

    public class CompanyLogoPanel : UserControl
    {
        public EventHandler ImageChanged;
        public EventHandler TitleChanged;
        ToolTip toolTip;
        /// <summary>
        /// The logo box is at most 120 by 40 pixels.
        /// </summary>
        const int MaxLogoWidth = 120;
        const int MaxLogoHeight = 40;
        IContainer components;
        Label logoTitleLabel;
        GroupBox imageGroupBox;
        Label clickLogoLabel;
        Panel logoPanel;
        PictureBox logoPictureBox;
        GroupBox textGroupBox;
        TextBox hoverTextBox;
        PictureBox leftIconPictureBox;
        TextBox titleTextBox;
        PictureBox rightIconPictureBox;

        public CompanyLogoPanel(ToolTip c)
        {
            this.toolTip = c;
            this.InitializeComponent();
            this.ApplyLanguage(c);
        }

        void ApplyLanguage(ToolTip c)
        {
            this.logoTitleLabel.Text = Lang.companyLogo;
            this.imageGroupBox.Text = Lang.companyImage;
            this.textGroupBox.Text = Lang.companyText;
            this.clickLogoLabel.Text = Lang.clickLogoText;
            c.SetToolTip(this.hoverTextBox, Lang.companyHoverText);
        }

        /// <summary>
        /// The value must not be null, since its size is read at once. Unlike a click, this raises
        /// no ImageChanged, and the panel disposes the image once another replaces it.
        /// </summary>
        public void SetLogoImage(Image value)
        {
            this.ApplyLogoImage(value);
        }

        /// <summary>
        /// The returned image is the one on display, so it is disposed when a later image is
        /// applied.
        /// </summary>
        public Image GetLogoImage()
        {
            return this.logoPictureBox.Image;
        }

        public void SetTitle(string value)
        {
            // Only null or empty falls back to the localized default; whitespace is kept.
            // Assigning a different text raises TitleChanged through the text box.
            if (string.IsNullOrEmpty(value))
            {
                this.titleTextBox.Text = Lang.zallerenAttendance;
            }
            else
            {
                this.titleTextBox.Text = value;
            }
        }

        public string GetTitle()
        {
            return this.titleTextBox.Text.Trim();
        }

        public void SetHoverText(string value)
        {
            // The TextChanged handler copies this text onto the logo's tooltip.
            this.hoverTextBox.Text = value;
        }

        public string GetHoverText()
        {
            return this.hoverTextBox.Text;
        }

        void logoPictureBox_Click(object c, EventArgs d)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = global::B.ImageFileFilter.A();
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // ImageChanged is raised only after the image is applied. An exception from a
                // subscriber is caught here too and shown as the same message, while a failed load
                // leaves the old image in place.
                try
                {
                    Image image = Image.FromFile(openFileDialog.FileName);
                    this.ApplyLogoImage(image);
                    EventHandler eventHandler = this.ImageChanged;
                    if (eventHandler != null)
                    {
                        eventHandler(this, EventArgs.Empty);
                    }
                }
                catch (Exception)
                {
                    FlexibleMessageBox.Show(Lang.invalidImageFile, Lang.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            openFileDialog.Dispose();
        }

        void ApplyLogoImage(Image c)
        {
            double num = (double)c.Width / (double)c.Height;
            int num2 = CompanyLogoPanel.MaxLogoWidth;
            int num3 = CompanyLogoPanel.MaxLogoHeight;
            double num4 = 3.0;
            int num5 = 26;
            int num6 = 468;
            int num7 = 5;
            // Ratios up to 3 keep full height: a 200×100 image gives ratio 2, a box of 80×40, top
            // 5.
            if (num <= num4)
            {
                num2 = (int)((double)CompanyLogoPanel.MaxLogoHeight * num);
            }
            else
            {
                // Wider images keep width 120 and shrink height, centred vertically: 400×100 gives
                // ratio 4, height 30, top 5 + 5 = 10.
                num3 = (int)((double)CompanyLogoPanel.MaxLogoHeight * (num4 / num));
                num7 += (CompanyLogoPanel.MaxLogoHeight - num3) / 2;
            }
            this.logoPictureBox.Top = num7;
            this.logoPictureBox.Width = num2;
            this.logoPictureBox.Height = num3;
            // The image shown before is released, and with it the file it was read from.
            Image previous = this.logoPictureBox.Image;
            this.logoPictureBox.Image = c;
            previous?.Dispose();
            // Left plus width is always 494: an 80-wide logo puts the title at 106 with width 388.
            this.titleTextBox.Left = num5 + num2;
            this.titleTextBox.Width = num6 - num2;
        }

        void hoverTextBox_TextChanged(object c, EventArgs d)
        {
            this.toolTip.SetToolTip(this.logoPictureBox, this.hoverTextBox.Text);
        }

        void titleTextBox_TextChanged(object c, EventArgs d)
        {
            EventHandler eventHandler = this.TitleChanged;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CompanyLogoPanel));
            this.logoTitleLabel = new Label();
            this.imageGroupBox = new GroupBox();
            this.rightIconPictureBox = new PictureBox();
            this.leftIconPictureBox = new PictureBox();
            this.clickLogoLabel = new Label();
            this.logoPanel = new Panel();
            this.titleTextBox = new TextBox();
            this.logoPictureBox = new PictureBox();
            this.textGroupBox = new GroupBox();
            this.hoverTextBox = new TextBox();
            this.imageGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.rightIconPictureBox)).BeginInit();
            ((ISupportInitialize)(this.leftIconPictureBox)).BeginInit();
            this.logoPanel.SuspendLayout();
            ((ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.textGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // logoTitleLabel
            // 
            this.logoTitleLabel.AutoSize = true;
            this.logoTitleLabel.Font = new Font(global::Resources.ResourceStrings.Text8(), 26.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.logoTitleLabel.Location = new Point(12, 4);
            this.logoTitleLabel.Name = global::Resources.ResourceStrings.Text20();
            this.logoTitleLabel.Size = new Size(226, 42);
            this.logoTitleLabel.TabIndex = 64;
            this.logoTitleLabel.Text = global::Resources.ResourceStrings.Text184();
            // 
            // imageGroupBox
            // 
            this.imageGroupBox.Anchor = AnchorStyles.Top;
            this.imageGroupBox.Controls.Add(this.rightIconPictureBox);
            this.imageGroupBox.Controls.Add(this.leftIconPictureBox);
            this.imageGroupBox.Controls.Add(this.clickLogoLabel);
            this.imageGroupBox.Controls.Add(this.logoPanel);
            this.imageGroupBox.Location = new Point(19, 50);
            this.imageGroupBox.Name = global::Resources.ResourceStrings.Text185();
            this.imageGroupBox.Size = new Size(537, 162);
            this.imageGroupBox.TabIndex = 65;
            this.imageGroupBox.TabStop = false;
            this.imageGroupBox.Text = global::Resources.ResourceStrings.Text186();
            // 
            // rightIconPictureBox
            // 
            this.rightIconPictureBox.Image = ((Image)(resources.GetObject(global::Resources.ResourceStrings.Text187())));
            this.rightIconPictureBox.Location = new Point(404, 100);
            this.rightIconPictureBox.Name = global::Resources.ResourceStrings.Text188();
            this.rightIconPictureBox.Size = new Size(24, 24);
            this.rightIconPictureBox.TabIndex = 4;
            this.rightIconPictureBox.TabStop = false;
            // 
            // leftIconPictureBox
            // 
            this.leftIconPictureBox.Image = ((Image)(resources.GetObject(global::Resources.ResourceStrings.Text189())));
            this.leftIconPictureBox.Location = new Point(98, 99);
            this.leftIconPictureBox.Name = global::Resources.ResourceStrings.Text190();
            this.leftIconPictureBox.Size = new Size(24, 24);
            this.leftIconPictureBox.TabIndex = 3;
            this.leftIconPictureBox.TabStop = false;
            // 
            // clickLogoLabel
            // 
            this.clickLogoLabel.Location = new Point(23, 119);
            this.clickLogoLabel.Name = global::Resources.ResourceStrings.Text191();
            this.clickLogoLabel.Size = new Size(492, 26);
            this.clickLogoLabel.TabIndex = 2;
            this.clickLogoLabel.Text = global::Resources.ResourceStrings.Text192();
            this.clickLogoLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // logoPanel
            // 
            this.logoPanel.BackColor = Color.White;
            this.logoPanel.Controls.Add(this.titleTextBox);
            this.logoPanel.Controls.Add(this.logoPictureBox);
            this.logoPanel.Location = new Point(18, 44);
            this.logoPanel.Name = global::Resources.ResourceStrings.Text193();
            this.logoPanel.Size = new Size(497, 50);
            this.logoPanel.TabIndex = 1;
            // 
            // titleTextBox
            // 
            this.titleTextBox.BackColor = SystemColors.Window;
            this.titleTextBox.BorderStyle = BorderStyle.None;
            this.titleTextBox.Font = new Font(global::Resources.ResourceStrings.Text194(), 15f, FontStyle.Bold);
            this.titleTextBox.Location = new Point(133, 14);
            this.titleTextBox.MaxLength = 20;
            this.titleTextBox.Name = global::Resources.ResourceStrings.Text195();
            this.titleTextBox.Size = new Size(361, 23);
            this.titleTextBox.TabIndex = 3;
            this.titleTextBox.Text = global::Resources.ResourceStrings.Text196();
            this.titleTextBox.TextAlign = HorizontalAlignment.Center;
            this.titleTextBox.TextChanged += new EventHandler(this.titleTextBox_TextChanged);
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.Cursor = Cursors.Hand;
            this.logoPictureBox.Image = ((Image)(resources.GetObject(global::Resources.ResourceStrings.Text197())));
            this.logoPictureBox.Location = new Point(8, 5);
            this.logoPictureBox.Name = global::Resources.ResourceStrings.Text198();
            this.logoPictureBox.Size = new Size(117, 40);
            this.logoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.logoPictureBox.TabIndex = 1;
            this.logoPictureBox.TabStop = false;
            this.logoPictureBox.Click += new EventHandler(this.logoPictureBox_Click);
            // 
            // textGroupBox
            // 
            this.textGroupBox.Anchor = AnchorStyles.Top;
            this.textGroupBox.Controls.Add(this.hoverTextBox);
            this.textGroupBox.Location = new Point(19, 261);
            this.textGroupBox.Name = global::Resources.ResourceStrings.Text199();
            this.textGroupBox.Size = new Size(537, 81);
            this.textGroupBox.TabIndex = 66;
            this.textGroupBox.TabStop = false;
            this.textGroupBox.Text = global::Resources.ResourceStrings.Text200();
            // 
            // hoverTextBox
            // 
            this.hoverTextBox.Location = new Point(18, 35);
            this.hoverTextBox.Name = global::Resources.ResourceStrings.Text201();
            this.hoverTextBox.Size = new Size(497, 27);
            this.hoverTextBox.TabIndex = 0;
            this.hoverTextBox.TextChanged += new EventHandler(this.hoverTextBox_TextChanged);
            // 
            // CompanyLogoPanel
            // 
            this.AutoScaleDimensions = new SizeF(8f, 19f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.textGroupBox);
            this.Controls.Add(this.imageGroupBox);
            this.Controls.Add(this.logoTitleLabel);            
            this.Font = new Font(global::Resources.ResourceStrings.Text8(), 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(4);
            this.Name = global::Resources.ResourceStrings.Text202();
            this.Size = new Size(574, 388);
            this.imageGroupBox.ResumeLayout(false);
            ((ISupportInitialize)(this.rightIconPictureBox)).EndInit();
            ((ISupportInitialize)(this.leftIconPictureBox)).EndInit();
            this.logoPanel.ResumeLayout(false);
            this.logoPanel.PerformLayout();
            ((ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.textGroupBox.ResumeLayout(false);
            this.textGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
