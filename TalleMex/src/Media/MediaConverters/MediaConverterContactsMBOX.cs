/*
 * Hands the base contact converter two four-column index tables and the MBOX item type, and offers
 * the Outlook, WAB, Windows Contact and universal formats both as input and as output. The base
 * class pulls the tables through the two getMap overrides and performs the copying, and nothing
 * here changes after construction.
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
  public class MediaConverterContactsMBOX : MediaConverterContacts
  {
    private static readonly IFormatGeneric[] supportedInputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_Outlook(),
        new FormatContact_WAB(),
        new FormatContact_WindowsContact(),
        new FormatContact_Universal(),
      };

    private static readonly IFormatGeneric[] supportedOutputFormats =
      new IFormatGeneric[]
      {
        new FormatContact_Outlook(),
        new FormatContact_WAB(),
        new FormatContact_WindowsContact(),
        new FormatContact_Universal(),
      };

    /// <summary>
    /// Most rows carry -1 and 0 in the second and fourth columns, while the last two carry -2 in
    /// both. The first-column value 7 appears twice, pairing with 15 and 16, and both 5 and 20 pair
    /// with 0 in the third column.
    /// </summary>
    private int[][] mapToMBOXFromUniversal = new int[][]
    {
      new int[] {  0, -1,  1,  0},
      new int[] {  1, -1,  2,  0},
      new int[] {  2, -1,  3,  0},
      new int[] {  3, -1, 10,  0},
      new int[] {  5, -1,  0,  0},
      new int[] { 20, -1,  0,  0},
      new int[] {  6, -1, 17,  0},
      new int[] {  7, -1, 15,  0},
      new int[] {  7, -1, 16,  0},
      new int[] {  8, -1, 27,  0},
      new int[] {  9, -1, 26,  0},
      new int[] { 10, -1, 22,  0},
      new int[] { 12, -1,  7,  0},
      new int[] { 13, -1,  6,  0},
      new int[] { 14, -1,  4,  0},
      new int[] { 15, -1,  5,  0},
      new int[] { 16, -1,  8,  0},
      new int[] { 17, -1, 12,  0},
      new int[] { 18, -1, 13,  0},
      new int[] { 19, -1, 14,  0},
      new int[] { 28, -2, 34, -2},
      new int[] { 29, -2, 35, -2},
    };

    /// <summary>
    /// Each row is a row of the table above with its first and third columns swapped and its -1/0
    /// markers turned into -2/-1. The forward rows 20→0 and 7→15 have no mirror, so here the first
    /// column holds 0 only once, paired with 5, and never holds 15.
    /// </summary>
    private int[][] mapToUniversalFromMBOX = new int[][]
    {
      new int[] {  0, -2,  5, -1},
      new int[] {  1, -2,  0, -1},
      new int[] {  2, -2,  1, -1},
      new int[] {  3, -2,  2, -1},
      new int[] {  7, -2, 12, -1},
      new int[] {  4, -2, 14, -1},
      new int[] {  5, -2, 15, -1},
      new int[] {  6, -2, 13, -1},
      new int[] {  8, -2, 16, -1},
      new int[] { 10, -2,  3, -1},
      new int[] { 12, -2, 17, -1},
      new int[] { 13, -2, 18, -1},
      new int[] { 14, -2, 19, -1},
      new int[] { 16, -2,  7, -1},
      new int[] { 17, -2,  6, -1},
      new int[] { 22, -2, 10, -1},
      new int[] { 26, -2,  9, -1},
      new int[] { 27, -2,  8, -1},
      new int[] { 34, -2, 28, -2},
      new int[] { 35, -2, 29, -2},
    };

    public MediaConverterContactsMBOX()
    {
    }

    protected override int[][] getMapFromUniversal()
    {
      return mapToMBOXFromUniversal;
    }
    protected override int[][] getMapToUniversal()
    {
      return mapToUniversalFromMBOX;
    }

    public override MediaFormatCollection getInputFormats()
    {
      return createFormatCollection(supportedInputFormats);
    }

    /// <summary>
    /// inputFormat is not consulted, so every input is offered all four formats, its own included.
    /// </summary>
    public override MediaFormatCollection getOutputFormats(IFormatGeneric inputFormat)
    {
      return createFormatCollection(supportedOutputFormats);
    }

    public override bool convert(MediaCollectionItem from, MediaCollectionItem to, ref ExceptionList errorList)
    {
      return base.convert(typeof(ContactItemMBOX), from, to, ref errorList);
    }
  }
}
