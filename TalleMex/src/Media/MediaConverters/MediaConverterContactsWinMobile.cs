/*
 * Connects the base contact converter to the Windows Mobile item type through two four-column
 * index tables, and offers the universal and Windows Mobile contact formats as both input and
 * output. The base class obtains the tables from the getMap overrides and performs the conversion,
 * and the tables never change after construction.
 */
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
  public class MediaConverterContactsWinMobile : MediaConverterContacts
  {
    private static readonly IFormatGeneric[] supportedInputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_Universal(),
        new FormatContact_WinMobileContacts(),
      };

    private static readonly IFormatGeneric[] supportedOutputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_Universal(),
        new FormatContact_WinMobileContacts(),
      };

    /// <summary>
    /// Two rows, those for 28 and 22, carry 1 in the fourth column, and they share their
    /// third-column values 17 and 16 with the rows for 3 and 4. The pair 14 and 0 is listed twice,
    /// and the last two rows carry -2 in the second and fourth columns.
    /// </summary>
    private int[][] mapToWinMobileFromUniversal = new int[][]
    {
      new int[] {  0, -1,  1,  0},
      new int[] {  1, -1,  2,  0},
      new int[] {  2, -1,  3,  0},
      new int[] { 14, -1,  0,  0},
      new int[] {  8, -1, 10,  0},
      new int[] { 14, -1,  0,  0},
      new int[] {  3, -1, 17,  0},
      new int[] { 28, -1, 17,  1},
      new int[] {  4, -1, 16,  0},
      new int[] { 22, -1, 16,  1},
      new int[] {  5, -1, 27,  0},
      new int[] {  6, -1, 26,  0},
      new int[] {  7, -1, 22,  0},
      new int[] { 21, -1,  7,  0},
      new int[] {  9, -1,  6,  0},
      new int[] { 10, -1,  5,  0},
      new int[] { 11, -1,  8,  0},
      new int[] { 12, -1, 12,  0},
      new int[] { 13, -1, 13,  0},
      new int[] { 18, -2, 34, -2},
      new int[] { 19, -2, 35, -2},
    };

    /// <summary>
    /// Mirrors the table above with its first and third columns swapped, but only for the rows with
    /// 0 or -2 in the fourth column. So 17 and 16 lead back only to 3 and 4, and 28 and 22 never
    /// appear in the third column.
    /// </summary>
    private int[][] mapToUniversalFromWinMobile = new int[][]
    {
      new int[] {  0, -2, 14, -1},
      new int[] {  1, -2,  0, -1},
      new int[] {  2, -2,  1, -1},
      new int[] {  3, -2,  2, -1},
      new int[] {  7, -2, 21, -1},
      new int[] {  5, -2, 10, -1},
      new int[] {  6, -2,  9, -1},
      new int[] {  8, -2, 11, -1},
      new int[] { 10, -2,  8, -1},
      new int[] { 12, -2, 12, -1},
      new int[] { 13, -2, 13, -1},
      new int[] { 16, -2,  4, -1},
      new int[] { 17, -2,  3, -1},
      new int[] { 22, -2,  7, -1},
      new int[] { 26, -2,  6, -1},
      new int[] { 27, -2,  5, -1},
      new int[] { 34, -2, 18, -2},
      new int[] { 35, -2, 19, -2},
    };

    public MediaConverterContactsWinMobile()
    {
    }

    protected override int[][] getMapFromUniversal()
    {
      return mapToWinMobileFromUniversal;
    }
    protected override int[][] getMapToUniversal()
    {
      return mapToUniversalFromWinMobile;
    }

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedInputFormats);
    }

    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return createFormatCollection(supportedOutputFormats);
    }

    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return base.convert(typeof(ContactItemWinMobile), from, to, ref errorList);
    }
  }
}
