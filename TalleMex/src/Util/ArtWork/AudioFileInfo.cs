/*
 * Contract for reading an audio file by name, returning its artwork in an ArrayList, and closing
 * it.
 */
using System.Collections;

namespace TalleMex.Util.ArtWork
{
    internal interface AudioFileInfo
    {
        ArrayList getArtWorkCollection(ref bool mp3tag, bool oneImage);
        bool openFile(string fileName);
        void closeFile();
    }
}
