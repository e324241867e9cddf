using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.ContactItems;

namespace TalleMex.Media.MediaConverters
{
  /// <summary>
  /// Converts contacts between the BlackBerry address book and the universal contact format.
  /// ContactItemBlackberry's field ids match ContactItemBREW's one for one, so the BREW field-index
  /// tables serve both.
  /// </summary>
  public class MediaConverterContactsBlackberry : MediaConverterContactsBREW
  {
    private static readonly IFormatGeneric[] supportedFormats =
      new IFormatGeneric[]
      {
        new FormatContact_BlackberryContacts(),
        new FormatContact_Universal(),
      };

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedFormats);
    }

    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return createFormatCollection(supportedFormats);
    }

    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return convert(typeof(ContactItemBlackberry), from, to, ref errorList);
    }
  }
}
