/*
 * Tests reading groups from a semicolon-separated text file and copying a group, with each test
 * building its own input.
 */
using System.IO;
using Xunit;

namespace WelteNex
{
    public class GroupTests
    {
        [Fact]
        public void LoadGroupsFromFileReadsEveryGroup()
        {
            var file = Path.GetTempFileName();
            // Fields are name;products;users, with products comma-separated and users as user:host
            // pairs. The blank line is expected to be skipped, so three lines give two groups, and
            // "Guests;;" gives empty products and users.
            File.WriteAllLines(file, new[] { "Engineering;CAD, Viewer;alice:pc1, bob:pc2", "", "Guests;;" });

            var groups = Group.LoadGroupsFromFile(file);
            // Deleting before the asserts means a failing assert leaves no temp file behind.
            File.Delete(file);

            Assert.Equal(2, groups.Count);
            Assert.Equal("Engineering", groups[0].Name);
            Assert.Equal("CAD, Viewer", groups[0].GetProductsToString);
            Assert.Equal("alice:pc1, bob:pc2", groups[0].GetUsersToString);
            Assert.Equal("Guests", groups[1].Name);
            Assert.Equal("", groups[1].GetProductsToString);
            Assert.Equal("", groups[1].GetUsersToString);
        }

        [Fact]
        public void LoadGroupsFromMissingFileGivesNoGroups()
        {
            Assert.Empty(Group.LoadGroupsFromFile(Path.Combine(Path.GetTempPath(), "no-such-groups.txt")));
        }

        [Fact]
        public void CopyForEditingKeepsGroupAndLeavesOriginal()
        {
            var original = new Group();
            original.Name = "Sales";
            original.AddProduct("Viewer");
            original.GetUsersToString = "carol:laptop3";

            // The copy is expected not to share product or user data with the original. Adding a
            // product and changing a user's host on the copy must leave the original's strings as
            // they were.
            var copy = new Group(original);
            copy.AddProduct("CAD");
            copy.GetUsers[0].Host = "pc9";

            Assert.Equal("Sales", copy.Name);
            Assert.Equal("Viewer, CAD", copy.GetProductsToString);
            Assert.Equal("carol:pc9", copy.GetUsersToString);
            Assert.Equal("Viewer", original.GetProductsToString);
            Assert.Equal("carol:laptop3", original.GetUsersToString);
        }
    }
}
