/*
 * Passes a media file through unchanged. Conversion succeeds only when the source and target
 * formats compare equal, and then the bytes are copied from the source's checked-out temporary
 * path to the target's. Each location that was checked out is checked in again in a finally block.
 * One fixed format list and one fixed codec list serve as both input and output sets. The property
 * loader records only the file size, and format detection and temporary locations yield false or
 * null.
 */
using System;
using System.Windows.Forms;


using TalleMex.Util;
using TalleMex.FileManagers;
using TalleMex.Media.ContactItems;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;

namespace TalleMex.Media.MediaConverters
{
	public class MediaConverterDummy : MediaConverterGeneric
	{
    private static readonly IFormatGeneric[] supportedInputFormats =
			new IFormatGeneric[] 
    {
			new FormatVideo_AVI (null, null),
			new FormatVideo_MPEG1(null, null),
			new FormatVideo_MPEG2(null, null),
			new FormatVideo_MPEG4(null, null),
			new FormatVideo_3GP(null, null),
			new FormatVideo_3GP2(null, null),
			new FormatVideo_DIVX(null, null),
			new FormatVideo_FLV(null, null),
			new FormatVideo_DV(null, null),
			new FormatVideo_MOV(null, null),
			new FormatVideo_RM(null, null),
			new FormatVideo_WMV(null, null),
			new FormatVideo_OGG(null, null),
			new FormatAudio_MP3(null),
			new FormatAudio_WAV(null),
			new FormatAudio_RA(null),
			new FormatAudio_M4A(null),
			new FormatAudio_AAC(null),
			new FormatAudio_WMA(null),
			new FormatAudio_OGG(null),
		};

    private static readonly ICodecGeneric[] supportedInputCodecs =
			new ICodecGeneric[] 
    {
			new CodecAudio_FLAC(),
			new CodecAudio_WMA(),
			new CodecAudio_VORBIS(),
			new CodecAudio_AC3(),
			new CodecAudio_AAC(),
			new CodecAudio_AAC_restricted(),
			new CodecAudio_MP3(),
			new CodecAudio_MP2(),
			new CodecAudio_AMR_WB(),
			new CodecAudio_AMR_NB(),
			new CodecAudio_COOK(),
			new CodecAudio_PCM_S16LE(),
			new CodecAudio_SUPPORTED(),
			new CodecAudio_UNSUPPORTED(),
			new CodecVideo_H264(),
			new CodecVideo_THEORA(),
			new CodecVideo_DVVIDEO(),
			new CodecVideo_FLV(),
			new CodecVideo_H263(),
			new CodecVideo_WMV8(),
			new CodecVideo_WMV7(),
			new CodecVideo_MSMPEG4V2(),
			new CodecVideo_RAW(),
			new CodecVideo_MPEG4(),
			new CodecVideo_RV20(),
			new CodecVideo_RV10(),
			new CodecVideo_MPEG2(),
			new CodecVideo_MPEG1(),
			new CodecVideo_RV30(),
			new CodecVideo_RV40(),
			new CodecVideo_SUPPORTED(),
			new CodecVideo_UNSUPPORTED(),
		};

		public MediaConverterDummy() : base()
		{
		}

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedInputFormats);
    }

    /// <summary>
    /// A known input format yields a one-element collection holding that same format, so no other
    /// target is offered, while null yields every supported input format.
    /// </summary>
    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return inputFormat != null ?
        createFormatCollection(new IFormatGeneric[1] { inputFormat }) :
        createFormatCollection(supportedInputFormats);
    }

    public override MediaCodecCollection getInputCodecs()
    {
      return createCodecCollection(supportedInputCodecs);
    }

    public override MediaCodecCollection getOutputCodecs()
    {
      return createCodecCollection(supportedInputCodecs);
    }

    /// <summary>
    /// Sets nothing on the target and only reports whether the two formats compare equal, the same
    /// check convert starts with.
    /// </summary>
    public override bool fillTargetItemProperties(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return from.MediaProps.MediaFormat.CompareTo(to.MediaProps.MediaFormat) == 0;
    }

    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      if (from.MediaProps.MediaFormat.CompareTo(to.MediaProps.MediaFormat) != 0)
      {
        return false;
      }

      UniversalLocation locationFrom = from.location;
      UniversalLocation locationTo = to.location;

      // Either temp-name call may return null, and then nothing is checked out and the method
      // returns false.
      PathGeneric tempPathFrom = PathGenerator.GetTempFileName(locationFrom.nativePath);
      PathGeneric tempPathTo = PathGenerator.GetTempFileName(locationTo.nativePath);
      
      bool result = false;
      if (tempPathFrom != null && tempPathTo != null)
      {
        // The source is checked out before the target. If either checkout fails, result stays
        // false, and a failed target checkout still checks the source back in through the outer
        // finally.
        if (locationFrom.checkOutForRead(ref tempPathFrom, false, int.MaxValue, ref errorList))
        {
          try
          {
            if (locationTo.checkOutForWrite(ref tempPathTo, false, false, int.MaxValue, ref errorList))
            {
              try
              {
                // Both casts to PathFileSystem sit inside the try, so a path of another kind ends
                // in the catch instead of escaping. The copy overwrites an existing target file.
                FileEx.Copy(((PathFileSystem)tempPathFrom).devicePath, ((PathFileSystem)tempPathTo).devicePath, true);
                result = true;
              }
              catch(Exception exc)
              {
                Logger.Write("Exception occurs in MediaConverterDummy.convert(...). \"{0}\"\n{1}", 
                  Logger.LogStyle.none,
                  exc, exc.StackTrace);
                // The exception is merged into errorList rather than rethrown, so the caller sees
                // false together with the recorded error.
                errorList = ExceptionList.Merge(errorList, exc);
              }
              finally
              {
                // The non-short-circuiting &= still calls checkIn after a failed copy, and a
                // failed check-in turns a successful copy into false.
                result &= locationTo.checkIn();
              }
            }
          }
          finally
          {
            result &= locationFrom.checkIn();
          }
        }
      }
      return result;
    }


    public override bool tryLoadMediaFormat(MediaCollectionItem item)
    {
      return false;
    }

    public override IFormatGeneric tryGetMediaFormat(MediaCollectionItem item)
    {
      return null;
    }

    public override UniversalLocation createTemporaryLocation(IFormatGeneric outputFormat)
    {
      return null;
    }

    public override bool tryLoadProps(MediaCollectionItem item)
    {
      if(item.MediaProps.IsDetailsLoaded)
        return true;
      // Only an item whose format compares equal to a supported input gets its size loaded. With
      // no match, IsDetailsLoaded stays false and the method returns false.
      foreach(IFormatGeneric f in supportedInputFormats)
      {
        if(f.CompareTo(item.MediaProps.MediaFormat) == 0)
        {
          item.MediaProps.SizeInBytes = FileManagersPool.Instance.getItemSize(item.location.nativePath);
          item.MediaProps.IsDetailsLoaded = true;
          break;
        }
      }
      return item.MediaProps.IsDetailsLoaded;
    }
  }
}
