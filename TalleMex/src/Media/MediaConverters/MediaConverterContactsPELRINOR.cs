using TalleMex.FileManagers;
using TalleMex.Media.Exceptions;
using TalleMex.Media.Formats;
using TalleMex.Media.Formats.Codecs;
using TalleMex.Media.Formats.MediaFormats;
using TalleMex.Media.MediaLocations;
using TalleMex.Media.Pathes;
using TalleMex.Media.ContactItems;
using TalleMex.Util;

namespace TalleMex.Media.MediaConverters
{
  /// <summary>
  /// Converts contacts between the PELRINOR handset layout and the universal format using the two tables
  /// below.
  /// </summary>
  public class MediaConverterContactsPELRINOR : MediaConverterContacts
  {
    private static readonly IFormatGeneric[] supportedInputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_PELRINORContacts(),
        new FormatContact_Universal(),
      };

    private static readonly IFormatGeneric[] supportedOutputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_PELRINORContacts(),
        new FormatContact_Universal(),
      };

    /// <summary>
    /// Every row in both PELRINOR tables carries -2 in the second and fourth columns, unlike the other
    /// handset tables.
    /// </summary>
    private int[][] mapToPELRINORFromUniversal = new int[][]
    {
      new int[] {  2, -2,  1, -2},
      new int[] {  3, -2,  2, -2},
      new int[] {  4, -2,  3, -2},
      new int[] {  9, -2,  5, -2},
      new int[] {  8, -2,  4, -2},
      new int[] {  6, -2,  6, -2},
      new int[] { 16, -2,  7, -2},
      new int[] { 10, -2,  8, -2},
      new int[] {  5, -2, 10, -2},
      new int[] { 19, -2, 16, -2},
      new int[] { 18, -2, 17, -2},
      new int[] { 17, -2, 22, -2},
      new int[] { 21, -2, 26, -2},
      new int[] { 20, -2, 27, -2},
      new int[] { 24, -2, 34, -2},
      new int[] {  7, -2, 35, -2},
    };

    /// <summary>
    /// Each PELRINOR index maps back to the universal index that the table above writes it from.
    /// </summary>
    private int[][] mapToUniversalFromPELRINOR = new int[][]
    {
      new int[] {  1, -2,  2, -2},
      new int[] {  2, -2,  3, -2},
      new int[] {  3, -2,  4, -2},
      new int[] {  5, -2,  9, -2},
      new int[] {  4, -2,  8, -2},
      new int[] {  6, -2,  6, -2},
      new int[] {  7, -2, 16, -2},
      new int[] {  8, -2, 10, -2},
      new int[] { 22, -2, 17, -2},
      new int[] { 10, -2,  5, -2},
      new int[] { 16, -2, 19, -2},
      new int[] { 17, -2, 18, -2},
      new int[] { 26, -2, 21, -2},
      new int[] { 27, -2, 20, -2},
      new int[] { 34, -2, 24, -2},
      new int[] { 35, -2,  7, -2},
    };

    public MediaConverterContactsPELRINOR()
    {
    }

    protected override int[][] getMapFromUniversal()
    {
      return mapToPELRINORFromUniversal;
    }
    protected override int[][] getMapToUniversal()
    {
      return mapToUniversalFromPELRINOR;
    }

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedInputFormats);
    }

    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return createFormatCollection(supportedOutputFormats);
    }

    /// <summary>
    /// ContactItemPELRINOR is the item class the base conversion builds for the PELRINOR side.
    /// </summary>
    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return base.convert(typeof(ContactItemPELRINOR), from, to, ref errorList);
    }
  }
}
