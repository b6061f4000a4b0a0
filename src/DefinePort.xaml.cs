/*
 * Lets the user edit a port, seeded from the constructor argument into txtPort, and on save
 * rewrites the license file in the executable's folder so that each ISV line carries that port.
 * Port changes only while such a line is processed. Cancel closes the window without touching the
 * file.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.IO;
using System.Reflection;

namespace WelteNex
{
    /// <summary>
    /// Interaction logic for port.xaml
    /// </summary>
    public partial class DefinePort : System.Windows.Window
    {
        /// <summary>
        /// Folder of the running assembly; OnSave looks for .lic files only here.
        /// </summary>
        private string ExeDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        public string Port { get; set; }

        public DefinePort(string _port)
        {
            Port = _port;
            // InitializeComponent creates txtPort, so its text can only be set after this call.
            InitializeComponent();
            txtPort.Text = Port;
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            string[] files = Directory.GetFiles(ExeDir, "*.lic");

            // With no license file, nothing is written or shown and the dialog stays open.
            if (files.Length == 0)
                return;

            // The warning does not stop the save; the first path returned is the one rewritten.
            if (files.Length > 1)
                System.Windows.MessageBox.Show("Too Many license files", "Search for a licence file", MessageBoxButton.OK, MessageBoxImage.Information);

            string newContents;
            using (StreamReader sr = new StreamReader(files[0]))
            {
                StringBuilder sb = new StringBuilder();
                string currentLine;
                while ((currentLine = sr.ReadLine()) != null)
                {
                    // Blank lines are dropped, so the extra trailing newline written below does
                    // not pile up across saves.
                    if (currentLine.Length == 0)
                        continue;

                    string[] parts = currentLine.Split(' ');
                    if (parts.Length > 0 && parts[0] == "ISV")
                    {
                        // Only the first two tokens are kept; for example, "ISV vendor port=27000
                        // opt" with "28000" entered becomes "ISV vendor port=28000", and with an
                        // empty box it becomes "ISV vendor".
                        currentLine = parts[0] + " " + parts[1];
                        if (txtPort.Text.Length > 0)
                        {
                            Port = txtPort.Text;
                            currentLine += " port=" + Port;
                        }
                        else
                        {
                            Port = "";
                        }
                    }
                    sb.AppendLine(currentLine);
                }
                newContents = sb.ToString();
            }
            using (StreamWriter sw = new StreamWriter(files[0]))
            {
                // newContents already ends in a newline, so WriteLine leaves one blank line at the
                // end of the file.
                sw.WriteLine(newContents);
            }
            System.Windows.MessageBox.Show("Restart (stop/start) the service so that changes take effect", "Port Changed", MessageBoxButton.OK, MessageBoxImage.Information);
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

    }
}
