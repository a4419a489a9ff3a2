namespace ConnectionButtons
{
    partial class ConfigForm
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.buttonComboBox = new System.Windows.Forms.ComboBox();
            this.dataSourceLabel = new System.Windows.Forms.Label();
            this.dataSourceTextBox = new System.Windows.Forms.TextBox();
            this.initialCatalogLabel = new System.Windows.Forms.Label();
            this.initialCatalogTextBox = new System.Windows.Forms.TextBox();
            this.userIDLabel = new System.Windows.Forms.Label();
            this.userIDTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.windowsAuthCheckBox = new System.Windows.Forms.CheckBox();
            this.colorButton = new System.Windows.Forms.Button();
            this.colorPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            //
            // buttonComboBox
            //
            this.buttonComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buttonComboBox.Location = new System.Drawing.Point(12, 12);
            this.buttonComboBox.Name = "buttonComboBox";
            this.buttonComboBox.Size = new System.Drawing.Size(330, 21);
            this.buttonComboBox.TabIndex = 0;
            this.buttonComboBox.SelectedIndexChanged += new System.EventHandler(this.buttonComboBox_SelectedIndexChanged);
            //
            // dataSourceLabel
            //
            this.dataSourceLabel.Location = new System.Drawing.Point(12, 45);
            this.dataSourceLabel.Name = "dataSourceLabel";
            this.dataSourceLabel.Size = new System.Drawing.Size(100, 20);
            this.dataSourceLabel.Text = "Data Source";
            //
            // dataSourceTextBox
            //
            this.dataSourceTextBox.Location = new System.Drawing.Point(112, 42);
            this.dataSourceTextBox.Name = "dataSourceTextBox";
            this.dataSourceTextBox.Size = new System.Drawing.Size(230, 20);
            this.dataSourceTextBox.TabIndex = 1;
            //
            // initialCatalogLabel
            //
            this.initialCatalogLabel.Location = new System.Drawing.Point(12, 71);
            this.initialCatalogLabel.Name = "initialCatalogLabel";
            this.initialCatalogLabel.Size = new System.Drawing.Size(100, 20);
            this.initialCatalogLabel.Text = "Initial Catalog";
            //
            // initialCatalogTextBox
            //
            this.initialCatalogTextBox.Location = new System.Drawing.Point(112, 68);
            this.initialCatalogTextBox.Name = "initialCatalogTextBox";
            this.initialCatalogTextBox.Size = new System.Drawing.Size(230, 20);
            this.initialCatalogTextBox.TabIndex = 2;
            //
            // userIDLabel
            //
            this.userIDLabel.Location = new System.Drawing.Point(12, 97);
            this.userIDLabel.Name = "userIDLabel";
            this.userIDLabel.Size = new System.Drawing.Size(100, 20);
            this.userIDLabel.Text = "User ID";
            //
            // userIDTextBox
            //
            this.userIDTextBox.Location = new System.Drawing.Point(112, 94);
            this.userIDTextBox.Name = "userIDTextBox";
            this.userIDTextBox.Size = new System.Drawing.Size(230, 20);
            this.userIDTextBox.TabIndex = 3;
            //
            // passwordLabel
            //
            this.passwordLabel.Location = new System.Drawing.Point(12, 123);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(100, 20);
            this.passwordLabel.Text = "Password";
            //
            // passwordTextBox
            //
            this.passwordTextBox.Location = new System.Drawing.Point(112, 120);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(230, 20);
            this.passwordTextBox.TabIndex = 4;
            //
            // windowsAuthCheckBox
            //
            this.windowsAuthCheckBox.Location = new System.Drawing.Point(112, 146);
            this.windowsAuthCheckBox.Name = "windowsAuthCheckBox";
            this.windowsAuthCheckBox.Size = new System.Drawing.Size(230, 20);
            this.windowsAuthCheckBox.TabIndex = 5;
            this.windowsAuthCheckBox.Text = "Windows Authentication";
            //
            // colorButton
            //
            this.colorButton.Location = new System.Drawing.Point(12, 172);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(94, 23);
            this.colorButton.TabIndex = 6;
            this.colorButton.Text = "Colour...";
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            //
            // colorPanel
            //
            this.colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorPanel.Location = new System.Drawing.Point(112, 172);
            this.colorPanel.Name = "colorPanel";
            this.colorPanel.Size = new System.Drawing.Size(230, 23);
            //
            // okButton
            //
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(186, 210);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // cancelButton
            //
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(267, 210);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            //
            // ConfigForm
            //
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(354, 245);
            this.Controls.Add(this.buttonComboBox);
            this.Controls.Add(this.dataSourceLabel);
            this.Controls.Add(this.dataSourceTextBox);
            this.Controls.Add(this.initialCatalogLabel);
            this.Controls.Add(this.initialCatalogTextBox);
            this.Controls.Add(this.userIDLabel);
            this.Controls.Add(this.userIDTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.windowsAuthCheckBox);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.colorPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connection Button Config";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox buttonComboBox;
        private System.Windows.Forms.Label dataSourceLabel;
        private System.Windows.Forms.TextBox dataSourceTextBox;
        private System.Windows.Forms.Label initialCatalogLabel;
        private System.Windows.Forms.TextBox initialCatalogTextBox;
        private System.Windows.Forms.Label userIDLabel;
        private System.Windows.Forms.TextBox userIDTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.CheckBox windowsAuthCheckBox;
        private System.Windows.Forms.Button colorButton;
        private System.Windows.Forms.Panel colorPanel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ColorDialog colorDialog;
    }
}
