using System;
using System.Collections.Generic;
using System.Linq;

namespace InstallerMaker
{
    /// <summary>
    /// Ordered list of files under one group name; positions are the only identity, since duplicate
    /// file names are allowed.
    /// </summary>
    public class FileGroup
    {
        private string groupName;

        public void ClearFileList()
        {
            // Keeps the group name and the list instance; only the files are dropped.
            Item.Clear();

        }
        private List<FileItem> Item = new List<FileItem>();


        /// <summary>
        /// this creates one file group with name only
        /// </summary>
        public FileGroup(string gName)
        {
            this.groupName = gName;
        }

        /// <summary>
        /// this creates a file group with a file
        /// </summary>
        public FileGroup(string gName, string newfile, string newFileFolder, string newIfFileExists)
        {
            this.groupName = gName;
            // A group created with a file always starts with its add-in flag cleared.
            var fileitem = new FileItem(newfile, newFileFolder, newIfFileExists, false);
            Item.Add(fileitem);
        }

        /// <summary>
        /// this adds an item to the end of the list
        /// </summary>
        public void AddItem(string newfile, string newFileFolder, string newIfFileExists, bool addinRegisterCheckboxValue = false)
        {
            var fileitem = new FileItem(newfile, newFileFolder, newIfFileExists, addinRegisterCheckboxValue);
            Item.Add(fileitem);
        }
        public void AddItemAt(int index, FileItem fileitem)
        {
            // Index may equal the count, which appends; anything above the count or below zero
            // throws ArgumentOutOfRangeException.
            Item.Insert(index, fileitem);

        }

        /// <summary>
        /// this removes a specific itm in the list by index
        /// </summary>
        public void RemoveItem(int index)
        {
            // Later items shift down one place, so callers holding indexes past this one must
            // adjust them.
            Item.RemoveAt(index);

        }
        /// <summary>
        /// this removes a specific item in the list by its name
        /// </summary>
        /// <returns>if element not found return -1</returns>
        public int RemoveItem(string element)
        {
            // Only the first item whose file name matches exactly (case-sensitive ordinal
            // comparison) is removed; later duplicates stay in the list.
            for (int i = 0; i < Item.Count; i++)
            {
                if (Item.ElementAt(i).GetFile() == element)
                {
                    Item.RemoveAt(i);
                    // The returned index is the removed item's position before removal, so it now
                    // refers to the next item, or equals Count if it was last.
                    return i;
                }
            }

            return -1;
        }
        /// <summary>
        /// this returns the number of files in the group
        /// </summary>
        public int GetFileGroupCount()
        {

            return Item.Count();
        }
        /// <summary>
        /// this returns the name od the file group
        /// </summary>
        public string GetGroupName()
        {
            return groupName;
        }

        /// <summary>
        /// this sets the name of the file group
        /// </summary>
        public void SetGroupName(string name)
        {
            groupName = name;
        }

        /// <summary>
        /// this returns the filename in the file list for the given index
        /// </summary>
        public string GetFileListElement(int index)
        {
            // All indexed getters and setters go through ElementAt, which throws
            // ArgumentOutOfRangeException for an index outside 0 to count minus 1.
            return Item.ElementAt(index).GetFile();
        }

        public FileItem GetFileListItem(int index)
        {
            // Returns the stored instance itself, so changes made through it show up in the group.
            return Item.ElementAt(index);
        }

        /// <summary>
        /// this returns the text from folder column
        /// </summary>
        public string GetFileFolderElement(int index)
        {
            return Item.ElementAt(index).GetFileFolder();
        }

        /// <summary>
        /// this returns the text for ifFileExists column
        /// </summary>
        public string GetIfFileExistsElement(int index)
        {
            return Item.ElementAt(index).GetIfFileExists();

        }

        /// <summary>
        /// this returns a bool for the checkbox for addin install flag
        /// </summary>
        public bool GetAddinInstallFlag(int index)
        {
            return Item.ElementAt(index).GetAddinInstallFlag();

        }
        /// <summary>
        /// this sets the new text for filename for the given index
        /// </summary>
        public void SetFileListElement(int index, string newfile)
        {
            Item.ElementAt(index).SetFile(newfile);
        }

        /// <summary>
        /// this sets the new text for folder for the given index
        /// </summary>
        public void SetFileFolderElement(int index, string newfilefolder)
        {
            Item.ElementAt(index).SetFileFolder(newfilefolder);
        }

        /// <summary>
        /// this sets the new text for ifFileExists for the given index
        /// </summary>
        public void SetIfFileExistsElement(int index, string newaction)
        {

            Item.ElementAt(index).SetIfFileExists(newaction);
        }

        /// <summary>
        /// this sets the new text for the checkbox state
        /// </summary>
        public void SetAddInInstallCheckboxElement(int index, bool newvalue)
        {
            Item.ElementAt(index).SetAddinInstallFlag(newvalue);
        }


    }
}
