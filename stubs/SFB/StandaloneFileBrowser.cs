// Console replacement for the StandaloneFileBrowser plug-in: a dialog prints its title and folder and
// reads the chosen path as one line from standard input; an empty line or the end of input cancels it.
using System;

namespace SFB
{
    public static class StandaloneFileBrowser
    {
        public static string[] OpenFilePanel(string title, string directory, string extension, bool multiselect)
        {
            return Ask(title + " (*." + extension + ")", directory);
        }

        public static string[] OpenFolderPanel(string title, string directory, bool multiselect)
        {
            return Ask(title, directory);
        }

        static string[] Ask(string title, string directory)
        {
            Console.WriteLine(title + " [" + directory + "]");
            string line = Console.ReadLine();
            return string.IsNullOrEmpty(line) ? new string[0] : new[] { line };
        }
    }
}
