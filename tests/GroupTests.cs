/*
 * Opens the New Group and Edit Group dialogs from the wizard and checks that the group rows and
 * the Buffer's group names change together. BufferGroups reads the Buffer's names in order for
 * comparison with the rows. Name builds a dialog handler that types a name and presses the given
 * button. A blank name is tried through each dialog; each refusal is answered, then that dialog is
 * cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace InstallerMaker.Tests
{
    /// <summary>
    /// New Group and Edit Group as Form2 opens them (job 2).
    /// </summary>
    public class GroupTests
    {
        /// <summary>
        /// Returns the group names in index order, from 0 to GetGroupListLength minus one.
        /// </summary>
        static string[] BufferGroups(Buffer b)
        {
            return Enumerable.Range(0, b.GetGroupListLength()).Select(i => b.GetGroupListElement(i).GetGroupName()).ToArray();
        }

        static Action<Form> Name(string name, string ok)
        {
            return dialog =>
            {
                Ui.Get<TextBox>(dialog, "textBox").Text = name;
                Ui.Press(dialog, ok);
            };
        }

        [Fact]
        public void NewAndEditGroupChangeRowAndProjectAlikeAndRefuseABlankName()
        {
            using (Form2 form = Ui.NewWizard())
            {
                Buffer b = Ui.BufferOf(form);
                using (Ui.Expect(Name("Docs", "NewGroupOK")))
                {
                    Ui.Click(form, "NewGroupButton");
                }
                Assert.Equal(new[] { "Main Group", "Docs" }, Ui.Rows(form, "listBox2"));
                Assert.Equal(new[] { "Main Group", "Docs" }, BufferGroups(b));

                Ui.Get<ListView>(form, "listBox2").SelectedItem = Ui.Get<ListView>(form, "listBox2").Items[1];
                string shown = null;
                // The first handler only reads the text box, checking that Edit Group opens with
                // the selected group's current name. The second handler renames the group.
                using (Ui.Expect(dialog => shown = Ui.Get<TextBox>(dialog, "textBox").Text, Name("Manuals", "EditGroupOK")))
                {
                    Ui.Click(form, "EditGroupButton");
                }
                Assert.Equal("Docs", shown);
                Assert.Equal(new[] { "Main Group", "Manuals" }, Ui.Rows(form, "listBox2"));
                Assert.Equal(new[] { "Main Group", "Manuals" }, BufferGroups(b));

                List<string> said = new List<string>();
                // A single space counts as empty for New Group, as an empty string does for Edit
                // Group. After each refusal the dialog is cancelled, so nothing is added or
                // renamed.
                using (Ui.Expect(Name(" ", "NewGroupOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "NewGroupCancel")))
                {
                    Ui.Click(form, "NewGroupButton");
                }
                using (Ui.Expect(Name("", "EditGroupOK"), Ui.Answer(DialogResult.OK, said), dialog => Ui.Press(dialog, "EditGroupCancel")))
                {
                    Ui.Click(form, "EditGroupButton");
                }
                Assert.Equal(new[] { "Group name cannot be empty.", "Group name cannot be empty." }, said);
                // Rows and Buffer still hold the names they had before the blank attempts.
                Assert.Equal(new[] { "Main Group", "Manuals" }, Ui.Rows(form, "listBox2"));
                Assert.Equal(new[] { "Main Group", "Manuals" }, BufferGroups(b));
            }
        }
    }
}
