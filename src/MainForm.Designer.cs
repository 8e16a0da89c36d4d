namespace EyesOnTrain
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.leftPanelSplitContainer = new System.Windows.Forms.SplitContainer();
            this.capDevicesListBox = new System.Windows.Forms.ListBox();
            this.refreshSettingsGroupBox = new System.Windows.Forms.GroupBox();
            this.remainingTextLabel = new System.Windows.Forms.Label();
            this.refreshIntervalNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.refreshTimePromptLabel = new System.Windows.Forms.Label();
            this.pictureWallFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pictureRecaptureTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.startButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelSplitContainer)).BeginInit();
            this.leftPanelSplitContainer.Panel1.SuspendLayout();
            this.leftPanelSplitContainer.Panel2.SuspendLayout();
            this.leftPanelSplitContainer.SuspendLayout();
            this.refreshSettingsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refreshIntervalNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.leftPanelSplitContainer);
            this.splitContainer1.Panel1MinSize = 5;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.pictureWallFlowLayoutPanel);
            this.splitContainer1.Size = new System.Drawing.Size(997, 691);
            this.splitContainer1.SplitterDistance = 237;
            this.splitContainer1.TabIndex = 0;
            // 
            // leftPanelSplitContainer
            // 
            this.leftPanelSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftPanelSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.leftPanelSplitContainer.IsSplitterFixed = true;
            this.leftPanelSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.leftPanelSplitContainer.Name = "leftPanelSplitContainer";
            this.leftPanelSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // leftPanelSplitContainer.Panel1
            // 
            this.leftPanelSplitContainer.Panel1.Controls.Add(this.capDevicesListBox);
            // 
            // leftPanelSplitContainer.Panel2
            // 
            this.leftPanelSplitContainer.Panel2.Controls.Add(this.refreshSettingsGroupBox);
            this.leftPanelSplitContainer.Size = new System.Drawing.Size(237, 691);
            this.leftPanelSplitContainer.SplitterDistance = 528;
            this.leftPanelSplitContainer.TabIndex = 0;
            // 
            // capDevicesListBox
            // 
            this.capDevicesListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.capDevicesListBox.FormattingEnabled = true;
            this.capDevicesListBox.ItemHeight = 15;
            this.capDevicesListBox.Location = new System.Drawing.Point(0, 0);
            this.capDevicesListBox.Name = "capDevicesListBox";
            this.capDevicesListBox.Size = new System.Drawing.Size(237, 528);
            this.capDevicesListBox.TabIndex = 1;
            // 
            // refreshSettingsGroupBox
            // 
            this.refreshSettingsGroupBox.Controls.Add(this.startButton);
            this.refreshSettingsGroupBox.Controls.Add(this.remainingTextLabel);
            this.refreshSettingsGroupBox.Controls.Add(this.refreshIntervalNumericUpDown);
            this.refreshSettingsGroupBox.Controls.Add(this.refreshTimePromptLabel);
            this.refreshSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.refreshSettingsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.refreshSettingsGroupBox.Name = "refreshSettingsGroupBox";
            this.refreshSettingsGroupBox.Size = new System.Drawing.Size(237, 159);
            this.refreshSettingsGroupBox.TabIndex = 0;
            this.refreshSettingsGroupBox.TabStop = false;
            this.refreshSettingsGroupBox.Text = "Refresh Settings";
            // 
            // remainingTextLabel
            // 
            this.remainingTextLabel.AutoSize = true;
            this.remainingTextLabel.Location = new System.Drawing.Point(4, 80);
            this.remainingTextLabel.Name = "remainingTextLabel";
            this.remainingTextLabel.Size = new System.Drawing.Size(55, 15);
            this.remainingTextLabel.TabIndex = 2;
            this.remainingTextLabel.Text = "label1";
            // 
            // refreshIntervalNumericUpDown
            // 
            this.refreshIntervalNumericUpDown.Location = new System.Drawing.Point(62, 43);
            this.refreshIntervalNumericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.refreshIntervalNumericUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.refreshIntervalNumericUpDown.Name = "refreshIntervalNumericUpDown";
            this.refreshIntervalNumericUpDown.Size = new System.Drawing.Size(168, 25);
            this.refreshIntervalNumericUpDown.TabIndex = 1;
            this.refreshIntervalNumericUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.refreshIntervalNumericUpDown.ValueChanged += new System.EventHandler(this.refreshIntervalNumericUpDown_ValueChanged);
            // 
            // refreshTimePromptLabel
            // 
            this.refreshTimePromptLabel.AutoSize = true;
            this.refreshTimePromptLabel.Location = new System.Drawing.Point(7, 25);
            this.refreshTimePromptLabel.Name = "refreshTimePromptLabel";
            this.refreshTimePromptLabel.Size = new System.Drawing.Size(223, 15);
            this.refreshTimePromptLabel.TabIndex = 0;
            this.refreshTimePromptLabel.Text = "Capture Interval (seconds):";
            // 
            // pictureWallFlowLayoutPanel
            // 
            this.pictureWallFlowLayoutPanel.AutoScroll = true;
            this.pictureWallFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureWallFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.pictureWallFlowLayoutPanel.Name = "pictureWallFlowLayoutPanel";
            this.pictureWallFlowLayoutPanel.Size = new System.Drawing.Size(756, 691);
            this.pictureWallFlowLayoutPanel.TabIndex = 0;
            // 
            // pictureRecaptureTimer
            // 
            this.pictureRecaptureTimer.Interval = 1000;
            this.pictureRecaptureTimer.Tick += new System.EventHandler(this.pictureRecaptureTimer_Tick);
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(62, 114);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 3;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(997, 691);
            this.Controls.Add(this.splitContainer1);
            this.Name = "MainForm";
            this.Text = "Eyes on Train";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.leftPanelSplitContainer.Panel1.ResumeLayout(false);
            this.leftPanelSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelSplitContainer)).EndInit();
            this.leftPanelSplitContainer.ResumeLayout(false);
            this.refreshSettingsGroupBox.ResumeLayout(false);
            this.refreshSettingsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.refreshIntervalNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.FlowLayoutPanel pictureWallFlowLayoutPanel;
        private System.Windows.Forms.Timer pictureRecaptureTimer;
        private System.Windows.Forms.SplitContainer leftPanelSplitContainer;
        private System.Windows.Forms.ListBox capDevicesListBox;
        private System.Windows.Forms.GroupBox refreshSettingsGroupBox;
        private System.Windows.Forms.Label refreshTimePromptLabel;
        private System.Windows.Forms.ToolTip pictureBoxToolTip;
        private System.Windows.Forms.NumericUpDown refreshIntervalNumericUpDown;
        private System.Windows.Forms.Label remainingTextLabel;
        private System.Windows.Forms.Button startButton;
    }
}
