/*
 * Holds a shortcut's file and destination strings as a mutable pair with getters and setters.
 */
namespace InstallerMaker
{
    public class Shortcut
    {
        private string FileShortcut;
        private string ShortcutDestination;

        /// <summary>
        /// Both values are stored as given; null or empty strings are accepted without checks.
        /// </summary>
        public Shortcut(string file, string destination)
        {
            FileShortcut = file;
            ShortcutDestination = destination;
        }
        public void SetFileShortcut(string file){
            FileShortcut = file;
        }
        public void SetShortcutDestination(string destination){
            ShortcutDestination = destination;
        }
        public string GetFileShortcut(){
            return FileShortcut;
        }
        public string GetShortcutDestination(){
            return ShortcutDestination;
        }
    }
}
