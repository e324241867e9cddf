/*
 * Two enums for syncing: the action to take and the user's selection state.
 */
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaProps;

namespace TalleMex.Media
{
   public enum SyncAction { none, copyLeftToRight };
   public enum UserChoice { notSelectedToSync, selectedToSync };

}
