/*
 * Connects a media collection to a Flickr account through FlickrNet. Construction creates the
 * Flickr client, gets a frob and opens the authorization page in a browser. GetAuth then exchanges
 * a frob for a token, which is kept both here and on the client. load and save use that token to
 * list the account's photos or upload files. Every method shares the client field, so GetAuth,
 * load and save depend on InitFlickr having created it. When it is still null, their calls throw,
 * and each bare catch turns that into a logged failure.
 */
using System;
using FlickrNet;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.Exceptions;
using TalleMex.Util;

namespace TalleMex.Media.MediaListManagers
{
    public class MediaListManagerFlickr : MediaListManagerGeneric
    {
        private String m_ApiKey;
        public String ApiKey
        { get { return m_ApiKey; } set { m_ApiKey = value; } }
        private String m_SharedSecret;
        public String SharedSecret
        { get { return m_SharedSecret; } set { m_SharedSecret = value; } }
        private String m_AuthToken;
        public String AuthToken
        { get { return m_AuthToken; } set { m_AuthToken = value; } }
        private Flickr m_Flickr = null;
        /// <summary>
        /// Frob obtained in InitFlickr for the pending browser authorization; GetAuth takes its
        /// frob as an argument instead of reading this field.
        /// </summary>
        private string m_frob = null;

        public MediaListManagerFlickr()
            : base()
        {
            m_ApiKey = @"YOUR_FLICKR_API_KEY";
            m_SharedSecret = @"YOUR_FLICKR_SHARED_SECRET";
            // Authorization starts in the constructor, so creating this manager already opens a
            // browser page.
            InitFlickr();
        }

        /// <summary>
        /// Returns false after logging if creating the client, fetching the frob or starting the
        /// browser throws; if the frob or browser step fails, m_Flickr already holds the new
        /// client.
        /// </summary>
        public bool InitFlickr()
        {
            bool bRet = true;
            try
            {
                m_Flickr = new Flickr(m_ApiKey, m_SharedSecret);
                m_frob = m_Flickr.AuthGetFrob();
                // Write level is requested because save uploads pictures to the account.
                string strAuthUrl = m_Flickr.AuthCalcUrl(m_frob, AuthLevel.Write);
                // Opens the URL with the system's default handler so the user can grant access; a
                // token can only be obtained afterwards, through GetAuth.
                System.Diagnostics.Process.Start(strAuthUrl);
            }
            catch
            {
                Logger.Write("Exception occurs in MediaListManagerFlickr.InitFlickr().", Logger.LogStyle.Red);
                bRet = false;
            }
            return bRet;
        }

        public FlickrNet.Auth GetAuth(String frob)
        {
            FlickrNet.Auth retVal = null;
            try
            {
                // Exchanges the frob for a token, keeps it in AuthToken and sets it on the client
                // so later calls act as the authorized user; on failure null is returned and the
                // stored token is unchanged.
                retVal = m_Flickr.AuthGetToken(frob);
                m_AuthToken = retVal.Token;
                m_Flickr.AuthToken = m_AuthToken;
            }
            catch
            {
                Logger.Write("Exception occurs in MediaListManagerFlickr.GetAuth(...).", Logger.LogStyle.Red);
                retVal = null;
            }
            return retVal;
        }

        public override MediaListFormat getSupportedFormat()
        {
            return MediaListFormat.Flickr;
        }


        public override bool load(UniversalLocation from, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = true;
            try
            {
                // Validates the stored token and yields the user whose photos are searched; any
                // failure here is caught below and load returns false.
                Auth auth = m_Flickr.AuthCheckToken(m_AuthToken);
                PhotoSearchOptions photoSearchOptions = new PhotoSearchOptions(auth.User.UserId);
                photoSearchOptions.SortOrder = PhotoSearchSortOrder.DatePostedDescending;

                Photos photos = m_Flickr.PhotosSearch(photoSearchOptions);
                // Drops the cached response for this search, so the next load asks the server
                // again instead of reusing an old list.
                FlickrNet.Flickr.FlushCache(m_Flickr.LastRequest);

                foreach (Photo p in photos.PhotoCollection)
                {
                    MediaCollectionItem mediaCollectionItem = new MediaCollectionItem();
                    mediaCollectionItem.displayName = p.Title;
                    // Each photo becomes an item on the source device whose PathFlickr holds the
                    // photo's web page URL, titled by the photo's title.
                    PathFlickr pathFlickr = new PathFlickr(from.nativePath.deviceID, (string)p.WebUrl);
                    mediaCollectionItem.location = new UniversalLocation((PathGeneric)pathFlickr);

                    items.AddItem(mediaCollectionItem);

                }
            }
            catch
            {
                Logger.Write("Exception occurs in MediaListManagerFlickr.load(...).", Logger.LogStyle.Red);
                bRet = false;
            }

            return bRet;
        }

        public override bool save(UniversalLocation to, MediaCollection items, ref ExceptionList errorList)
        {
            bool bRet = true;

            try
            {
                foreach (MediaCollectionItem item in items.mediaCollectionItems.Values)
                {
                    // Uploads each item's native path as the picture file, with its display name
                    // as title and empty description and tags; one failed upload ends the loop and
                    // returns false, while earlier uploads stay.
                    m_Flickr.UploadPicture(item.location.nativePath.ToString(), item.displayName, "", "", true, false, false);
                }
            }
            catch
            {
                Logger.Write("Exception occurs in MediaListManagerFlickr.save(...).", Logger.LogStyle.Red);
                bRet = false;
            }

            return bRet;
        }

        public override bool tryLoad(UniversalLocation from, MediaCollection items, ref ExceptionList errorList, bool withOutActualLoading)
        {
            Logger.Write("Method {0}.loadMediaCollections is not implemented!", Logger.LogStyle.Red, this.GetType().Name);
            return false;
        }

        public override bool trySave(UniversalLocation to, MediaCollection items, MediaListFormat format, ref ExceptionList errorList)
        {
            // Short-circuit: save runs only when the requested format is Flickr; the target
            // location is not inspected.
            return format == getSupportedFormat() && save(to, items, ref errorList);
        }
    }
}
