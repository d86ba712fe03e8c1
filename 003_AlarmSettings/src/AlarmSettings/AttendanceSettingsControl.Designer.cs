namespace AlarmSettings
{
    using A;

    using Resources;

    using System = global::System;
    using ComponentModel = global::System.ComponentModel;
    using Drawing = global::System.Drawing;
    using Windows = global::System.Windows;

    public partial class AttendanceSettingsControl :
        Windows.Forms.UserControl
    {
        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool bDisposing)
        {
            if (bDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(bDisposing);
        }

        private ComponentModel.IContainer components;

        [global::System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            mainPanel = new Windows.Forms.Panel();
            scrollPanel = new Windows.Forms.Panel();
            contentPanel = new Windows.Forms.Panel();
            inactiveUserGroupBox = new Windows.Forms.GroupBox();
            ignoreCompletelyRadioButton = new Windows.Forms.RadioButton();
            showAsAbsentRadioButton = new Windows.Forms.RadioButton();
            autoLogOutGroupBox = new Windows.Forms.GroupBox();
            autoLogOutPanel = new Windows.Forms.Panel();
            autoLogOutMinutesUnitLabel = new Windows.Forms.Label();
            autoLogOutMinutesUpDown = new Windows.Forms.NumericUpDown();
            autoLogOutAfterLabel = new Windows.Forms.Label();
            autoLogOutLabel = new Windows.Forms.Label();
            autoLogOutCheckBox = new Windows.Forms.CheckBox();
            extraFieldGroupBox = new Windows.Forms.GroupBox();
            extraFieldComboBox = new Windows.Forms.ComboBox();
            extraFieldLabel = new Windows.Forms.Label();
            roleGroupBox = new Windows.Forms.GroupBox();
            roleComboBox = new Windows.Forms.ComboBox();
            roleLabel = new Windows.Forms.Label();
            presenceSelectionGroupBox = new Windows.Forms.GroupBox();
            singleClickLabel = new Windows.Forms.Label();
            singleClickDescriptionLabel = new Windows.Forms.Label();
            singleClickCheckBox = new Windows.Forms.CheckBox();
            dailyClearGroupBox = new Windows.Forms.GroupBox();
            dailyClearPanel = new Windows.Forms.Panel();
            cancelClearHoursUnitLabel = new Windows.Forms.Label();
            cancelClearHoursUpDown = new Windows.Forms.NumericUpDown();
            cancelClearLabel = new Windows.Forms.Label();
            clearDelayHoursUnitLabel = new Windows.Forms.Label();
            clearDelayHoursUpDown = new Windows.Forms.NumericUpDown();
            clearDelayLabel = new Windows.Forms.Label();
            overtimeReaderComboBox = new Windows.Forms.ComboBox();
            overtimeReaderLabel = new Windows.Forms.Label();
            clearMinutesUnitLabel = new Windows.Forms.Label();
            clearHoursUnitLabel = new Windows.Forms.Label();
            clearMinutesUpDown = new Windows.Forms.NumericUpDown();
            clearHoursUpDown = new Windows.Forms.NumericUpDown();
            clearTimeLabel = new Windows.Forms.Label();
            dailyClearWarningLabel = new Windows.Forms.Label();
            dailyClearCheckBox = new Windows.Forms.CheckBox();
            dailyClearLabel = new Windows.Forms.Label();
            headerLabel = new Windows.Forms.Label();
            imagesGroupBox = new Windows.Forms.GroupBox();
            suppressUserImagesLabel = new Windows.Forms.Label();
            suppressUserImagesCheckBox = new Windows.Forms.CheckBox();
            mainPanel.SuspendLayout();
            scrollPanel.SuspendLayout();
            contentPanel.SuspendLayout();
            inactiveUserGroupBox.SuspendLayout();
            autoLogOutGroupBox.SuspendLayout();
            autoLogOutPanel.SuspendLayout();
            ((ComponentModel.ISupportInitialize)(autoLogOutMinutesUpDown)).BeginInit();
            extraFieldGroupBox.SuspendLayout();
            roleGroupBox.SuspendLayout();
            presenceSelectionGroupBox.SuspendLayout();
            dailyClearGroupBox.SuspendLayout();
            dailyClearPanel.SuspendLayout();
            ((ComponentModel.ISupportInitialize)(cancelClearHoursUpDown)).BeginInit();
            ((ComponentModel.ISupportInitialize)(clearDelayHoursUpDown)).BeginInit();
            ((ComponentModel.ISupportInitialize)(clearMinutesUpDown)).BeginInit();
            ((ComponentModel.ISupportInitialize)(clearHoursUpDown)).BeginInit();
            imagesGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.Anchor = (((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Bottom) | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            mainPanel.Controls.Add(scrollPanel);
            mainPanel.Controls.Add(headerLabel);
            mainPanel.Font = new Drawing.Font(Resources.ResourceStrings.Text8(), 12, Drawing.FontStyle.Regular, Drawing.GraphicsUnit.Point, ((byte)(0)));
            mainPanel.Location = new Drawing.Point(0, 0);
            mainPanel.Name = Resources.ResourceStrings.Text23();
            mainPanel.Size = new Drawing.Size(574, 388);
            mainPanel.TabIndex = 2;
            // 
            // scrollPanel
            // 
            scrollPanel.Anchor = (((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Bottom) | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            scrollPanel.AutoScroll = true;
            scrollPanel.Controls.Add(contentPanel);
            scrollPanel.Location = new Drawing.Point(19, 48);
            scrollPanel.Name = Resources.ResourceStrings.Text16();
            scrollPanel.Size = new Drawing.Size(537, 337);
            scrollPanel.TabIndex = 63;
            // 
            // contentPanel
            // 
            contentPanel.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            contentPanel.Controls.Add(imagesGroupBox);
            contentPanel.Controls.Add(inactiveUserGroupBox);
            contentPanel.Controls.Add(autoLogOutGroupBox);
            contentPanel.Controls.Add(extraFieldGroupBox);
            contentPanel.Controls.Add(roleGroupBox);
            contentPanel.Controls.Add(presenceSelectionGroupBox);
            contentPanel.Controls.Add(dailyClearGroupBox);
            contentPanel.Location = new Drawing.Point(0, 0);
            contentPanel.Name = Resources.ResourceStrings.Text24();
            contentPanel.Size = new Drawing.Size(537, 721);
            contentPanel.TabIndex = 68;
            // 
            // inactiveUserGroupBox
            // 
            inactiveUserGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            inactiveUserGroupBox.Controls.Add(ignoreCompletelyRadioButton);
            inactiveUserGroupBox.Controls.Add(showAsAbsentRadioButton);
            inactiveUserGroupBox.Location = new Drawing.Point(2, 586);
            inactiveUserGroupBox.Name = Resources.ResourceStrings.Text25();
            inactiveUserGroupBox.Size = new Drawing.Size(527, 63);
            inactiveUserGroupBox.TabIndex = 72;
            inactiveUserGroupBox.TabStop = false;
            inactiveUserGroupBox.Text = Resources.ResourceStrings.Text26();
            // 
            // ignoreCompletelyRadioButton
            // 
            ignoreCompletelyRadioButton.AutoSize = true;
            ignoreCompletelyRadioButton.CheckAlign = Drawing.ContentAlignment.MiddleRight;
            ignoreCompletelyRadioButton.Checked = true;
            ignoreCompletelyRadioButton.Location = new Drawing.Point(232, 31);
            ignoreCompletelyRadioButton.Name = Resources.ResourceStrings.Text27();
            ignoreCompletelyRadioButton.RightToLeft = Windows.Forms.RightToLeft.Yes;
            ignoreCompletelyRadioButton.Size = new Drawing.Size(143, 23);
            ignoreCompletelyRadioButton.TabIndex = 1;
            ignoreCompletelyRadioButton.TabStop = true;
            ignoreCompletelyRadioButton.Text = Resources.ResourceStrings.Text28();
            ignoreCompletelyRadioButton.UseVisualStyleBackColor = true;
            // 
            // showAsAbsentRadioButton
            // 
            showAsAbsentRadioButton.AutoSize = true;
            showAsAbsentRadioButton.CheckAlign = Drawing.ContentAlignment.MiddleRight;
            showAsAbsentRadioButton.Location = new Drawing.Point(10, 31);
            showAsAbsentRadioButton.Name = Resources.ResourceStrings.Text29();
            showAsAbsentRadioButton.RightToLeft = Windows.Forms.RightToLeft.Yes;
            showAsAbsentRadioButton.Size = new Drawing.Size(128, 23);
            showAsAbsentRadioButton.TabIndex = 0;
            showAsAbsentRadioButton.TabStop = true;
            showAsAbsentRadioButton.Text = Resources.ResourceStrings.Text30();
            showAsAbsentRadioButton.UseVisualStyleBackColor = true;
            // 
            // autoLogOutGroupBox
            // 
            autoLogOutGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            autoLogOutGroupBox.Controls.Add(autoLogOutPanel);
            autoLogOutGroupBox.Controls.Add(autoLogOutLabel);
            autoLogOutGroupBox.Controls.Add(autoLogOutCheckBox);
            autoLogOutGroupBox.Location = new Drawing.Point(2, 216);
            autoLogOutGroupBox.Name = Resources.ResourceStrings.Text31();
            autoLogOutGroupBox.Size = new Drawing.Size(527, 95);
            autoLogOutGroupBox.TabIndex = 70;
            autoLogOutGroupBox.TabStop = false;
            autoLogOutGroupBox.Text = Resources.ResourceStrings.Text32();
            // 
            // autoLogOutPanel
            // 
            autoLogOutPanel.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            autoLogOutPanel.Controls.Add(autoLogOutMinutesUnitLabel);
            autoLogOutPanel.Controls.Add(autoLogOutMinutesUpDown);
            autoLogOutPanel.Controls.Add(autoLogOutAfterLabel);
            autoLogOutPanel.Enabled = false;
            autoLogOutPanel.Location = new Drawing.Point(6, 43);
            autoLogOutPanel.Name = Resources.ResourceStrings.Text33();
            autoLogOutPanel.Size = new Drawing.Size(509, 46);
            autoLogOutPanel.TabIndex = 2;
            // 
            // autoLogOutMinutesUnitLabel
            // 
            autoLogOutMinutesUnitLabel.AutoSize = true;
            autoLogOutMinutesUnitLabel.Location = new Drawing.Point(243, 12);
            autoLogOutMinutesUnitLabel.Name = Resources.ResourceStrings.Text34();
            autoLogOutMinutesUnitLabel.Size = new Drawing.Size(33, 19);
            autoLogOutMinutesUnitLabel.TabIndex = 80;
            autoLogOutMinutesUnitLabel.Text = Resources.ResourceStrings.Text35();
            // 
            // autoLogOutMinutesUpDown
            // 
            autoLogOutMinutesUpDown.Location = new Drawing.Point(162, 10);
            autoLogOutMinutesUpDown.Maximum = new decimal(new int[] {
                999999,
                0,
                0,
                0});
            autoLogOutMinutesUpDown.Name = Resources.ResourceStrings.Text36();
            autoLogOutMinutesUpDown.Size = new Drawing.Size(75, 27);
            autoLogOutMinutesUpDown.TabIndex = 79;
            autoLogOutMinutesUpDown.Value = new decimal(new int[] {
                720,
                0,
                0,
                0});
            autoLogOutMinutesUpDown.ValueChanged += new System.EventHandler(OnAutoLogOutMinutesChanged);
            // 
            // autoLogOutAfterLabel
            // 
            autoLogOutAfterLabel.AutoSize = true;
            autoLogOutAfterLabel.Location = new Drawing.Point(3, 14);
            autoLogOutAfterLabel.Name = Resources.ResourceStrings.Text37();
            autoLogOutAfterLabel.Size = new Drawing.Size(128, 19);
            autoLogOutAfterLabel.TabIndex = 0;
            autoLogOutAfterLabel.Text = Resources.ResourceStrings.Text38();
            // 
            // autoLogOutLabel
            // 
            autoLogOutLabel.Location = new Drawing.Point(6, 21);
            autoLogOutLabel.Name = Resources.ResourceStrings.Text39();
            autoLogOutLabel.Size = new Drawing.Size(344, 19);
            autoLogOutLabel.TabIndex = 1;
            autoLogOutLabel.Text = Resources.ResourceStrings.Text40();
            autoLogOutLabel.Click += new System.EventHandler(OnAutoLogOutLabelClick);
            // 
            // autoLogOutCheckBox
            // 
            autoLogOutCheckBox.AutoSize = true;
            autoLogOutCheckBox.Location = new Drawing.Point(356, 24);
            autoLogOutCheckBox.Name = Resources.ResourceStrings.Text41();
            autoLogOutCheckBox.Size = new Drawing.Size(15, 14);
            autoLogOutCheckBox.TabIndex = 0;
            autoLogOutCheckBox.UseVisualStyleBackColor = true;
            autoLogOutCheckBox.CheckedChanged += new System.EventHandler(OnAutoLogOutCheckedChanged);
            // 
            // extraFieldGroupBox
            // 
            extraFieldGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            extraFieldGroupBox.Controls.Add(extraFieldComboBox);
            extraFieldGroupBox.Controls.Add(extraFieldLabel);
            extraFieldGroupBox.Location = new Drawing.Point(2, 511);
            extraFieldGroupBox.Name = Resources.ResourceStrings.Text42();
            extraFieldGroupBox.Size = new Drawing.Size(527, 69);
            extraFieldGroupBox.TabIndex = 69;
            extraFieldGroupBox.TabStop = false;
            extraFieldGroupBox.Text = Resources.ResourceStrings.Text43();
            // 
            // extraFieldComboBox
            // 
            extraFieldComboBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            extraFieldComboBox.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList;
            extraFieldComboBox.FormattingEnabled = true;
            extraFieldComboBox.Location = new Drawing.Point(238, 28);
            extraFieldComboBox.Name = Resources.ResourceStrings.Text44();
            extraFieldComboBox.Size = new Drawing.Size(277, 27);
            extraFieldComboBox.TabIndex = 1;
            // 
            // extraFieldLabel
            // 
            extraFieldLabel.AutoSize = true;
            extraFieldLabel.Location = new Drawing.Point(6, 32);
            extraFieldLabel.Name = Resources.ResourceStrings.Text45();
            extraFieldLabel.Size = new Drawing.Size(78, 19);
            extraFieldLabel.TabIndex = 0;
            extraFieldLabel.Text = Resources.ResourceStrings.Text46();
            // 
            // roleGroupBox
            // 
            roleGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            roleGroupBox.Controls.Add(roleComboBox);
            roleGroupBox.Controls.Add(roleLabel);
            roleGroupBox.Location = new Drawing.Point(2, 436);
            roleGroupBox.Name = Resources.ResourceStrings.Text47();
            roleGroupBox.Size = new Drawing.Size(527, 69);
            roleGroupBox.TabIndex = 68;
            roleGroupBox.TabStop = false;
            roleGroupBox.Text = Resources.ResourceStrings.Text48();
            // 
            // roleComboBox
            // 
            roleComboBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            roleComboBox.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList;
            roleComboBox.FormattingEnabled = true;
            roleComboBox.Location = new Drawing.Point(238, 28);
            roleComboBox.Name = Resources.ResourceStrings.Text49();
            roleComboBox.Size = new Drawing.Size(277, 27);
            roleComboBox.TabIndex = 1;
            // 
            // roleLabel
            // 
            roleLabel.AutoSize = true;
            roleLabel.Location = new Drawing.Point(6, 32);
            roleLabel.Name = Resources.ResourceStrings.Text50();
            roleLabel.Size = new Drawing.Size(73, 19);
            roleLabel.TabIndex = 0;
            roleLabel.Text = Resources.ResourceStrings.Text51();
            // 
            // presenceSelectionGroupBox
            // 
            presenceSelectionGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            presenceSelectionGroupBox.Controls.Add(singleClickLabel);
            presenceSelectionGroupBox.Controls.Add(singleClickDescriptionLabel);
            presenceSelectionGroupBox.Controls.Add(singleClickCheckBox);
            presenceSelectionGroupBox.Location = new Drawing.Point(2, 317);
            presenceSelectionGroupBox.Name = Resources.ResourceStrings.Text52();
            presenceSelectionGroupBox.Size = new Drawing.Size(527, 113);
            presenceSelectionGroupBox.TabIndex = 67;
            presenceSelectionGroupBox.TabStop = false;
            presenceSelectionGroupBox.Text = Resources.ResourceStrings.Text53();
            // 
            // singleClickLabel
            // 
            singleClickLabel.Location = new Drawing.Point(6, 30);
            singleClickLabel.Name = Resources.ResourceStrings.Text54();
            singleClickLabel.Size = new Drawing.Size(344, 19);
            singleClickLabel.TabIndex = 2;
            singleClickLabel.Text = Resources.ResourceStrings.Text55();
            singleClickLabel.Click += new System.EventHandler(OnSingleClickLabelClick);
            // 
            // singleClickDescriptionLabel
            // 
            singleClickDescriptionLabel.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            singleClickDescriptionLabel.Location = new Drawing.Point(5, 61);
            singleClickDescriptionLabel.Name = Resources.ResourceStrings.Text56();
            singleClickDescriptionLabel.Size = new Drawing.Size(505, 39);
            singleClickDescriptionLabel.TabIndex = 1;
            singleClickDescriptionLabel.Text = Resources.ResourceStrings.Text57();
            // 
            // singleClickCheckBox
            // 
            singleClickCheckBox.AutoSize = true;
            singleClickCheckBox.CheckAlign = Drawing.ContentAlignment.MiddleRight;
            singleClickCheckBox.Location = new Drawing.Point(356, 35);
            singleClickCheckBox.Name = Resources.ResourceStrings.Text58();
            singleClickCheckBox.Size = new Drawing.Size(15, 14);
            singleClickCheckBox.TabIndex = 0;
            singleClickCheckBox.UseVisualStyleBackColor = true;
            singleClickCheckBox.CheckedChanged += new System.EventHandler(OnSingleClickCheckedChanged);
            // 
            // dailyClearGroupBox
            // 
            dailyClearGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            dailyClearGroupBox.Controls.Add(dailyClearPanel);
            dailyClearGroupBox.Controls.Add(dailyClearWarningLabel);
            dailyClearGroupBox.Controls.Add(dailyClearCheckBox);
            dailyClearGroupBox.Controls.Add(dailyClearLabel);
            dailyClearGroupBox.Location = new Drawing.Point(2, 6);
            dailyClearGroupBox.Name = Resources.ResourceStrings.Text59();
            dailyClearGroupBox.Size = new Drawing.Size(535, 204);
            dailyClearGroupBox.TabIndex = 66;
            dailyClearGroupBox.TabStop = false;
            dailyClearGroupBox.Text = Resources.ResourceStrings.Text60();
            // 
            // dailyClearPanel
            // 
            dailyClearPanel.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            dailyClearPanel.Controls.Add(cancelClearHoursUnitLabel);
            dailyClearPanel.Controls.Add(cancelClearHoursUpDown);
            dailyClearPanel.Controls.Add(cancelClearLabel);
            dailyClearPanel.Controls.Add(clearDelayHoursUnitLabel);
            dailyClearPanel.Controls.Add(clearDelayHoursUpDown);
            dailyClearPanel.Controls.Add(clearDelayLabel);
            dailyClearPanel.Controls.Add(overtimeReaderComboBox);
            dailyClearPanel.Controls.Add(overtimeReaderLabel);
            dailyClearPanel.Controls.Add(clearMinutesUnitLabel);
            dailyClearPanel.Controls.Add(clearHoursUnitLabel);
            dailyClearPanel.Controls.Add(clearMinutesUpDown);
            dailyClearPanel.Controls.Add(clearHoursUpDown);
            dailyClearPanel.Controls.Add(clearTimeLabel);
            dailyClearPanel.Location = new Drawing.Point(2, 45);
            dailyClearPanel.Name = Resources.ResourceStrings.Text61();
            dailyClearPanel.Size = new Drawing.Size(521, 152);
            dailyClearPanel.TabIndex = 60;
            // 
            // cancelClearHoursUnitLabel
            // 
            cancelClearHoursUnitLabel.AutoSize = true;
            cancelClearHoursUnitLabel.Location = new Drawing.Point(243, 116);
            cancelClearHoursUnitLabel.Name = Resources.ResourceStrings.Text62();
            cancelClearHoursUnitLabel.Size = new Drawing.Size(45, 19);
            cancelClearHoursUnitLabel.TabIndex = 83;
            cancelClearHoursUnitLabel.Text = Resources.ResourceStrings.Text63();
            // 
            // cancelClearHoursUpDown
            // 
            cancelClearHoursUpDown.Location = new Drawing.Point(162, 114);
            cancelClearHoursUpDown.Maximum = new decimal(new int[] {
                18,
                0,
                0,
                0});
            cancelClearHoursUpDown.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            cancelClearHoursUpDown.Name = Resources.ResourceStrings.Text64();
            cancelClearHoursUpDown.Size = new Drawing.Size(75, 27);
            cancelClearHoursUpDown.TabIndex = 81;
            cancelClearHoursUpDown.Value = new decimal(new int[] {
                4,
                0,
                0,
                0});
            cancelClearHoursUpDown.ValueChanged += new System.EventHandler(OnSettingChanged);
            // 
            // cancelClearLabel
            // 
            cancelClearLabel.AutoSize = true;
            cancelClearLabel.Location = new Drawing.Point(3, 116);
            cancelClearLabel.Name = Resources.ResourceStrings.Text65();
            cancelClearLabel.Size = new Drawing.Size(128, 19);
            cancelClearLabel.TabIndex = 80;
            cancelClearLabel.Text = Resources.ResourceStrings.Text66();
            // 
            // clearDelayHoursUnitLabel
            // 
            clearDelayHoursUnitLabel.AutoSize = true;
            clearDelayHoursUnitLabel.Location = new Drawing.Point(243, 81);
            clearDelayHoursUnitLabel.Name = Resources.ResourceStrings.Text67();
            clearDelayHoursUnitLabel.Size = new Drawing.Size(45, 19);
            clearDelayHoursUnitLabel.TabIndex = 79;
            clearDelayHoursUnitLabel.Text = Resources.ResourceStrings.Text63();
            // 
            // clearDelayHoursUpDown
            // 
            clearDelayHoursUpDown.Location = new Drawing.Point(162, 79);
            clearDelayHoursUpDown.Maximum = new decimal(new int[] {
                6,
                0,
                0,
                0});
            clearDelayHoursUpDown.Minimum = new decimal(new int[] {
                1,
                0,
                0,
                0});
            clearDelayHoursUpDown.Name = Resources.ResourceStrings.Text68();
            clearDelayHoursUpDown.Size = new Drawing.Size(75, 27);
            clearDelayHoursUpDown.TabIndex = 78;
            clearDelayHoursUpDown.Value = new decimal(new int[] {
                2,
                0,
                0,
                0});
            clearDelayHoursUpDown.ValueChanged += new System.EventHandler(OnSettingChanged);
            // 
            // clearDelayLabel
            // 
            clearDelayLabel.AutoSize = true;
            clearDelayLabel.Location = new Drawing.Point(3, 81);
            clearDelayLabel.Name = Resources.ResourceStrings.Text69();
            clearDelayLabel.Size = new Drawing.Size(94, 19);
            clearDelayLabel.TabIndex = 77;
            clearDelayLabel.Text = Resources.ResourceStrings.Text70();
            // 
            // overtimeReaderComboBox
            // 
            overtimeReaderComboBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            overtimeReaderComboBox.DropDownStyle = Windows.Forms.ComboBoxStyle.DropDownList;
            overtimeReaderComboBox.FormattingEnabled = true;
            overtimeReaderComboBox.Location = new Drawing.Point(162, 45);
            overtimeReaderComboBox.Name = Resources.ResourceStrings.Text71();
            overtimeReaderComboBox.Size = new Drawing.Size(351, 27);
            overtimeReaderComboBox.TabIndex = 76;
            overtimeReaderComboBox.SelectedIndexChanged += new System.EventHandler(OnOvertimeReaderChanged);
            // 
            // overtimeReaderLabel
            // 
            overtimeReaderLabel.AutoSize = true;
            overtimeReaderLabel.Location = new Drawing.Point(3, 48);
            overtimeReaderLabel.Name = Resources.ResourceStrings.Text72();
            overtimeReaderLabel.Size = new Drawing.Size(119, 19);
            overtimeReaderLabel.TabIndex = 75;
            overtimeReaderLabel.Text = Resources.ResourceStrings.Text73();
            // 
            // clearMinutesUnitLabel
            // 
            clearMinutesUnitLabel.AutoSize = true;
            clearMinutesUnitLabel.Location = new Drawing.Point(409, 14);
            clearMinutesUnitLabel.Name = Resources.ResourceStrings.Text74();
            clearMinutesUnitLabel.Size = new Drawing.Size(33, 19);
            clearMinutesUnitLabel.TabIndex = 74;
            clearMinutesUnitLabel.Text = Resources.ResourceStrings.Text35();
            // 
            // clearHoursUnitLabel
            // 
            clearHoursUnitLabel.AutoSize = true;
            clearHoursUnitLabel.Location = new Drawing.Point(243, 14);
            clearHoursUnitLabel.Name = Resources.ResourceStrings.Text75();
            clearHoursUnitLabel.Size = new Drawing.Size(45, 19);
            clearHoursUnitLabel.TabIndex = 73;
            clearHoursUnitLabel.Text = Resources.ResourceStrings.Text63();
            // 
            // clearMinutesUpDown
            // 
            clearMinutesUpDown.Location = new Drawing.Point(319, 10);
            clearMinutesUpDown.Maximum = new decimal(new int[] {
                59,
                0,
                0,
                0});
            clearMinutesUpDown.Name = Resources.ResourceStrings.Text76();
            clearMinutesUpDown.Size = new Drawing.Size(75, 27);
            clearMinutesUpDown.TabIndex = 72;
            // 
            // clearHoursUpDown
            // 
            clearHoursUpDown.Location = new Drawing.Point(162, 10);
            clearHoursUpDown.Maximum = new decimal(new int[] {
                23,
                0,
                0,
                0});
            clearHoursUpDown.Name = Resources.ResourceStrings.Text77();
            clearHoursUpDown.Size = new Drawing.Size(75, 27);
            clearHoursUpDown.TabIndex = 71;
            // 
            // clearTimeLabel
            // 
            clearTimeLabel.AutoSize = true;
            clearTimeLabel.Location = new Drawing.Point(3, 14);
            clearTimeLabel.Name = Resources.ResourceStrings.Text78();
            clearTimeLabel.Size = new Drawing.Size(112, 19);
            clearTimeLabel.TabIndex = 70;
            clearTimeLabel.Text = Resources.ResourceStrings.Text79();
            // 
            // dailyClearWarningLabel
            // 
            dailyClearWarningLabel.AutoSize = true;
            dailyClearWarningLabel.Font = new Drawing.Font(Resources.ResourceStrings.Text8(), 12, Drawing.FontStyle.Italic, Drawing.GraphicsUnit.Point, ((byte)(0)));
            dailyClearWarningLabel.ForeColor = Drawing.Color.Tomato;
            dailyClearWarningLabel.Location = new Drawing.Point(6, 23);
            dailyClearWarningLabel.Name = Resources.ResourceStrings.Text80();
            dailyClearWarningLabel.Size = new Drawing.Size(122, 19);
            dailyClearWarningLabel.TabIndex = 59;
            dailyClearWarningLabel.Text = Resources.ResourceStrings.Text81();
            // 
            // dailyClearCheckBox
            // 
            dailyClearCheckBox.AutoSize = true;
            dailyClearCheckBox.Checked = true;
            dailyClearCheckBox.CheckState = Windows.Forms.CheckState.Checked;
            dailyClearCheckBox.Location = new Drawing.Point(356, 27);
            dailyClearCheckBox.Name = Resources.ResourceStrings.Text82();
            dailyClearCheckBox.Size = new Drawing.Size(15, 14);
            dailyClearCheckBox.TabIndex = 53;
            dailyClearCheckBox.UseVisualStyleBackColor = true;
            dailyClearCheckBox.CheckedChanged += new System.EventHandler(OnDailyClearCheckedChanged);
            // 
            // dailyClearLabel
            // 
            dailyClearLabel.Location = new Drawing.Point(6, 24);
            dailyClearLabel.Name = Resources.ResourceStrings.Text83();
            dailyClearLabel.Size = new Drawing.Size(344, 19);
            dailyClearLabel.TabIndex = 52;
            dailyClearLabel.Text = Resources.ResourceStrings.Text84();
            dailyClearLabel.Click += new System.EventHandler(OnDailyClearLabelClick);
            // 
            // headerLabel
            // 
            headerLabel.AutoSize = true;
            headerLabel.Font = new Drawing.Font(Resources.ResourceStrings.Text8(), 26.25F, Drawing.FontStyle.Regular, Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerLabel.Location = new Drawing.Point(3, 3);
            headerLabel.Name = Resources.ResourceStrings.Text85();
            headerLabel.Size = new Drawing.Size(280, 42);
            headerLabel.TabIndex = 62;
            headerLabel.Text = Resources.ResourceStrings.Text86();
            // 
            // imagesGroupBox
            // 
            imagesGroupBox.Anchor = ((Windows.Forms.AnchorStyles.Top | Windows.Forms.AnchorStyles.Left) | Windows.Forms.AnchorStyles.Right);
            imagesGroupBox.Controls.Add(suppressUserImagesLabel);
            imagesGroupBox.Controls.Add(suppressUserImagesCheckBox);
            imagesGroupBox.Location = new Drawing.Point(2, 655);
            imagesGroupBox.Name = Resources.ResourceStrings.Text87();
            imagesGroupBox.Size = new Drawing.Size(527, 63);
            imagesGroupBox.TabIndex = 73;
            imagesGroupBox.TabStop = false;
            imagesGroupBox.Text = Resources.ResourceStrings.Text88();
            // 
            // suppressUserImagesLabel
            // 
            suppressUserImagesLabel.Location = new Drawing.Point(7, 32);
            suppressUserImagesLabel.Name = Resources.ResourceStrings.Text89();
            suppressUserImagesLabel.Size = new Drawing.Size(344, 19);
            suppressUserImagesLabel.TabIndex = 4;
            suppressUserImagesLabel.Text = Resources.ResourceStrings.Text90();
            // 
            // suppressUserImagesCheckBox
            // 
            suppressUserImagesCheckBox.AutoSize = true;
            suppressUserImagesCheckBox.CheckAlign = Drawing.ContentAlignment.MiddleRight;
            suppressUserImagesCheckBox.Location = new Drawing.Point(357, 37);
            suppressUserImagesCheckBox.Name = Resources.ResourceStrings.Text91();
            suppressUserImagesCheckBox.Size = new Drawing.Size(15, 14);
            suppressUserImagesCheckBox.TabIndex = 3;
            suppressUserImagesCheckBox.UseVisualStyleBackColor = true;
            // 
            // AttendanceSettingsControl
            // 
            AutoScaleDimensions = new Drawing.SizeF(8F, 19F);
            AutoScaleMode = Windows.Forms.AutoScaleMode.Font;
            Controls.Add(mainPanel);
            Font = new Drawing.Font(Resources.ResourceStrings.Text8(), 12, Drawing.FontStyle.Regular, Drawing.GraphicsUnit.Point, ((byte)(0)));
            Margin = new Windows.Forms.Padding(4);
            Name = Resources.ResourceStrings.Text92();
            Size = new Drawing.Size(574, 388);
            mainPanel.ResumeLayout(false);
            mainPanel.PerformLayout();
            scrollPanel.ResumeLayout(false);
            contentPanel.ResumeLayout(false);
            inactiveUserGroupBox.ResumeLayout(false);
            inactiveUserGroupBox.PerformLayout();
            autoLogOutGroupBox.ResumeLayout(false);
            autoLogOutGroupBox.PerformLayout();
            autoLogOutPanel.ResumeLayout(false);
            autoLogOutPanel.PerformLayout();
            ((ComponentModel.ISupportInitialize)(autoLogOutMinutesUpDown)).EndInit();
            extraFieldGroupBox.ResumeLayout(false);
            extraFieldGroupBox.PerformLayout();
            roleGroupBox.ResumeLayout(false);
            roleGroupBox.PerformLayout();
            presenceSelectionGroupBox.ResumeLayout(false);
            presenceSelectionGroupBox.PerformLayout();
            dailyClearGroupBox.ResumeLayout(false);
            dailyClearGroupBox.PerformLayout();
            dailyClearPanel.ResumeLayout(false);
            dailyClearPanel.PerformLayout();
            ((ComponentModel.ISupportInitialize)(cancelClearHoursUpDown)).EndInit();
            ((ComponentModel.ISupportInitialize)(clearDelayHoursUpDown)).EndInit();
            ((ComponentModel.ISupportInitialize)(clearMinutesUpDown)).EndInit();
            ((ComponentModel.ISupportInitialize)(clearHoursUpDown)).EndInit();
            imagesGroupBox.ResumeLayout(false);
            imagesGroupBox.PerformLayout();
            ResumeLayout(false);

        }

        private Windows.Forms.Panel mainPanel;
        private Windows.Forms.Label headerLabel;
        private Windows.Forms.Panel scrollPanel;
        private Windows.Forms.Panel contentPanel;
        private Windows.Forms.GroupBox extraFieldGroupBox;
        private Windows.Forms.ComboBox extraFieldComboBox;
        private Windows.Forms.Label extraFieldLabel;
        private Windows.Forms.GroupBox roleGroupBox;
        private Windows.Forms.ComboBox roleComboBox;
        private Windows.Forms.Label roleLabel;
        private Windows.Forms.GroupBox presenceSelectionGroupBox;
        private Windows.Forms.Label singleClickDescriptionLabel;
        private Windows.Forms.CheckBox singleClickCheckBox;
        private Windows.Forms.GroupBox dailyClearGroupBox;
        private Windows.Forms.Label dailyClearWarningLabel;
        private Windows.Forms.CheckBox dailyClearCheckBox;
        private Windows.Forms.Label dailyClearLabel;
        private Windows.Forms.Panel dailyClearPanel;
        private Windows.Forms.Label cancelClearHoursUnitLabel;
        private Windows.Forms.NumericUpDown cancelClearHoursUpDown;
        private Windows.Forms.Label cancelClearLabel;
        private Windows.Forms.Label clearDelayHoursUnitLabel;
        private Windows.Forms.NumericUpDown clearDelayHoursUpDown;
        private Windows.Forms.Label clearDelayLabel;
        private Windows.Forms.ComboBox overtimeReaderComboBox;
        private Windows.Forms.Label overtimeReaderLabel;
        private Windows.Forms.Label clearMinutesUnitLabel;
        private Windows.Forms.Label clearHoursUnitLabel;
        private Windows.Forms.NumericUpDown clearMinutesUpDown;
        private Windows.Forms.NumericUpDown clearHoursUpDown;
        private Windows.Forms.Label clearTimeLabel;
        private Windows.Forms.GroupBox autoLogOutGroupBox;
        private Windows.Forms.Panel autoLogOutPanel;
        private Windows.Forms.Label autoLogOutMinutesUnitLabel;
        private Windows.Forms.NumericUpDown autoLogOutMinutesUpDown;
        private Windows.Forms.Label autoLogOutAfterLabel;
        private Windows.Forms.Label autoLogOutLabel;
        private Windows.Forms.CheckBox autoLogOutCheckBox;
        private Windows.Forms.Label singleClickLabel;
        private Windows.Forms.GroupBox inactiveUserGroupBox;
        private Windows.Forms.RadioButton ignoreCompletelyRadioButton;
        private Windows.Forms.RadioButton showAsAbsentRadioButton;
        private Windows.Forms.GroupBox imagesGroupBox;
        private Windows.Forms.Label suppressUserImagesLabel;
        private Windows.Forms.CheckBox suppressUserImagesCheckBox;
    }
}
