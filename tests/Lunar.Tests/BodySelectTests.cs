/*
 * Searches the star list by a name fragment: "fomal" leaves one entry, and an empty search brings
 * back the full list of 58.
 */
using System.Windows.Forms;
using Xunit;

namespace Lunar.Tests
{
    public class BodySelectTests
    {
        [Fact]
        public void SearchListsMatchingStars()
        {
            BodySelectForm form = new BodySelectForm(false);
            Forms.Set(form, "starNameBox", "Text", "fomal");
            Forms.Click(form, "starSearchButton_Click");
            ListBox list = Forms.Field<ListBox>(form, "starListBox");
            // The lowercase "fomal" matches the uppercase catalogue name, so this search ignores
            // case.
            Assert.Equal(new[] { "1.2 / NAME FOMALHAUT" }, Forms.Items(list));

            Forms.Set(form, "starNameBox", "Text", "");
            Forms.Click(form, "starSearchButton_Click");
            Assert.Equal(58, list.Items.Count);
        }
    }
}
