namespace CompressorData.Remote.UserControls
{
    partial class SerialConfigControl
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialConfigControl));
            this.portsComboBox = new System.Windows.Forms.ComboBox();
            this.label5_SerialConfigControl = new System.Windows.Forms.Label();
            this.label7_SerialConfigControl = new System.Windows.Forms.Label();
            this.baudRateCombobox = new System.Windows.Forms.ComboBox();
            this.openPortButton_SerialConfigControl = new System.Windows.Forms.Button();
            this.serialConfigPanel = new System.Windows.Forms.Panel();
            this.stopBitsComboBox = new System.Windows.Forms.ComboBox();
            this.label4_SerialConfigControl = new System.Windows.Forms.Label();
            this.parityComboBox = new System.Windows.Forms.ComboBox();
            this.label2_SerialConfigControl = new System.Windows.Forms.Label();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.label1_SerialConfigControl = new System.Windows.Forms.Label();
            this.searchAddressCriteriaTextbox = new System.Windows.Forms.RichTextBox();
            this.listRecentButton_SerialConfigControl = new System.Windows.Forms.Button();
            this.foundCompressorsListbox = new System.Windows.Forms.ListBox();
            this.searchForCompressorButton_SerialConfigControl = new System.Windows.Forms.Button();
            this.closePortButton_SerialConfigControl = new System.Windows.Forms.Button();
            this.slaveAddressUpdown = new System.Windows.Forms.NumericUpDown();
            this.label3_SerialConfigControl = new System.Windows.Forms.Label();
            this.slaveIdPanel = new System.Windows.Forms.Panel();
            this.modbusConnectionBaseBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.serialConfigPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slaveAddressUpdown)).BeginInit();
            this.slaveIdPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modbusConnectionBaseBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // portsComboBox
            // 
            this.portsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.portsComboBox, "portsComboBox");
            this.portsComboBox.Name = "portsComboBox";
            this.portsComboBox.Sorted = true;
            this.portsComboBox.Click += new System.EventHandler(this.portsComboBox_Click);
            // 
            // label5_SerialConfigControl
            // 
            resources.ApplyResources(this.label5_SerialConfigControl, "label5_SerialConfigControl");
            this.label5_SerialConfigControl.Name = "label5_SerialConfigControl";
            // 
            // label7_SerialConfigControl
            // 
            resources.ApplyResources(this.label7_SerialConfigControl, "label7_SerialConfigControl");
            this.label7_SerialConfigControl.Name = "label7_SerialConfigControl";
            // 
            // baudRateCombobox
            // 
            this.baudRateCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudRateCombobox.FormattingEnabled = true;
            resources.ApplyResources(this.baudRateCombobox, "baudRateCombobox");
            this.baudRateCombobox.Name = "baudRateCombobox";
            // 
            // openPortButton_SerialConfigControl
            // 
            resources.ApplyResources(this.openPortButton_SerialConfigControl, "openPortButton_SerialConfigControl");
            this.openPortButton_SerialConfigControl.Name = "openPortButton_SerialConfigControl";
            this.openPortButton_SerialConfigControl.UseVisualStyleBackColor = true;
            this.openPortButton_SerialConfigControl.Click += new System.EventHandler(this.openPortButton_SerialConfigControl_Click);
            // 
            // serialConfigPanel
            // 
            this.serialConfigPanel.Controls.Add(this.stopBitsComboBox);
            this.serialConfigPanel.Controls.Add(this.label4_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.parityComboBox);
            this.serialConfigPanel.Controls.Add(this.label2_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.separatorLabel);
            this.serialConfigPanel.Controls.Add(this.label1_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.searchAddressCriteriaTextbox);
            this.serialConfigPanel.Controls.Add(this.listRecentButton_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.foundCompressorsListbox);
            this.serialConfigPanel.Controls.Add(this.searchForCompressorButton_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.closePortButton_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.label5_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.openPortButton_SerialConfigControl);
            this.serialConfigPanel.Controls.Add(this.portsComboBox);
            this.serialConfigPanel.Controls.Add(this.baudRateCombobox);
            this.serialConfigPanel.Controls.Add(this.label7_SerialConfigControl);
            resources.ApplyResources(this.serialConfigPanel, "serialConfigPanel");
            this.serialConfigPanel.Name = "serialConfigPanel";
            // 
            // stopBitsComboBox
            // 
            this.stopBitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.stopBitsComboBox.FormattingEnabled = true;
            this.stopBitsComboBox.Items.AddRange(new object[] {
            resources.GetString("stopBitsComboBox.Items"),
            resources.GetString("stopBitsComboBox.Items1")});
            resources.ApplyResources(this.stopBitsComboBox, "stopBitsComboBox");
            this.stopBitsComboBox.Name = "stopBitsComboBox";
            // 
            // label4_SerialConfigControl
            // 
            resources.ApplyResources(this.label4_SerialConfigControl, "label4_SerialConfigControl");
            this.label4_SerialConfigControl.Name = "label4_SerialConfigControl";
            // 
            // parityComboBox
            // 
            this.parityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.parityComboBox.FormattingEnabled = true;
            this.parityComboBox.Items.AddRange(new object[] {
            resources.GetString("parityComboBox.Items"),
            resources.GetString("parityComboBox.Items1"),
            resources.GetString("parityComboBox.Items2")});
            resources.ApplyResources(this.parityComboBox, "parityComboBox");
            this.parityComboBox.Name = "parityComboBox";
            // 
            // label2_SerialConfigControl
            // 
            resources.ApplyResources(this.label2_SerialConfigControl, "label2_SerialConfigControl");
            this.label2_SerialConfigControl.Name = "label2_SerialConfigControl";
            // 
            // separatorLabel
            // 
            this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.separatorLabel, "separatorLabel");
            this.separatorLabel.Name = "separatorLabel";
            // 
            // label1_SerialConfigControl
            // 
            resources.ApplyResources(this.label1_SerialConfigControl, "label1_SerialConfigControl");
            this.label1_SerialConfigControl.Name = "label1_SerialConfigControl";
            // 
            // searchAddressCriteriaTextbox
            // 
            resources.ApplyResources(this.searchAddressCriteriaTextbox, "searchAddressCriteriaTextbox");
            this.searchAddressCriteriaTextbox.Name = "searchAddressCriteriaTextbox";
            // 
            // listRecentButton_SerialConfigControl
            // 
            resources.ApplyResources(this.listRecentButton_SerialConfigControl, "listRecentButton_SerialConfigControl");
            this.listRecentButton_SerialConfigControl.Name = "listRecentButton_SerialConfigControl";
            this.listRecentButton_SerialConfigControl.UseVisualStyleBackColor = true;
            this.listRecentButton_SerialConfigControl.Click += new System.EventHandler(this.listRecentButton_SerialConfigControl_Click);
            // 
            // foundCompressorsListbox
            // 
            this.foundCompressorsListbox.FormattingEnabled = true;
            resources.ApplyResources(this.foundCompressorsListbox, "foundCompressorsListbox");
            this.foundCompressorsListbox.Name = "foundCompressorsListbox";
            this.foundCompressorsListbox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.foundCompressorsListbox_MouseDoubleClick);
            // 
            // searchForCompressorButton_SerialConfigControl
            // 
            resources.ApplyResources(this.searchForCompressorButton_SerialConfigControl, "searchForCompressorButton_SerialConfigControl");
            this.searchForCompressorButton_SerialConfigControl.Name = "searchForCompressorButton_SerialConfigControl";
            this.searchForCompressorButton_SerialConfigControl.UseVisualStyleBackColor = true;
            this.searchForCompressorButton_SerialConfigControl.Click += new System.EventHandler(this.searchForCompressorButton_SerialConfigControl_Click);
            // 
            // closePortButton_SerialConfigControl
            // 
            resources.ApplyResources(this.closePortButton_SerialConfigControl, "closePortButton_SerialConfigControl");
            this.closePortButton_SerialConfigControl.Name = "closePortButton_SerialConfigControl";
            this.closePortButton_SerialConfigControl.UseVisualStyleBackColor = true;
            this.closePortButton_SerialConfigControl.Click += new System.EventHandler(this.closePortButton_SerialConfigControl_Click);
            // 
            // slaveAddressUpdown
            // 
            resources.ApplyResources(this.slaveAddressUpdown, "slaveAddressUpdown");
            this.slaveAddressUpdown.Maximum = new decimal(new int[] {
            NumberSource.gw(8),
            0,
            0,
            0});
            this.slaveAddressUpdown.Name = "slaveAddressUpdown";
            this.slaveAddressUpdown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label3_SerialConfigControl
            // 
            resources.ApplyResources(this.label3_SerialConfigControl, "label3_SerialConfigControl");
            this.label3_SerialConfigControl.Name = "label3_SerialConfigControl";
            // 
            // slaveIdPanel
            // 
            this.slaveIdPanel.Controls.Add(this.label3_SerialConfigControl);
            this.slaveIdPanel.Controls.Add(this.slaveAddressUpdown);
            resources.ApplyResources(this.slaveIdPanel, "slaveIdPanel");
            this.slaveIdPanel.Name = "slaveIdPanel";
            // 
            // modbusConnectionBaseBindingSource
            // 
            this.modbusConnectionBaseBindingSource.DataSource = typeof(Communication.Modbus.ModbusConnectionBase);
            // 
            // SerialConfigControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.slaveIdPanel);
            this.Controls.Add(this.serialConfigPanel);
            this.Name = "SerialConfigControl";
            this.Load += new System.EventHandler(this.SerialConfigControl_Load);
            this.serialConfigPanel.ResumeLayout(false);
            this.serialConfigPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.slaveAddressUpdown)).EndInit();
            this.slaveIdPanel.ResumeLayout(false);
            this.slaveIdPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modbusConnectionBaseBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        protected System.Windows.Forms.Panel serialConfigPanel;
        protected System.Windows.Forms.BindingSource modbusConnectionBaseBindingSource;
        protected System.Windows.Forms.NumericUpDown slaveAddressUpdown;
        protected System.Windows.Forms.Panel slaveIdPanel;
        public System.Windows.Forms.Button openPortButton_SerialConfigControl;
        public System.Windows.Forms.Button closePortButton_SerialConfigControl;
        protected System.Windows.Forms.ComboBox portsComboBox;
        protected System.Windows.Forms.ComboBox baudRateCombobox;
        protected System.Windows.Forms.Button searchForCompressorButton_SerialConfigControl;
        protected System.Windows.Forms.ListBox foundCompressorsListbox;
        private System.Windows.Forms.Button listRecentButton_SerialConfigControl;
        private System.Windows.Forms.RichTextBox searchAddressCriteriaTextbox;
        private System.Windows.Forms.Label label5_SerialConfigControl;
        private System.Windows.Forms.Label label7_SerialConfigControl;
        private System.Windows.Forms.Label label3_SerialConfigControl;
        private System.Windows.Forms.Label label1_SerialConfigControl;
        private System.Windows.Forms.Label separatorLabel;
        protected System.Windows.Forms.ComboBox stopBitsComboBox;
        private System.Windows.Forms.Label label4_SerialConfigControl;
        protected System.Windows.Forms.ComboBox parityComboBox;
        private System.Windows.Forms.Label label2_SerialConfigControl;
    }
}
