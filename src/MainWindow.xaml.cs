/*
 * Shows the groups read from groups.txt in the executable's folder and lets the user add or edit
 * them through a GroupManager dialog. It also opens a DefinePort dialog pre-filled with a port
 * read from a licence file in the same folder. The groups collection is bound to groupList, so
 * adding or replacing an item in it updates the list on screen.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;

namespace WelteNex
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private string ExeDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        private ObservableCollection<Group> groups;

        public MainWindow()
        {
            InitializeComponent();
            // The file is found next to the executable, not in the working directory, so launching
            // from elsewhere still loads the same groups.
            groups = new ObservableCollection<Group>(Group.LoadGroupsFromFile(Path.Combine(ExeDir, "groups.txt")));
            groupList.ItemsSource = groups;
        }

        private void OnAddGroup(object sender, RoutedEventArgs e)
        {
            var manager = new GroupManager(new Group());
            manager.ShowDialog();
            if (manager.IsSaved)
                groups.Add(manager.group);
        }

        private void OnEditGroup(object sender, RoutedEventArgs e)
        {
            int index = groupList.SelectedIndex;
            if (index < 0)
            {
                MessageBox.Show("Select a group in the table first", "Editing a Group", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The dialog edits a copy, so a cancelled edit leaves the listed group untouched.
            // Assigning by index replaces the item, which makes the ObservableCollection notify
            // the bound list.
            var manager = new GroupManager(new Group(groups[index]));
            manager.ShowDialog();
            if (manager.IsSaved)
                groups[index] = manager.group;
        }

        private void OnDefinePort(object sender, RoutedEventArgs e)
        {
            string port = "";
            string[] files = Directory.GetFiles(ExeDir, "*.lic");
            if (files.Length > 0)
            {
                // Only the first *.lic file found is read, and port stays empty if no line
                // supplies one.
                foreach (string line in File.ReadAllLines(files[0]))
                {
                    string[] parts = line.Split(' ');
                    // An empty line splits into a single empty token, so parts[0] always exists.
                    if (parts[0] != "ISV")
                        continue;

                    // Every matching token overwrites port, so the last one wins; for example,
                    // "ISV vendor port=27001" gives "27001".
                    foreach (string part in parts)
                        if (part.StartsWith("port="))
                            port = part.Substring("port=".Length);
                }
            }

            var dialog = new DefinePort(port);
            dialog.Owner = this;
            dialog.ShowDialog();
        }
    }
}
