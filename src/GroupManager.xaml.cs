/*
 * Lets the user edit one Group in a dialog. The lists are bound straight to the group's
 * collections, so adding and removing rows changes the group at once. The name is written back
 * only on Save. IsSaved tells the caller whether Save closed the window; Close leaves it false but
 * keeps any row edits already made.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelteNex
{
    /// <summary>
    /// Interaction logic for GroupManager.xaml
    /// </summary>
    public partial class GroupManager : Window
    {
        public Group group { get; set; }
        public bool IsSaved { get; set; }

        public GroupManager(Group _group)
        {
            group = _group;
            IsSaved = false;
            InitializeComponent();
            // Set after InitializeComponent, because the named controls only exist once it has
            // run.
            SizeToContent = SizeToContent.WidthAndHeight;
            productList.ItemsSource = group.GetProducts;
            userList.ItemsSource = group.GetUsers;
            txtGroupName.Text = group.Name;
        }

        private void CloseDialog(object sender, RoutedEventArgs args)
        {
            this.Close();
        }

        private void SaveDialog(object sender, RoutedEventArgs args)
        {
            // The text box is the only value held back until save.
            group.Name = txtGroupName.Text;
            IsSaved = true;
            this.Close();
        }

        private void AddRow(object sender, RoutedEventArgs e)
        {
            // One handler serves both add buttons, told apart by the button's Name.
            var btn = (Button)sender;
            if (btn.Name == "btnAddProduct")
            {
                var p = new Product();
                // An empty name puts a blank row in the list for the user to fill in.
                p.Name = "";
                group.GetProducts.Add(p);
            }
            else if(btn.Name == "btnAddUser")
            {
                var u = new User();
                // Both properties stay null, so this user's ToString gives ":".
                group.GetUsers.Add(u);
            }
        }


        private void Remove(object sender, RoutedEventArgs e)
        {            
            var btn = (Button)sender;
            if (btn.Name == "btnRemoveUser")
            {
                // SelectedIndex is -1 when nothing is selected; the count check keeps RemoveAt
                // within range.
                if (userList.SelectedIndex >= 0 && group.GetUsers.Count > userList.SelectedIndex)
                {
                    group.GetUsers.RemoveAt(userList.SelectedIndex);
                    return;
                }
                MessageBox.Show("Select a user in the table first", "Removing a User",MessageBoxButton.OK,MessageBoxImage.Hand);
            }
            else if (btn.Name == "btnRemoveProduct")
            {
                if (productList.SelectedIndex >= 0 && group.GetProducts.Count > productList.SelectedIndex)
                {
                    group.GetProducts.RemoveAt(productList.SelectedIndex);
                    return;
                }
                MessageBox.Show("Select a product in the table first", "Removing a product", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
    }

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
