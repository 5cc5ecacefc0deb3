/*
 * Holds one file entry's target file name, destination folder, the text saying what to do if the
 * file already exists, and an add-in install flag, each with a get and set pair.
 */
namespace InstallerMaker
{
    public class FileItem
    {

        private string file;
        private string fileFolder;
        private string ifFileExists;
        private bool addinInstallFlag;
        /// <summary>
        /// The add-in flag defaults to false when a caller passes only the three strings, and all
        /// values are stored exactly as given.
        /// </summary>
        public FileItem(string newfile, string newFileFolder, string newIfFileExists, bool newAddinInstallFlag = false)
        {
            file = newfile;
            fileFolder = newFileFolder;
            ifFileExists = newIfFileExists;
            addinInstallFlag = newAddinInstallFlag;

        }

        public string GetFile()
        {
            return file;
        }
        public void SetFile(string newfile)
        {
            file = newfile;
        }

        public string GetFileFolder()
        {
            return fileFolder;
        }
        public void SetFileFolder(string folder)
        {
            fileFolder = folder;
        }

        public string GetIfFileExists()
        {
            return ifFileExists;
        }
        public void SetIfFileExists(string action)
        {
            ifFileExists = action;
        }
        public bool GetAddinInstallFlag()
        {
            return addinInstallFlag;
        }
        /// <summary>
        /// The parameter is named action but sets only the add-in flag.
        /// </summary>
        public void SetAddinInstallFlag(bool action)
        {
            addinInstallFlag = action;
        }



    }


}
