/*
 * Gives the base contact converter the S60 item type and two four-column index tables that mirror
 * each other, and offers the S60 and universal contact formats in both directions. The base class
 * fetches the tables through the two getMap overrides and does the per-field work, so this class
 * keeps only fixed data. Unlike the BREW and MBOX tables, both S60 tables have the same 41 rows,
 * and each row has exactly one mirror.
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
  public class MediaConverterContactsS60 : MediaConverterContacts
  {
    /// <summary>
    /// Static and shared by every instance; getInputFormats and getOutputFormats pass it to
    /// createFormatCollection on each call.
    /// </summary>
    private static readonly IFormatGeneric[] supportedInputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_S60Contacts(),
        new FormatContact_Universal(),
      };

    private static readonly IFormatGeneric[] supportedOutputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_S60Contacts(),
        new FormatContact_Universal(),
      };

    /// <summary>
    /// The third column runs from 0 to 11 and then from 15 to 43 with no gaps or repeats, so 12 to
    /// 14 never appear there, and the first column strictly increases. The rows with -1 and 0 in
    /// the second and fourth columns are the first twelve, except the row for 8, plus the row for
    /// 304. Every other row has -2 in both.
    /// </summary>
    private int[][] mapToS60FromUniversal = new int[][]
    {
      new int[] {   1, -1,  0,  0},
      new int[] {   2, -1,  1,  0},
      new int[] {   3, -1,  2,  0},
      new int[] {   4, -1,  3,  0},
      new int[] {   5, -1,  4,  0},
      new int[] {   6, -1,  5,  0},
      new int[] {   7, -1,  6,  0},
      new int[] {   8, -2,  7, -2},
      new int[] {   9, -1,  8,  0},
      new int[] {  10, -1,  9,  0},
      new int[] {  11, -1, 10,  0},
      new int[] {  12, -1, 11,  0},
      new int[] {  32, -2, 15, -2},
      new int[] {  33, -2, 16, -2},
      new int[] {  34, -2, 17, -2},
      new int[] {  35, -2, 18, -2},
      new int[] {  36, -2, 19, -2},
      new int[] {  37, -2, 20, -2},
      new int[] {  48, -2, 21, -2},
      new int[] {  64, -2, 22, -2},
      new int[] {  65, -2, 23, -2},
      new int[] {  66, -2, 24, -2},
      new int[] {  80, -2, 25, -2},
      new int[] {  81, -2, 26, -2},
      new int[] {  82, -2, 27, -2},
      new int[] {  96, -2, 28, -2},
      new int[] {  97, -2, 29, -2},
      new int[] {  98, -2, 30, -2},
      new int[] { 112, -2, 31, -2},
      new int[] { 113, -2, 32, -2},
      new int[] { 114, -2, 33, -2},
      new int[] { 256, -2, 34, -2},
      new int[] { 259, -2, 35, -2},
      new int[] { 272, -2, 36, -2},
      new int[] { 273, -2, 37, -2},
      new int[] { 274, -2, 38, -2},
      new int[] { 288, -2, 39, -2},
      new int[] { 289, -2, 40, -2},
      new int[] { 304, -1, 41,  0},
      new int[] { 512, -2, 42, -2},
      new int[] { 513, -2, 43, -2},
    };

    /// <summary>
    /// Row for row, this is the table above with its first and third columns swapped. Its -1/0 rows
    /// become -2/-1 and its -2/-2 rows stay -2/-2. A row added to one table without its mirror in
    /// the other leaves that value mapped in one direction only.
    /// </summary>
    private int[][] mapToUniversalFromS60 = new int[][]
    {
      new int[] {  0, -2,   1, -1},
      new int[] {  1, -2,   2, -1},
      new int[] {  2, -2,   3, -1},
      new int[] {  3, -2,   4, -1},
      new int[] {  4, -2,   5, -1},
      new int[] {  5, -2,   6, -1},
      new int[] {  6, -2,   7, -1},
      new int[] {  7, -2,   8, -2},
      new int[] {  8, -2,   9, -1},
      new int[] {  9, -2,  10, -1},
      new int[] { 10, -2,  11, -1},
      new int[] { 11, -2,  12, -1},
      new int[] { 15, -2,  32, -2},
      new int[] { 16, -2,  33, -2},
      new int[] { 17, -2,  34, -2},
      new int[] { 18, -2,  35, -2},
      new int[] { 19, -2,  36, -2},
      new int[] { 20, -2,  37, -2},
      new int[] { 21, -2,  48, -2},
      new int[] { 22, -2,  64, -2},
      new int[] { 23, -2,  65, -2},
      new int[] { 24, -2,  66, -2},
      new int[] { 25, -2,  80, -2},
      new int[] { 26, -2,  81, -2},
      new int[] { 27, -2,  82, -2},
      new int[] { 28, -2,  96, -2},
      new int[] { 29, -2,  97, -2},
      new int[] { 30, -2,  98, -2},
      new int[] { 31, -2, 112, -2},
      new int[] { 32, -2, 113, -2},
      new int[] { 33, -2, 114, -2},
      new int[] { 34, -2, 256, -2},
      new int[] { 35, -2, 259, -2},
      new int[] { 36, -2, 272, -2},
      new int[] { 37, -2, 273, -2},
      new int[] { 38, -2, 274, -2},
      new int[] { 39, -2, 288, -2},
      new int[] { 40, -2, 289, -2},
      new int[] { 41, -2, 304, -1},
      new int[] { 42, -2, 512, -2},
      new int[] { 43, -2, 513, -2},
    };

    public MediaConverterContactsS60()
    {
    }

    protected override int[][] getMapFromUniversal()
    {
      return mapToS60FromUniversal;
    }
    protected override int[][] getMapToUniversal()
    {
      return mapToUniversalFromS60;
    }

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedInputFormats);
    }

    /// <summary>
    /// The requested input format is ignored, so universal input is also offered universal output.
    /// </summary>
    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return createFormatCollection(supportedOutputFormats);
    }

    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return base.convert(typeof(ContactItemS60), from, to, ref errorList);
    }
  }
}
