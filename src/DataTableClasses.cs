/*
 * Holds groups that pair a list of products with a list of user:host entries, and reads such
 * groups from a semicolon-delimited text file. Group owns two observable collections and hands
 * them out as they are, so anything bound to them sees each add and remove. The text properties
 * join the collections using the ToString of User and Product. The copy constructors build new
 * objects throughout, so a copy can be edited without touching its source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace WelteNex
{
    public class Product
    {
        public string Name { get; set; }
        public override string ToString()
        {
            return Name;
        }
    }

    public class User
    {
        public string UserName { get; set; }
        public string Host { get; set; }



        public User()
        {

        }

        /// <summary>
        /// Copies both strings into a new User, so later edits to either object leave the other
        /// unchanged.
        /// </summary>
        public User(User _user)
        {
            this.UserName = _user.UserName;
            this.Host = _user.Host;
        }

        public override string ToString()
        {
            // For UserName "ana" and Host "pc1" this gives "ana:pc1", the same form the file
            // loader and GetUsersToString split on ':'.
            return UserName + ":" + Host;
        }
    }

    public class Group
    {
        private ObservableCollection<User> _users;
        private ObservableCollection<Product> _products;

        public string Name { get; set; }

        public Group()
        {
            _users = new ObservableCollection<User>();
            _products = new ObservableCollection<Product>();
        }

        /// <summary>
        /// New collections filled with new User and Product objects, so adding, removing or
        /// renaming in the copy does not reach _group.
        /// </summary>
        public Group(Group _group)
        {
            Name = _group.Name;
            _users = new ObservableCollection<User>();
            _products = new ObservableCollection<Product>();
            foreach (var u in _group._users) _users.Add(new User(u));
            foreach (var p in _group._products) _products.Add(new Product { Name = p.Name });
        }

        /// <summary>
        /// Returns the live collection, not a copy; the setter swaps in a whole new list.
        /// </summary>
        public ObservableCollection<User> GetUsers
        {
            get
            {
                return _users;
            }

            set
            {
                _users = value;
            }
        }

        public ObservableCollection<Product> GetProducts
        {
            get
            {
                return _products;
            }

            set
            {
                _products = value;
            }
        }

        public string GetProductsToString
        {
            get
            {
                // Products "A" and "B" give "A, B".
                return string.Join(", ", _products);
            }
            set
            {
            }
        }

        public string GetUsersToString
        {
            get
            {
                return string.Join(", ", _users);
            }
            set
            {
                // Expects "name:host"; with no colon, s[1] throws IndexOutOfRangeException, and
                // anything after a second colon is dropped. Each set appends a user instead of
                // replacing the list.
                var s = value.Split(':');
                var u = new User();
                u.UserName = s[0];
                u.Host = s[1];
                _users.Add(u);
            }
        }

        public void AddUser(User _user)
        {
            _users.Add(_user);
        }

        public void AddProduct(string _product)
        {
            var p = new Product();
            p.Name = _product;
            _products.Add(p);
        }

        /// <summary>
        /// A missing file yields an empty list. Each non-blank line becomes one group: "Admins;A,
        /// B;ana:pc1" gives Name "Admins", products A and B, and one user ana on pc1.
        /// </summary>
        public static List<Group> LoadGroupsFromFile(string _filename)
        {
            var groups = new List<Group>();
            if (!File.Exists(_filename))
                return groups;

            // With these options, " A , ,B" splits to just "A" and "B".
            var options = StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries;
            foreach (var line in File.ReadAllLines(_filename))
            {
                if (line.Trim().Length == 0)
                    continue;

                // A line with fewer than two semicolons throws when fields[1] or fields[2] is
                // read; fields after the third are ignored.
                var fields = line.Split(';');
                var g = new Group();
                g.Name = fields[0];
                foreach (var p in fields[1].Split(',', options))
                    g.AddProduct(p);
                foreach (var user in fields[2].Split(',', options))
                {
                    var s = user.Split(':');
                    var u = new User();
                    u.UserName = s[0];
                    u.Host = s[1];
                    g.AddUser(u);
                }
                groups.Add(g);
            }
            return groups;
        }
    }
}
