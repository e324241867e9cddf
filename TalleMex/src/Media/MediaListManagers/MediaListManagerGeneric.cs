/*
 * Defines the contract for media list managers. The try methods check whether a manager handles a
 * location or format and then delegate to load or save; the shown subclasses return false when a
 * location or format is not theirs.
 */
using TalleMex.Media.IDS;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Exceptions;

namespace TalleMex.Media.MediaListManagers
{
	public abstract class MediaListManagerGeneric
	{
		public abstract MediaListFormat getSupportedFormat();

		/// <summary>
		/// When withOutActualLoading is true, the shown implementations return after the acceptance
		/// check without filling items.
		/// </summary>
		public abstract bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading);

		public abstract bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList);

		public abstract bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList);

		public abstract bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList);

		public MediaListManagerGeneric()
		{
		}
	}
}
