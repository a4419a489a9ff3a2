/*
 * Lets the user edit copies of the ten saved connections, one at a time, chosen from a drop-down.
 * Choosing an entry first writes the text boxes back into the copy being shown, then loads the
 * newly chosen copy. Colour picks go straight into that copy. OK writes the last edits back, hands
 * the copies to the config object and saves it. Cancel leaves the originals and the file as they
 * were, because only copies were edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectionButtons
{
    /// <summary>Edits the ten Connection Buttons; OK saves them all, Cancel changes nothing.</summary>
    public partial class ConfigForm : Form
    {
        private readonly ConnectionButtonsConfig connectionButtonsConfig;
        private readonly ConnectionButton[] buttons;
        private ConnectionButton shownButton;

        public ConfigForm(ConnectionButtonsConfig connectionButtonsConfig) : this(connectionButtonsConfig, 1)
        {
        }

        public ConfigForm(ConnectionButtonsConfig connectionButtonsConfig, int buttonIndex)
        {
            InitializeComponent();
            this.connectionButtonsConfig = connectionButtonsConfig;
            // Copies rather than the originals, so edits made before Cancel never reach the config
            // object.
            buttons = Array.ConvertAll(connectionButtonsConfig.Buttons, b => b.Copy());
            for (int i = 1; i <= buttons.Length; i++)
            {
                buttonComboBox.Items.Add("Connection Button " + i.ToString());
            }
            // buttonIndex counts from 1, so 1 selects entry 0. Setting the index raises
            // SelectedIndexChanged, which fills the fields.
            buttonComboBox.SelectedIndex = buttonIndex - 1;
        }

        /// <summary>
        /// Colour is left out because colorButton_Click writes it into the copy at once.
        /// </summary>
        private void KeepEdits()
        {
            shownButton.DataSource = dataSourceTextBox.Text;
            shownButton.InitialCatalog = initialCatalogTextBox.Text;
            shownButton.UserID = userIDTextBox.Text;
            shownButton.Password = passwordTextBox.Text;
            shownButton.WindowsAuth = windowsAuthCheckBox.Checked;
        }

        private void buttonComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // shownButton is null only on the first selection, made by the constructor, when the
            // fields hold no edits yet.
            if (shownButton != null)
            {
                KeepEdits();
            }
            shownButton = buttons[buttonComboBox.SelectedIndex];
            dataSourceTextBox.Text = shownButton.DataSource;
            initialCatalogTextBox.Text = shownButton.InitialCatalog;
            userIDTextBox.Text = shownButton.UserID;
            passwordTextBox.Text = shownButton.Password;
            windowsAuthCheckBox.Checked = shownButton.WindowsAuth;
            // A colour of 0 means never set and shows as the system control colour.
            colorPanel.BackColor = shownButton.Color == 0 ? SystemColors.Control : Color.FromArgb(shownButton.Color);
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            colorDialog.Color = colorPanel.BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                shownButton.Color = colorDialog.Color.ToArgb();
                colorPanel.BackColor = colorDialog.Color;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The shown button's edits live only in the controls until now, so without this the
            // last one edited would be lost.
            KeepEdits();
            connectionButtonsConfig.Buttons = buttons;
            connectionButtonsConfig.Save();
        }
    }
}
