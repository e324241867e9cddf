/*
 * Treats a photo keyword as a list, working through the shared SQLite connection of
 * MediaDBShutterFly. load reads the paths stored under the keyword id and adds an item for each
 * path whose file exists. save deletes every row of the keyword, then inserts one row per item
 * that lives on the file system. Both give false without touching the database when the location
 * is not a PathShutterFlyPlayList or the connection is null. Every command binds its values
 * through addParameter.
 */
using System.Collections;
using System.IO;
using Finisar.SQLite;

using TalleMex.Media.MediaDBs;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;

namespace TalleMex.Media.MediaListManagers
{
    /// <summary>
    /// A photo keyword of the photo database as a list: its pictures are the rows of
    /// keyword_images (keyword_id, path) that carry the keyword's id.
    /// </summary>
    public class MediaListManagerShutterFly : MediaListManagerGeneric
    {
        private const string get_keyword_images_query = "SELECT path FROM keyword_images WHERE keyword_id = @keyword";
        private const string delete_keyword_images_command = "DELETE FROM keyword_images WHERE keyword_id = @keyword";
        private const string add_keyword_image_command = "INSERT INTO keyword_images (keyword_id, path) VALUES (@keyword, @path)";

        public MediaListManagerShutterFly()
            : base()
        {
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.ShutterFlyKeyword;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            // Only a PathShutterFlyPlayList matches. withOutActualLoading then gives true without
            // running the query.
            return (from.nativePath is PathShutterFlyPlayList) && (withOutActualLoading || load(from, items, ref errorList));
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }

        /// <summary>
        /// Pictures whose files are gone are left out.
        /// </summary>
        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            PathShutterFlyPlayList path = from.nativePath as PathShutterFlyPlayList;
            if (path == null || MediaDBShutterFly.ShutterFlySqliteConnection == null)
            {
                return false;
            }

            SQLiteCommand sqlComm = new SQLiteCommand(get_keyword_images_query, MediaDBShutterFly.ShutterFlySqliteConnection);
            addParameter(sqlComm, "@keyword", path.shutterFlyPlayListID);
            // All paths are read into files and the reader is closed before any file is checked,
            // so no file check happens while the reader is open.
            SQLiteDataReader reader = sqlComm.ExecuteReader();
            ArrayList files = new ArrayList();
            while (reader.Read())
            {
                files.Add(reader.GetString(0));
            }
            reader.Close();

            foreach (string file in files)
            {
                // Each stored path is read as a file path on the keyword's device. A row whose
                // file is gone fails Exists and is skipped, and nothing is added to errorList for
                // it.
                UniversalLocation location = new UniversalLocation(new PathFileSystem(path.deviceID, file));
                if (location.Exists())
                {
                    MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
                    mediaCollectionItem.location = location;
                    // The display name is the last part of the stored path; for example
                    // "C:\Pics\a.jpg" gives "a.jpg".
                    mediaCollectionItem.displayName = Path.GetFileName(file);
                    items.AddItem(ref mediaCollectionItem);
                }
            }
            return true;
        }

        /// <summary>
        /// The keyword then carries exactly the pictures of the list that are files on this
        /// computer.
        /// </summary>
        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            PathShutterFlyPlayList path = to.nativePath as PathShutterFlyPlayList;
            if (path == null || MediaDBShutterFly.ShutterFlySqliteConnection == null)
            {
                return false;
            }

            // All rows of the keyword are deleted first, so the items replace the old list instead
            // of being merged. An empty collection leaves the keyword with no pictures.
            SQLiteCommand sqlComm = new SQLiteCommand(delete_keyword_images_command, MediaDBShutterFly.ShutterFlySqliteConnection);
            addParameter(sqlComm, "@keyword", path.shutterFlyPlayListID);
            sqlComm.ExecuteNonQuery();
            foreach (MediaCollectionItem item in items.mediaCollectionItems.Values)
            {
                // Items without a location, or whose location is not a file-system path, are left
                // out of the keyword.
                PathFileSystem file = item.location == null ? null : item.location.nativePath as PathFileSystem;
                if (file != null)
                {
                    sqlComm = new SQLiteCommand(add_keyword_image_command, MediaDBShutterFly.ShutterFlySqliteConnection);
                    addParameter(sqlComm, "@keyword", path.shutterFlyPlayListID);
                    // devicePath is the value load later reads back and wraps in a PathFileSystem.
                    addParameter(sqlComm, "@path", file.devicePath);
                    sqlComm.ExecuteNonQuery();
                }
            }
            return true;
        }

        /// <summary>
        /// Creates a parameter on the command, sets its name and value, and adds it to the
        /// command's parameters. The name must match a placeholder in the command's SQL text.
        /// </summary>
        private static void addParameter(SQLiteCommand command, string name, object value)
        {
            SQLiteParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}
