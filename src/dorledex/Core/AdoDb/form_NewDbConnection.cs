/*
 * A modal dialog asks for PostgreSQL settings, prefilled from DB.Config or the CAdoConfigDB
 * defaults. It closes with OK only after a test connection with the entered values opens; those
 * values are then saved for this user and returned by Ask. Cancel returns null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;

namespace dorledex.Core.AdoDb
{
    /// <summary>Asks for the PostgreSQL connection settings and checks them.</summary>
    public class form_NewDbConnection : Form
    {
        /// <summary>
        /// Stays null until OK succeeds; the settings passed to the constructor only fill the text
        /// boxes.
        /// </summary>
        CAdoConfigDB config;
        TextBox tbHost, tbPort, tbDatabase, tbUser, tbPassword;

        form_NewDbConnection(CAdoConfigDB config)
        {
            Text = "Database connection";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 190);
            tbHost = AddField(0, "Host", config.Host);
            tbPort = AddField(1, "Port", config.Port.ToString());
            tbDatabase = AddField(2, "Database", config.Database);
            tbUser = AddField(3, "User", config.User);
            tbPassword = AddField(4, "Password", config.Password);
            tbPassword.UseSystemPasswordChar = true;

            Button btnOk = new Button { Text = "OK", Location = new Point(130, 155), Size = new Size(75, 23) };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(212, 155), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Rows are 27 pixels apart, and each label sits 3 pixels below its text box. For example,
        /// row 4, the password, puts its box at y 120 and its label at y 123.
        /// </summary>
        TextBox AddField(int row, string label, string value)
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, 15 + row * 27), Size = new Size(80, 20) });
            TextBox tb = new TextBox { Name = "tb" + label, Text = value, Location = new Point(100, 12 + row * 27), Size = new Size(187, 20) };
            Controls.Add(tb);
            return tb;
        }

        /// <summary>
        /// The settings, once a connection with them opens; they are saved for this user. Null on
        /// Cancel.
        /// </summary>
        public static CAdoConfigDB Ask()
        {
            // Setting DialogResult in btnOk_Click closes the modal dialog. The Cancel button or
            // Escape gives Cancel, so Ask returns null.
            using (form_NewDbConnection form = new form_NewDbConnection(DB.Config ?? new CAdoConfigDB()))
                return form.ShowDialog() == DialogResult.OK ? form.config : null;
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // A port that is not a number throws here and, like a failed connection, lands in
                // the catch, leaving the dialog open with what was typed.
                CAdoConfigDB c = new CAdoConfigDB { Host = tbHost.Text, Port = int.Parse(tbPort.Text), Database = tbDatabase.Text,
                    User = tbUser.Text, Password = tbPassword.Text };
                using (NpgsqlConnection connection = new NpgsqlConnection(c.ConnectionString))
                    connection.Open();
                // Saved only after the connection opened, so settings that fail never replace the
                // stored ones.
                c.Save();
                config = c;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Cannot connect to the database:\r\n\r\n" + ex.Message,
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
